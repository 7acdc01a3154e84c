using System;
using Contracts.DTO.Reports.OSH1.AbstractReport;
using System.Xml.Serialization;

namespace Contracts.DTO.Reports.D7
{
    /// <summary>
    /// The base line for D-7. XmlInclude lets XmlSerializer write and read the listed subclasses
    /// through this base type.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(D7RussianLine))]
    [XmlInclude(typeof(D7Line1))]
    [XmlInclude(typeof(D7Line87))]
    public class D7BasicLine : ReportLine
    {
        /// <summary>
        /// Наименование строки
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Номер строки
        /// </summary>
        public string LineNumber { get; set; }

        /// <summary>
        /// Колчиство учеников, занимающихся на языке обучения
        /// </summary>
        public virtual string OuByLanguage { get { return OuByLanguageLong.ToString(); } }

        /// <summary>
        /// Число учеников 1-4 классов на языке обучения (недублированные языки обучения)
        /// </summary>
        public virtual string Class14byLang { get { return Class14byLangLong.ToString(); } }

        /// <summary>
        /// Число учеников 5-9 классов на языке обучения (недублированные языки обучения)
        /// </summary>
        public virtual string Class59byLang { get { return Class59byLangLong.ToString(); } }

        /// <summary>
        /// Число учеников 10-11 классов на языке обучения (недублированные языки обучения)
        /// </summary>
        public virtual string Class1011byLang { get { return Class1011byLangLong.ToString(); } }

        /// <summary>
        /// Всего учеников на языке обучения (недублированные языки обучения)
        /// </summary>
        public virtual string TotalByLang { get { return (Class1011byLangLong + Class59byLangLong + Class14byLangLong).ToString(); } }

        /// <summary>
        /// Число учеников, обучающихся на нерусском языке
        /// </summary>
        public virtual string OuNonRussian { get { return OuNonRussianLong.ToString(); } }

        /// <summary>
        /// Число учеников 1-4 классов, обучающихся на нерусском языке
        /// </summary>
        public virtual string NoRusClass14 { get { return NoRusClass14Long.ToString(); } }

        /// <summary>
        /// Число учеников 5-9 классов, обучающихся на нерусском языке
        /// </summary>
        public virtual string NoRusClass59 { get { return NoRusClass59Long.ToString(); } }

        /// <summary>
        /// Число учеников 10-11 классов, обучающихся на нерусском языке
        /// </summary>
        public virtual string NoRusClass1011 { get { return NoRusClass1011Long.ToString(); } }

        /// <summary>
        /// Всего учеников, обучающихся на нерусском языке
        /// </summary>
        public virtual string NoRusTotal { get { return (NoRusClass1011Long + NoRusClass14Long + NoRusClass59Long).ToString(); } }

        /// <summary>
        /// Колчиство учеников, занимающихся на языке обучения
        /// </summary>
        public virtual long OuByLanguageLong { get; set; }

        /// <summary>
        /// Число учеников 1-4 классов на языке обучения (недублированные языки обучения)
        /// </summary>
        public virtual long Class14byLangLong { get; set; }

        /// <summary>
        /// Число учеников 5-9 классов на языке обучения (недублированные языки обучения)
        /// </summary>
        public virtual long Class59byLangLong { get; set; }

        /// <summary>
        /// Число учеников 10-11 классов на языке обучения (недублированные языки обучения)
        /// </summary>
        public virtual long Class1011byLangLong { get; set; }

        /// <summary>
        /// Число учеников, обучающихся на нерусском языке
        /// </summary>
        public virtual long OuNonRussianLong { get; set; }

        /// <summary>
        /// Число учеников 5-9 классов, обучающихся на нерусском языке
        /// </summary>
        public virtual long NoRusClass59Long { get; set; }

        /// <summary>
        /// Число учеников 1-4 классов, обучающихся на нерусском языке
        /// </summary>
        public virtual long NoRusClass14Long { get; set; }

        /// <summary>
        /// Число учеников 10-11 классов, обучающихся на нерусском языке
        /// </summary>
        public virtual long NoRusClass1011Long { get; set; }

        /// <summary>
        /// Parameterless constructor needed by XML serialization.
        /// </summary>
        public D7BasicLine()
        {
            // dummy constructor
        }

        public D7BasicLine(int lineNumber, string name)
        {
            // Pads the number to two digits, for example 5 becomes "05".
            LineNumber = lineNumber.ToString("00");
            Name = name;
        }

        /// <summary>
        /// Adds two lines with the same Name and LineNumber, otherwise it throws ArgumentException.
        /// The result is always a plain D7BasicLine, so the subclass type and any overridden
        /// behaviour of either operand are lost.
        /// </summary>
        public static D7BasicLine operator +(D7BasicLine first, D7BasicLine second)
        {
            if (first == null) throw new ArgumentNullException("first");
            if (second == null) throw new ArgumentNullException("second");
            if(first.Name != second.Name || first.LineNumber != second.LineNumber) throw new ArgumentException("Сложение разных D7BasicLine");

            return
                new D7BasicLine
                    {
                        LineNumber = first.LineNumber,
                        Name = first.Name,
                        Class14byLangLong = first.Class14byLangLong + second.Class14byLangLong,
                        Class59byLangLong = first.Class59byLangLong + second.Class59byLangLong,
                        Class1011byLangLong = first.Class1011byLangLong + second.Class1011byLangLong,
                        NoRusClass14Long = first.NoRusClass14Long + second.NoRusClass14Long,
                        NoRusClass59Long = first.NoRusClass59Long + second.NoRusClass59Long,
                        NoRusClass1011Long = first.NoRusClass1011Long + second.NoRusClass1011Long,
                        OuByLanguageLong = first.OuByLanguageLong + second.OuByLanguageLong,
                        OuNonRussianLong = first.OuNonRussianLong + second.OuNonRussianLong
                    };
        }
    }
}
