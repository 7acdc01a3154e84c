/*
 * Describes the D4 report as a study year plus a list of D4Line rows. Each row carries
 * D4SchoolStat figures for city, village and both together. Two rows with the same number and name
 * can be added with +. The operator sums each of the three statistics through D4SchoolStat's own
 * +, so matching lines from several reports merge into one line.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.D4
{
    [Serializable]
    public class D4Line : ReportLine
    {
        /// <summary>
        /// Номер строки
        /// </summary>
        public string LineNumber { get; set; }
        /// <summary>
        /// Наименование строки
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Информация о городских школах
        /// </summary>
        public D4SchoolStat City { get; set; }
        /// <summary>
        /// Информация о сельских школах
        /// </summary>
        public D4SchoolStat Village { get; set; }
        /// <summary>
        /// Информация о школах
        /// </summary>
        public D4SchoolStat CityAndVillage { get; set; }

        public static D4Line operator +(D4Line first, D4Line second)
        {
            if (first == null) throw new ArgumentNullException("first");
            if (second == null) throw new ArgumentNullException("second");
            // Both LineNumber and Name must match, otherwise ArgumentException is thrown. If City,
            // Village or CityAndVillage is null on either side, D4SchoolStat's + throws
            // ArgumentNullException.
            if(first.Name != second.Name || first.LineNumber != second.LineNumber) throw new ArgumentException("Сложение разных D4Line");

            // The result is a new line and both inputs stay unchanged. Its number and name are
            // taken from the first operand, which the check above has made equal to the second.
            return
                new D4Line
                {
                    LineNumber = first.LineNumber,
                    Name = first.Name,
                    City = first.City + second.City,
                    Village = first.Village + second.Village,
                    CityAndVillage = first.CityAndVillage + second.CityAndVillage
                };
        }
    }

    [Serializable]
    public class D4ReportData : DtoMuoReport
    {
        /// <summary>
        /// Учебный год
        /// </summary>
        public string StudyYear { get; set; }

        /// <summary>
        /// XmlArray makes XmlSerializer write and read this list under the element name Table1,
        /// whatever the property is called.
        /// </summary>
        [XmlArray("Table1")]
        public List<D4Line> Table { get; set; }

        /// <summary>
        /// Тип отчета
        /// </summary>
        public override ReportType ReportType { get { return ReportType.D4; } set { } }
    }
}
