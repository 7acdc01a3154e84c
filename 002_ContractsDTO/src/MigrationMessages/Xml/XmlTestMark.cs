/*
 * Holds one imported test result row: a person's surname, first name and patronymic, their
 * identity document series and number, and marks on the five-point and hundred-point scales. The
 * DataRow constructor copies cells looked up by their Russian column headers. It turns a DBNull or
 * empty cell into "" for text fields and 0 for marks. The equality members compare all seven
 * values, so two rows holding the same data count as equal, including in hashed collections.
 */
using System;
using System.Data;

namespace Contracts.DTO.MigrationMessages.Xml
{
	[Serializable]
	public class XmlTestMark : IEquatable<XmlTestMark>
	{
		public string Family { get; set; }

		public string Name { get; set; }

		public string Surname { get; set; }

		public string DocSeria { get; set; }

		public string DocNumber { get; set; }

		public int Mark5 { get; set; }

		public int Mark100 { get; set; }

		public XmlTestMark()
		{
		}

		/// <summary>
		/// A missing column makes the DataRow indexer throw ArgumentException. A non-empty cell
		/// must hold a string, or the (string) cast throws InvalidCastException.
		/// </summary>
		public XmlTestMark(DataRow dataRow)
		{
			// DBNull.ToString() returns the empty string, so this one test covers both a DBNull
			// cell and an empty text cell.
			if (dataRow["Документ серия"].ToString() == "")
			{
				this.DocSeria = "";
			}
			else
			{
				this.DocSeria = (string)dataRow["Документ серия"];
			}

			if (dataRow["Документ номер"].ToString() == "")
			{
				this.DocNumber = "";
			}
			else
			{
				this.DocNumber = (string)dataRow["Документ номер"];
			}

			if (dataRow["Фамилия"].ToString() == "")
			{
				this.Family = "";
			}
			else
			{
				this.Family = (string)dataRow["Фамилия"];
			}

			if (dataRow["Имя"].ToString() == "")
			{
				this.Name = "";
			}
			else
			{
				this.Name = (string)dataRow["Имя"];
			}

			// The patronymic cell is tested for null or DBNull instead of through ToString. An
			// empty string still ends up as "", because the cast copies it as it is.
			if (dataRow["Отчество"] == null || dataRow["Отчество"] == DBNull.Value)
			{
				this.Surname = "";
			}
			else
			{
				this.Surname = (string)dataRow["Отчество"];
			}

			// A DBNull or empty mark cell means no mark and stores 0.
			if (dataRow["Оценка 5б."].ToString() == "")
			{
				this.Mark5 = 0;
			}
			else
			{
				// int.Parse throws FormatException on text that is not a plain integer, such as
				// "4.0".
				this.Mark5 = int.Parse((string)dataRow["Оценка 5б."]);
			}

			if (dataRow["Оценка 100б."].ToString() == "")
			{
				this.Mark100 = 0;
			}
			else
			{
				this.Mark100 = int.Parse((string)dataRow["Оценка 100б."]);
			}
		}

		public bool Equals(XmlTestMark other)
		{
			if (ReferenceEquals(null, other))
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}
			// The strings are compared by value through static object.Equals, which also treats
			// two nulls as equal.
			return Equals(other.Family, this.Family) && Equals(other.Name, this.Name) && Equals(other.Surname, this.Surname) && Equals(other.DocSeria, this.DocSeria) && Equals(other.DocNumber, this.DocNumber) && other.Mark5 == this.Mark5 && other.Mark100 == this.Mark100;
		}

		public override bool Equals(object other)
		{
			if (ReferenceEquals(null, other))
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}
			// The type must match exactly, so an instance of a derived class is never equal to an
			// XmlTestMark.
			if (other.GetType() != typeof(XmlTestMark))
			{
				return false;
			}
			return Equals((XmlTestMark)other);
		}

		public override int GetHashCode()
		{
			// The hash folds in the same seven fields that Equals compares, multiplying by 397
			// before each XOR so that field order matters. A null string counts as 0.
			int num = this.Family != null ? this.Family.GetHashCode() : 0;
			num = (num * 397) ^ (this.Name != null ? this.Name.GetHashCode() : 0);
			num = (num * 397) ^ (this.Surname != null ? this.Surname.GetHashCode() : 0);
			num = (num * 397) ^ (this.DocSeria != null ? this.DocSeria.GetHashCode() : 0);
			num = (num * 397) ^ (this.DocNumber != null ? this.DocNumber.GetHashCode() : 0);
			num = (num * 397) ^ this.Mark5;
			num = (num * 397) ^ this.Mark100;
			return num;
		}
	}
}
