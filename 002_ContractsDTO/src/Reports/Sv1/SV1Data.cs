/*
 * Models the full serializable Sv1 report, where SV1Data ties together two study years and nine
 * tables, each a data object or a list of line objects. Sv1Table2Line, Sv1Table5Line,
 * Sv1Table6Line and Sv1Table9Line can be summed with an operator +. That operator demands matching
 * Name and LineNumber and returns a new line. Sv1Table1Line and Sv1Table8Line instead add another
 * line into themselves through AddLine. Several string properties turn stored numbers into display
 * text, adding markers for particular lines.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports.Sv1.Table3;

namespace Contracts.DTO.Reports.Sv1
{
    /// <summary>
    /// Класс, представляющий полный сериализуемый СВ-1
    /// </summary>
    [Serializable]
    public class SV1Data : DtoMuoReport
    {
        /// <summary>
        /// Always reports Sv1; the empty setter lets serializers write the property without
        /// changing it.
        /// </summary>
        public override ReportType ReportType
        {
            get { return ReportType.Sv1; }
            set { }
        }

        public DtoStudyYear StudyYear { get; set; }
        public DtoStudyYear PrevYear { get; set; }
        public SV1Table1Data Table1 { get; set; }
        public List<Sv1Table2Line> Table2 { get; set; }
        public Sv1Table3Data Table3 { get; set; }
        public Sv1Table4 Table4 { get; set; }
        public List<Sv1Table5Line> Table5 { get; set; }
        public Sv1Table6Data Table6 { get; set; }
        public Sv1Table7Data Table7 { get; set; }
        /// <summary>
        /// XmlArrayItem fixes the element type XmlSerializer uses for each entry when it writes or
        /// reads Table8 and Table9.
        /// </summary>
        [XmlArrayItem(typeof (Sv1Table8Line))]
        public List<Sv1Table8Line> Table8 { get; set; }
        [XmlArrayItem(typeof (Sv1Table9Line))]
        public List<Sv1Table9Line> Table9 { get; set; }
    }

    /// <summary>
    /// Данные 7-й таблицы
    /// </summary>
    [Serializable]
    public class Sv1Table7Data
    {
        public Sv1Table7Data()
        {
        }

        public int OuCount { get; set; }

        public double BookCount { get; set; }

        public double StudyBookCount { get; set; }
    }

    /// <summary>
    /// Данные 1-й таблицы
    /// </summary>
    [Serializable]
    public class SV1Table1Data
    {
        public SV1Table1Data()
        {
        }

        public double TeachersForYouth { get; set; }

        public List<Sv1Table1Line> Part1 { get; set; }

        public List<Sv1Table1Line> Part2 { get; set; }
    }

    /// <summary>
    /// Строка во 2-й таблице
    /// </summary>
    [Serializable]
    public class Sv1Table2Line
    {
        public Sv1Table2Line()
        {
            
        }

        /// <summary>
        /// Formats the number to at least two digits, so 7 becomes "07" and 12 stays "12". Operator
        /// + compares this text, so lines whose LineNumber is "07" and "7" do not match.
        /// </summary>
        public Sv1Table2Line(int lineNumber, string name)
        {
            LineNumber = lineNumber.ToString("00");
            Name = name;
        }

        public string LineNumber { get; set; }

        public string Name { get; set; }

        public double Students { get; set; }

        /// <summary>
        /// Adds two lines of the same row: both must be non-null and share Name and LineNumber, or
        /// an exception is thrown. The result is a new line with Students summed, so 3 + 4 gives 7,
        /// and the operands are left unchanged.
        /// </summary>
        public static Sv1Table2Line operator +(Sv1Table2Line first, Sv1Table2Line second)
        {
            if (first == null) throw new ArgumentNullException("first");
            if (second == null) throw new ArgumentNullException("second");
            if (first.Name != second.Name || first.LineNumber != second.LineNumber)
                throw new ArgumentException("Сложение разных Sv1Table2Line");
            return new Sv1Table2Line
                   {
                       LineNumber = first.LineNumber,
                       Name = first.Name,
                       Students = first.Students + second.Students
                   };
        }
    }

    /// <summary>
    /// Строка данных в 1-ой таблице СВ-1
    /// </summary>
    [Serializable]
    [XmlInclude(typeof (Table1TotalLine))]
    public class Sv1Table1Line
    {
        /// <summary>
        /// Both constructors start Caption as an empty string, so it is not null unless later set
        /// to null.
        /// </summary>
        public Sv1Table1Line()
        {
            Caption = "";
        }

        /// <summary>
        /// The line number gets the same two-digit formatting as in Sv1Table2Line, so 3 becomes
        /// "03".
        /// </summary>
        public Sv1Table1Line(int lineNumber, string name)
        {
            LineNumber = lineNumber.ToString("00");
            Name = name;
            Caption = "";
        }

        public int StudentsConsulted { get; set; }

        /// <summary>
        /// The ToDisplay properties are virtual and by default print the plain number. The
        /// XmlInclude on the class lets XmlSerializer write and read Table1TotalLine objects where
        /// a Sv1Table1Line is declared.
        /// </summary>
        public virtual string StudentsConsultedToDisplay
        {
            get { return StudentsConsulted.ToString(); }
        }

        public virtual string TeachersToDisplay
        {
            get { return Teachers.ToString(); }
        }

        public string Caption { get; set; }

        public int OuNumber { get; set; }

        public virtual string OuNumberToDisplay
        {
            get { return OuNumber.ToString(); }
        }

        public string Name { get; set; }
        public string LineNumber { get; set; }

        public int Students { get; set; }

        public int Teachers { get; set; }

        public int Consultancy { get; set; }

        public virtual string ConsultancyToDisplay
        {
            get { return Consultancy.ToString(); }
        }

        /// <summary>
        /// Accumulates another line into this one in place by adding OuNumber, Consultancy,
        /// Students, StudentsConsulted and Teachers. Name, LineNumber and Caption keep their values
        /// and are not compared with the added line. Being virtual, it can be extended by derived
        /// lines. A null line throws NullReferenceException.
        /// </summary>
        public virtual void AddLine(Sv1Table1Line line)
        {
            OuNumber += line.OuNumber;
            Consultancy += line.Consultancy;
            Students += line.Students;
            StudentsConsulted += line.StudentsConsulted;
            Teachers += line.Teachers;
        }
    }

    /// <summary>
    /// Данные 4-й таблицы
    /// </summary>
    [Serializable]
    public class Sv1Table4
    {
        #region Данные без "в том числе"

        public double BasicAttestat { get; set; }

        public double ExternBasicAttestat { get; set; }

        public double FullAttestat { get; set; }

        public double ExternFullAttestat { get; set; }

        public double SilverMedal { get; set; }

        public double GoldenMedal { get; set; }

        public double NoAttestat { get; set; }

        #endregion

        /// <summary>
        /// Finished45 is the one long counter in this table; the others are doubles.
        /// </summary>
        public long Finished45 { get; set; }

        public double Finished6 { get; set; }

        public double Finished7 { get; set; }

        public double Finished8 { get; set; }

        public double Finished9 { get; set; }

        public double Finished10 { get; set; }

        public double Finished11 { get; set; }

        public double Finished12 { get; set; }

        public double Finished13 { get; set; }
        public double Finished14 { get; set; }

        public double Finished15 { get; set; }

        public double Finished16 { get; set; }
    }

    /// <summary>
    /// Строка 5-й таблицы
    /// </summary>
    [Serializable]
    public class Sv1Table5Line
    {
        /// <summary>
        /// Of the three constructors, the long overload formats the number to two digits (5 becomes
        /// "05") and the string overload keeps it verbatim. Callers must therefore pass the same
        /// text for lines meant to be added together.
        /// </summary>
        public Sv1Table5Line(long lineNumber, string name, long number)
        {
            LineNumber = lineNumber.ToString("00");
            Name = name;
            Number = number;
        }

        public Sv1Table5Line()
        {
        }

        public Sv1Table5Line(string lineNumber, string name, long number)
        {
            LineNumber = lineNumber;
            Name = name;
            Number = number;
        }

        public string LineNumber { get; set; }

        public string Name { get; set; }

        public long Number { get; set; }

        /// <summary>
        /// Follows the same contract as the other line operators: non-null operands with equal Name
        /// and LineNumber, and Number summed into a new line.
        /// </summary>
        public static Sv1Table5Line operator +(Sv1Table5Line first, Sv1Table5Line second)
        {
            if (first == null) throw new ArgumentNullException("first");
            if (second == null) throw new ArgumentNullException("second");
            if (first.Name != second.Name || first.LineNumber != second.LineNumber)
                throw new ArgumentException("Сложение разных Sv1Table5Line");
            return new Sv1Table5Line
                   {
                       LineNumber = first.LineNumber,
                       Name = first.Name,
                       Number = first.Number + second.Number
                   };
        }
    }

    /// <summary>
    /// Строка 6-й таблицы
    /// </summary>
    [Serializable]
    public class Sv1Table6Line
    {
        public Sv1Table6Line()
        {
        }

        public Sv1Table6Line(string name, int lineNum)
        {
            Name = name;
            LineNumber = lineNum.ToString("00");
        }

        public string Name { get; set; }

        public string LineNumber { get; set; }

        /// <summary>
        /// Computed on each read from the four age counts and never stored. Line "01" gets the "
        /// *) " marker appended, so counts 1, 2, 3 and 4 show as "10  *) " there and as "10" on any
        /// other line.
        /// </summary>
        public string Total
        {
            get
            {
                var retVal = Age15andBelow + Age1617 + Age1829 + Age30andElder;
                return LineNumber == "01" 
                    ? retVal + "  *) " 
                    : retVal.ToString();
            }
        }

        public long Age15andBelow { get; set; }

        public long Age1617 { get; set; }

        public long Age1829 { get; set; }

        public long Age30andElder { get; set; }

        /// <summary>
        /// Sums every age column into a new line; Total needs no copying because it is derived.
        /// </summary>
        public static Sv1Table6Line operator +(Sv1Table6Line first, Sv1Table6Line second)
        {
            if (first == null) throw new ArgumentNullException("first");
            if (second == null) throw new ArgumentNullException("second");
            if (first.Name != second.Name || first.LineNumber != second.LineNumber)
                throw new ArgumentException("Сложение разных Sv1Table6Line");
            return new Sv1Table6Line
                   {
                       LineNumber = first.LineNumber,
                       Name = first.Name,
                       Age15andBelow = first.Age15andBelow + second.Age15andBelow,
                       Age1617 = first.Age1617 + second.Age1617,
                       Age1829 = first.Age1829 + second.Age1829,
                       Age30andElder = first.Age30andElder + second.Age30andElder
                   };
        }
    }

    /// <summary>
    /// Данные таблицы 6
    /// </summary>
    [Serializable]
    public class Sv1Table6Data
    {
        /// <summary>
        /// The four label properties count back from ReportYear: with ReportYear 100 they give
        /// "84", "83-82", "81-70" and "69". Each range is written with the larger number first.
        /// </summary>
        public string Age15year
        {
            get
            {
                return (ReportYear - 16).ToString();
            }
        }

        public string Age1617year
        {
            get
            {
                return string.Format("{0}-{1}", ReportYear - 17, ReportYear - 18);
            }
        }

        public string Age1829year
        {
            get
            {
                return string.Format("{0}-{1}", ReportYear - 19, ReportYear - 30);
            }
        }

        public string Age30year
        {
            get
            {
                return (ReportYear - 31).ToString();
            }
        }

        /// <summary>
        /// Must be set before the labels are read; left at 0, the labels turn negative, so
        /// Age15year gives "-16".
        /// </summary>
        public int ReportYear { get; set; }

        [XmlArrayItem(typeof(Sv1Table6Line))] 
        public List<Sv1Table6Line> Lines { get; set; }
        public long Women { get; set; }
    }

    /// <summary>
    /// Строка девятой таблицы
    /// </summary>
    [Serializable]
    public class Sv1Table9Line
    {
        public Sv1Table9Line()
        {

        }

        /// <summary>
        /// Takes the line number as given; the long overload below formats it to two digits, so 4
        /// becomes "04".
        /// </summary>
        public Sv1Table9Line(string lineNumber, string name)
        {
            Name = name;
            LineNumber = lineNumber;
        }

        public Sv1Table9Line(long lineNumber, string name)
        {
            LineNumber = lineNumber.ToString("00");
            Name = name;
        }

        public string Name { get; set; }

        public string LineNumber { get; set; }

        public long OuCount { get; set; }

        public double TotalClassrooms { get; set; }

        public double TotalSquare { get; set; }

        /// <summary>
        /// Checks its operands like the other line operators, then sums OuCount, TotalClassrooms
        /// and TotalSquare into a new line.
        /// </summary>
        public static Sv1Table9Line operator +(Sv1Table9Line first, Sv1Table9Line second)
        {
            if (first == null) throw new ArgumentNullException("first");
            if (second == null) throw new ArgumentNullException("second");
            if (first.Name != second.Name || first.LineNumber != second.LineNumber)
                throw new ArgumentException("Сложение разных Sv1Table9Line");
            return new Sv1Table9Line
                   {
                       LineNumber = first.LineNumber,
                       Name = first.Name,
                       OuCount = first.OuCount + second.OuCount,
                       TotalClassrooms = first.TotalClassrooms + second.TotalClassrooms,
                       TotalSquare = first.TotalSquare + second.TotalSquare
                   };
        }
    }

    /// <summary>
    /// Строка восьмой таблицы
    /// </summary>
    [Serializable]
    public class Sv1Table8Line 
    {
        public string LineNumber { get; set; }

        /// <summary>
        /// Recomputed on each read as the sum of the seven reason counters, so it tracks their
        /// current values. Having no setter, it is left out by XmlSerializer.
        /// </summary>
        public long TotalOut
        {
            get
            {
                return OtherReasons + DueBadStudy + ToArmy + DueWork + ToFpk + ToOtherCommonOu + ToOtherEveningOu;
            }
        }

        public long ToOtherEveningOu { get; set; }

        public long ToOtherCommonOu { get; set; }

        public long ToFpk { get; set; }

        public long DueWork { get; set; }

        public long ToArmy { get; set; }

        public long DueBadStudy { get; set; }

        public long OtherReasons { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Stores the line number as given, without the two-digit formatting that some other line
        /// types apply.
        /// </summary>
        public Sv1Table8Line(string lineNumber, string name)
        {
            LineNumber = lineNumber;
            Name = name;
        }

        public Sv1Table8Line()
        {

        }

        /// <summary>
        /// Adds the seven reason counters of another line into this one in place. Unlike the +
        /// operators, it does not compare Name or LineNumber, so any two lines can be combined. A
        /// null line throws NullReferenceException.
        /// </summary>
        public void AddLine(Sv1Table8Line tmpline)
        {
            DueBadStudy += tmpline.DueBadStudy;
            OtherReasons += tmpline.OtherReasons;
            ToArmy += tmpline.ToArmy;
            DueWork += tmpline.DueWork;
            ToFpk += tmpline.ToFpk;
            ToOtherCommonOu += tmpline.ToOtherCommonOu;
            ToOtherEveningOu += tmpline.ToOtherEveningOu;
        }
    }
}
