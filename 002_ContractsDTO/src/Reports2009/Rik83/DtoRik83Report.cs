/*
 * Holds a 2009 report made of two parallel arrays of table lines plus four medic counts, and
 * exposes its numeric cells by section, row and column through GetValue. GetValue turns a column
 * into a position in one of two static getter lists, so the order of those lists decides which
 * field each column returns. The line classes carry integer counts with text twins that show zero
 * as a blank cell. The extension classes add one line into another in place, and
 * DtoRik83DataHelper can refresh its editable fields from a newer copy.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Reports;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Components;

namespace Contracts.DTO.Reports2009.Rik83
{
    /// <summary>
    /// актуальный отчет 2009 года
    /// </summary>
    [System.Serializable]
    public class DtoRik83Report : DtoMuoReport, IValidableReport
    {
        /// <summary>
        /// Getters for columns 3 to 14 of section 1, indexed by column minus 3. The 12 entries
        /// follow the declaration order of the line class, from Total at index 0 to SecondaryWoman
        /// at index 11, so inserting or reordering an entry shifts every later column. Each int
        /// widens to decimal implicitly.
        /// </summary>
        public static readonly IList<Func<DtoRik83ReportTableLinePart1, decimal>> tablePart1Getter = new List<Func<DtoRik83ReportTableLinePart1, decimal>>()
        {
            // начало логического блока, числовые графы отчета

            // целочисленные графы ввода отчета
            t => t.Total,
            t => t.Vacancy,
            t => t.Woman,
            t => t.PartJob,
            t => t.FullJob,
            // конец логического блока

            // целочисленные графы ввода отчета
            t => t.HasInnerSecondary,
            t => t.QualificationTop,
            t => t.Qualification1,
            t => t.Qualification2,
            t => t.QualificationNo,
            // конец логического блока

            // целочисленные графы ввода отчета
            t => t.SecondaryTotal,
            t => t.SecondaryWoman
            // конец логического блока
            // конец числовых графов отчета
        };

        /// <summary>
        /// Getters for columns 15 to 30, indexed by column minus 15. The 16 entries run from
        /// EduHighProf at index 0 to AgePensiaWoman at index 15; for example, column 20 reads
        /// EduMiddleGeneral at index 5.
        /// </summary>
        public static readonly IList<Func<DtoRik83ReportTableLinePart2, decimal>> tablePart2Getter = new List<Func<DtoRik83ReportTableLinePart2, decimal>>()
        {
            // начало логического блока, числовые графы отчета

            // целочисленные графы ввода отчета
            t => t.EduHighProf,
            t => t.EduHighProfPed,
            t => t.EduMiddleProf,
            t => t.EduMiddleProfPed,
            t => t.EduBeginProf,
            t => t.EduMiddleGeneral,
            // конец логического блока

            // целочисленные графы ввода отчета
            t => t.Stazh2,
            t => t.Stazh2_5,
            t => t.Stazh5_10,
            t => t.Stazh10_20,
            t => t.Stazh20,
            // конец логического блока

            // целочисленные графы ввода отчета
            t => t.Age25,
            t => t.Age25_35,
            t => t.Age35_55,
            t => t.AgePensia,
            t => t.AgePensiaWoman,
            // конец логического блока
            // конец числовых графов отчета
        };

        #region Данные отчета


        /// <summary>
        /// Overrides the base report's type with a plain settable value; nothing in this class
        /// assigns it.
        /// </summary>
        public override Contracts.DTO.Dictionaries.ReportType ReportType { get; set; }

        /// <summary>
        /// Lines for columns 3 to 14. GetValue reads row N from index N minus 1, so row 1 is
        /// element 0, and requests up to row 40 need at least 40 elements.
        /// </summary>
        public DtoRik83ReportTableLinePart1[] TablePart1 { get; set; }
        /// <summary>
        /// Lines for columns 15 to 30, read with the same row index as TablePart1, so the two
        /// arrays must line up row for row.
        /// </summary>
        public DtoRik83ReportTableLinePart2[] TablePart2 { get; set; }

        /// <summary>
        /// Всего медиков
        /// </summary>
        public int TotalMedics { get; set; }

        /// <summary>
        /// Из них женщины
        /// </summary>
        public int WomanMedics { get; set; }

        /// <summary>
        /// Врачи
        /// </summary>
        public int Doctors { get; set; }

        /// <summary>
        /// Медсестры
        /// </summary>
        public int Nurses { get; set; }

        /// <summary>
        /// Номер раздела
        /// </summary>
        public string PartNumber { get; set; }

        /// <summary>
        /// Заголовок раздела
        /// </summary>
        public string PartTitle { get; set; }

        /// <summary>
        /// Показывать нижнюю часть отчета - статистику по медицинским работникам
        /// </summary>
        public bool ShowMedics { get; set; }

        /// <summary>
        /// Показывать ли 3 строчки со статистики медиков
        /// </summary>
        public bool Show3MedicLines { get; set; }
        #endregion

        #region Реализация интерфейса IValidableReport Members

        /// <summary>
        /// Returns the numeric cell for a section, row and column, and throws ArgumentException for
        /// any section other than "1" and for any cell the branches below do not handle. The
        /// comparison is an exact string match, so " 1" or "01" also throw.
        /// </summary>
        public decimal GetValue(string part, int row, int column)
        {
            if (part == "1")
            {

                // Rows 1 to 40 with a column of 3 or more come from the two tables; columns 1 and
                // 2 never resolve and fall through to the exception.
                if (row < 41 && column > 2)
                {
                    // Columns 3 through 14 belong to the first table; for example, row 5, column 7
                    // returns tablePart1Getter[4], which is the FullJob of TablePart1[4].
                    if (column < 3 + 12)
                    {
                        return tablePart1Getter[column - 3](TablePart1[row - 1]);
                    }
                    else
                    {
                        // Columns 15 and above use the second table, shifted so that column 15
                        // reads index 0.
                        return tablePart2Getter[column - 15](TablePart2[row - 1]);
                    }
                }
                else if(column == 3)
                {
                    // Reached only for rows 41 and above, since lower rows in column 3 take the
                    // branch above. Rows 41 to 44 hold the medic totals, and any other row leaves
                    // the switch and reaches the exception.
                    switch (row)
                    {
                        case 41:
                            return TotalMedics;
                        case 42:
                            return WomanMedics;
                        case 43:
                            return Doctors;
                        case 44:
                            return Nurses;
                    }

                }

                
            }
            // Every unhandled combination ends here, for example row 42 with column 4.
            throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена", part, row, column)); 
        }

        #endregion
    }

#region Внутренние части отчета по структуре и квалификации работников
    /// <summary>
    /// Base for both line kinds; Name and Number are carried as text and are not touched by the Add
    /// extensions or by GetValue.
    /// </summary>
    [Serializable]
    public abstract class DtoRik83ReportTableLine
    {
        public string Name { get; set; }
        public string Number { get;set;}

        /// <summary>
        /// Formats a count for display, turning 0 into an empty string so zero cells print blank;
        /// any other value, negative ones included, prints as its digits, so -3 gives "-3".
        /// </summary>
        protected static string Text(int value)
        {
            return (value == 0) ? string.Empty : value.ToString();
        }
    }

    /// <summary>
    /// One row of the first table; its int fields are read through tablePart1Getter, and each has a
    /// Text twin built with Text.
    /// </summary>
    [Serializable]
    public class DtoRik83ReportTableLinePart1 : DtoRik83ReportTableLine
    {
        public int Total { get; set; }

        /// <summary>
        /// Вакансия <b>>= 0</b>
        /// Нет вакансии <b>&lt; 0</b>
        /// </summary>
        public int Vacancy { get; set; }

        public int Woman { get; set; }
        public int PartJob { get; set; }
        public int FullJob { get; set; }
        public int HasInnerSecondary { get; set; }
        public int QualificationTop { get; set; }
        public int Qualification1 { get; set; }
        public int Qualification2 { get; set; }
        public int QualificationNo { get; set; }
        public int SecondaryTotal { get; set; }
        public int SecondaryWoman { get; set; }

        public string TotalText
        {
            get { return Text(Total); }
        }

        /// <summary>
        /// Vacancy uses negative values as a marker: any negative value prints as "X", zero prints
        /// blank and a positive count prints its digits, so -1 gives "X" and 4 gives "4".
        /// </summary>
        public string VacancyText
        {
            get 
            {
                if (Vacancy < 0)
                {
                    return "X";
                }
                else
                {
                    return (Vacancy == 0) ? string.Empty : Vacancy.ToString();
                }
            }
        }

        public string WomanText
        {
            get { return Text(Woman); }
        }
        public string PartJobText
        {
            get { return Text(PartJob); }
        }
        public string FullJobText
        {
            get { return Text(FullJob); }
        }
        public string HasInnerSecondaryText
        {
            get { return Text(HasInnerSecondary); }
        }
        public string QualificationTopText
        {
            get { return Text(QualificationTop); }
        }
        public string Qualification1Text
        {
            get { return Text(Qualification1); }
        }
        public string Qualification2Text
        {
            get { return Text(Qualification2); }
        }
        public string QualificationNoText
        {
            get { return Text(QualificationNo); }
        }
        public string SecondaryTotalText
        {
            get { return Text(SecondaryTotal); }
        }
        public string SecondaryWomanText
        {
            get { return Text(SecondaryWoman); }
        }
    }

    /// <summary>
    /// Сумма двух значений набора данных первой части отчета по структуре и квалификации работников
    /// </summary>
    public static class DtoRik83ReportTableLinePart1Ext
    {
        /// <summary>
        /// Adds every count of second into first and returns first itself, so the caller's line is
        /// changed in place. A null second throws ArgumentNullException, while a null first throws
        /// NullReferenceException at the first field access.
        /// </summary>
        public static DtoRik83ReportTableLinePart1 Add(this DtoRik83ReportTableLinePart1 first, DtoRik83ReportTableLinePart1 second)
        {
            if (second == null)
            {
                throw new ArgumentNullException("second");
            }
            first.Total += second.Total;
            first.Woman += second.Woman;
            first.PartJob += second.PartJob;
            first.FullJob += second.FullJob;
            first.HasInnerSecondary += second.HasInnerSecondary;
            first.QualificationTop += second.QualificationTop;
            first.Qualification1 += second.Qualification1;
            first.Qualification2 += second.Qualification2;
            first.QualificationNo += second.QualificationNo;
            first.SecondaryTotal += second.SecondaryTotal;
            first.SecondaryWoman += second.SecondaryWoman;
            // Vacancy is summed only when both sides are non-negative, so the negative marker
            // never becomes a count: first 2 with second -1 stays 2, and first -1 with second 3
            // stays -1 and still prints "X".
            if (first.Vacancy >= 0 && second.Vacancy >= 0)
            {
                first.Vacancy += second.Vacancy;
            }
            return first;
        }
    }

    /// <summary>
    /// One row of the second table; its int fields are read through tablePart2Getter in declaration
    /// order, and each has a Text twin.
    /// </summary>
    [Serializable]
    public class DtoRik83ReportTableLinePart2 : DtoRik83ReportTableLine
    {
        public int EduHighProf { get; set; }
        public int EduHighProfPed { get; set; }
        public int EduMiddleProf { get; set; }
        public int EduMiddleProfPed { get; set; }
        public int EduBeginProf { get; set; }
        public int EduMiddleGeneral { get; set; }
        public int Stazh2 { get; set; }
        public int Stazh2_5 { get; set; }
        public int Stazh5_10 { get; set; }
        public int Stazh10_20 { get; set; }
        public int Stazh20 { get; set; }
        public int Age25 { get; set; }
        public int Age25_35 { get; set; }
        public int Age35_55 { get; set; }
        public int AgePensia { get; set; }
        public int AgePensiaWoman { get; set; }

        public string EduHighProfText
        {
            get { return Text(EduHighProf); }
        }
        public string EduHighProfPedText
        {
            get { return Text(EduHighProfPed); }
        }
        public string EduMiddleProfText
        {
            get { return Text(EduMiddleProf); }
        }
        public string EduMiddleProfPedText
        {
            get { return Text(EduMiddleProfPed); }
        }
        public string EduBeginProfText
        {
            get { return Text(EduBeginProf); }
        }
        public string EduMiddleGeneralText
        {
            get { return Text(EduMiddleGeneral); }
        }
        public string Stazh2Text
        {
            get { return Text(Stazh2); }
        }
        public string Stazh2_5Text
        {
            get { return Text(Stazh2_5); }
        }
        public string Stazh5_10Text
        {
            get { return Text(Stazh5_10); }
        }
        public string Stazh10_20Text
        {
            get { return Text(Stazh10_20); }
        }
        public string Stazh20Text
        {
            get { return Text(Stazh20); }
        }
        public string Age25Text
        {
            get { return Text(Age25); }
        }
        public string Age25_35Text
        {
            get { return Text(Age25_35); }
        }
        public string Age35_55Text
        {
            get { return Text(Age35_55); }
        }
        public string AgePensiaText
        {
            get { return Text(AgePensia); }
        }
        public string AgePensiaWomanText
        {
            get { return Text(AgePensiaWoman); }
        }
    }

    /// <summary>
    /// Сумма двух значений набора данных второй части отчета по структуре и квалификации работников
    /// </summary>
    public static class DtoRik83ReportTableLinePart2Ext
    {
        /// <summary>
        /// Adds all 16 counts of second into first with no special case and returns first, changed
        /// in place; a null second throws ArgumentNullException.
        /// </summary>
        public static DtoRik83ReportTableLinePart2 Add(this DtoRik83ReportTableLinePart2 first, DtoRik83ReportTableLinePart2 second)
        {
            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            first.EduHighProf += second.EduHighProf;
            first.EduHighProfPed += second.EduHighProfPed;
            first.EduMiddleProf += second.EduMiddleProf;
            first.EduMiddleProfPed += second.EduMiddleProfPed;
            first.EduBeginProf += second.EduBeginProf;
            first.EduMiddleGeneral += second.EduMiddleGeneral;
            first.Stazh2 += second.Stazh2;
            first.Stazh2_5 += second.Stazh2_5;
            first.Stazh5_10 += second.Stazh5_10;
            first.Stazh10_20 += second.Stazh10_20;
            first.Stazh20 += second.Stazh20;
            first.Age25 += second.Age25;
            first.Age25_35 += second.Age25_35;
            first.Age35_55 += second.Age35_55;
            first.AgePensia += second.AgePensia;
            first.AgePensiaWoman += second.AgePensiaWoman;
            return first;
        }
    }
#endregion

#region вспомогательный класс, который требуется в шаблонизации графических интерфейсов
    /// <summary>
    /// Holds one worker's values for a study year; WorkerId, StudyYearId and Fio are left untouched
    /// by UpdateFrom.
    /// </summary>
    [Serializable]
    public class DtoRik83DataHelper : DtoIdentified
    {
        public long WorkerId { get; set; }
        public long StudyYearId { get; set; }
        public Fio Fio { get; set; }
        public Rik83SubjectType? ProfileSubject { get; set; }
        public string Job { get; set; }
        public string Education { get; set; }
        public string Rating { get; set; }
        public int Stazh { get; set; }
        public int Age { get; set; }
        public bool Row36 { get; set; }
        public bool Row37 { get; set; }
        public bool Row39 { get; set; }
        public IList<Rik83SubjectTypeEx> AvailableProfileSubjects { get; set; }

        /// <summary>
        /// Copies the ten editable fields from fresh, leaving WorkerId, StudyYearId, Fio and
        /// anything inherited from DtoIdentified as they are. The AvailableProfileSubjects list is
        /// shared by reference rather than copied, and a null fresh throws NullReferenceException.
        /// </summary>
        public void UpdateFrom(DtoRik83DataHelper fresh)
        {
            this.AvailableProfileSubjects = fresh.AvailableProfileSubjects;
            this.Education = fresh.Education;
            this.Job = fresh.Job;
            this.ProfileSubject = fresh.ProfileSubject;
            this.Rating = fresh.Rating;
            this.Row36 = fresh.Row36;
            this.Row37 = fresh.Row37;
            this.Row39 = fresh.Row39;
            this.Stazh = fresh.Stazh;
            this.Age = fresh.Age;
        }
    }
#endregion
}
