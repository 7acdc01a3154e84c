/*
 * Defines the XML shape of a student's marks for migration. The root "Marks" holds "Year"
 * elements, each year holds "Ou" elements, and each of those holds "Mark" elements with subject,
 * mark type, class and value as attributes. The wrapper serializes itself to a string, and years
 * can be ordered by their number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.MigrationMessages.Xml
{
	[Serializable()]
	[XmlRoot("Mark")]
	public class StudentXmlMark
	{
		[XmlAttribute("Subject")]
		public string Subject { get; set; }

		[XmlAttribute("StandartMarkType")]
		public StandardMarkType StandartMarkType { get; set; }

		/// <summary>
		/// The Parallel property is written under the attribute name "ClassType".
		/// </summary>
		[XmlAttribute("ClassType")]
		public byte Parallel { get; set; }

		[XmlAttribute("Mark")]
		public MarkValue Mark { get; set; }
	}

	[Serializable()]
	[XmlRoot("Ou")]
	public class StudentXmlMarkOu
	{
		public StudentXmlMarkOu()
		{
			Marks = new List<StudentXmlMark>();
		}

		[XmlAttribute("Ou")]
		public string Ou { get; set; }

		[XmlElement("Mark", typeof(StudentXmlMark))]
		public List<StudentXmlMark> Marks { get; set; }
	}

	[Serializable()]
	[XmlRoot("Year")]
	public class StudentXmlMarkYear : IComparable
	{
		[XmlAttribute("StudyYear")]
		public int StudyYearNumber { get; set; }

		[XmlElement("Ou", typeof(StudentXmlMarkOu))]
		public List<StudentXmlMarkOu> OUs { get; set; }

		/// <summary>
		/// Any object that is not a StudentXmlMarkYear, null included, compares as -1, so it always
		/// sorts after this year.
		/// </summary>
		public virtual int CompareTo(object obj)
		{
			var year = obj as StudentXmlMarkYear;
			if (year != null)
				return StudyYearNumber.CompareTo(year.StudyYearNumber);

			return -1;
		}
	}

	[Serializable()]
	[XmlRoot("Marks")]
	public class StudentXmlMarkWrapper : XmlClassInfo
	{
		public StudentXmlMarkWrapper()
		{
			Years = new List<StudentXmlMarkYear>();
		}

		[XmlElement("Year", typeof(StudentXmlMarkYear))]
		public List<StudentXmlMarkYear> Years { get; set; }

		public override string GetXmlString()
		{
			var sb = new StringBuilder();

			using (var w = new StringWriter(sb))
			{
				// The serializer is built from the runtime type, so a subclass is serialized with
				// its own members.
				var xsmls = new XmlSerializer(GetType());

				var xn = new XmlSerializerNamespaces();
				// An empty prefix mapped to an empty namespace keeps the serializer from adding
				// the xsi and xsd namespace declarations to the root.
				xn.Add("", "");

				xsmls.Serialize(w, this, xn);

				var xmlString = sb.ToString();

				// хак, очищающий первую строку за заголовком ?xml и символом перевода строки
				var index = xmlString.IndexOf("<?xml");
				// Drops everything up to and including the first line feed, which ends the XML
				// declaration line; output with no line break is returned whole.
				if (index > -1)
				{
					xmlString = xmlString.Substring(xmlString.IndexOf('\n') + 1);
				}

				return xmlString;
			}
		}
	}
}
