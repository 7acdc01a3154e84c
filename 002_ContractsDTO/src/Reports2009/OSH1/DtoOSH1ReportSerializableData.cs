/*
 * Holds the data of each table of the 2009 OSH-1 report as serializable lists and single objects,
 * and lets callers read any cell as a decimal through GetValue. GetValue picks the data for a part
 * number and takes the element at row minus one. It then applies the getter at index column minus
 * three from that table's getter list, so column 3 is the first data column. Several parts whose
 * rows share a type also share one getter list. Two small property classes carry the rows of the
 * property-based tables.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;
using Contracts.DTO.Reports2009.Osh1;

namespace Contracts.DTO.Reports2009.OSH1
{
    [Serializable]
    public class DtoOSH1ReportSerializableData : DtoReport, IValidableReport
    {
        /// <summary>
        /// The report type is fixed to Osh1_2009; the setter discards any value, so assigning or
        /// deserializing cannot change it.
        /// </summary>
        public override ReportType ReportType
        {
            get { return ReportType.Osh1_2009; }
            set { }
        }
        public long OuId { get; set; }
        public DtoStudyYear ThisYear { get; set; }
        public DtoStudyYear LastYear { get; set; }
        public IList<DtoOSH1T1Info> T1Data { get; set; }
        public IList<DtoOSH1T5Info> T5Data { get; set; }
        public DtoOSH1T7Info T7Data { get; set; }
        public IList<DtoOSH1T2Info> SelfGovernment { get; set; }
        public IList<DtoOSH1T16Info> T16Data { get; set; }
        public IList<Osh1_2009_DtoOuProperty> OuCharsT8 { get; set; }
        public IList<DtoOSH1T15Info> T15Data { get; set; }
        public IList<DtoOSH1T14Info> OuCharsT14 { get; set; }
        public IList<DtoOSH1T6Info> T6Data { get; set; }
        public DtoOSH1T5EnhInfo T5EnhInfo { get; set; }
        public IList<DtoOSH1T17Info> T17Data { get; set; }
        public IList<Osh1_2009_DtoOuProperty> OuCharsT6 { get; set; }
        public IList<Osh1_2009_DtoOuProperty> OuCharsT4 { get; set; }
        public IList<DtoOSH1T4Info> T4Data { get; set; }
        public IList<DtoOSH1T2Info> T4DataPart2 { get; set; }
        public IList<Osh1_2009_DtoOuProperty> OuCharsT16 { get; set; }
        public IList<DtoOSH1T2Info> T2Data { get; set; }
        public IList<DtoOSH1T2Info> T2DataPart2 { get; set; }
        public IList<DtoOSH1T2Info> T3Data { get; set; }
        public IList<Osh1_2009_DtoOuProperty> OuCharsT3 { get; set; }
        public IList<Osh1_2009_DtoOuProperty2> OuCharsT13 { get; set; }
        public IList<Osh1_2009_DtoOuProperty2> OuCharsT10 { get; set; }
        public IList<Osh1_2009_DtoOuProperty2> OuCharsT12 { get; set; }
        public DtoOSH1T16Info T16ExtData { get; set; }
        public IList<Osh1_2009_DtoOuProperty> OuCharsT9 { get; set; }
        public ReportParameters Parameters { get; set; }
        public IList<DtoOsh1T18Info> T18Data { get; set; }
        public string ReportDate { get; set; }

        /// <summary>
        /// Getters for part 1: index 0 is column 3, so column 10 reads T1_10 through index 7, and a
        /// column above 10 makes the List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        readonly IList<Func<DtoOSH1T1Info, decimal>> tableGetter = new List<Func<DtoOSH1T1Info, decimal>> { t => t.T1_3, t => t.T1_4, t => t.T1_5, t => t.T1_6, t => t.T1_7, t => t.T1_8, t => t.T1_9, t => t.T1_10 };
        /// <summary>
        /// Single-column getter shared by parts 2, 3 and 11 and by the second half of part 4, so
        /// only column 3 is valid there.
        /// </summary>
        readonly IList<Func<DtoOSH1T2Info, decimal>> table2Getter = new List<Func<DtoOSH1T2Info, decimal>> { t => t.Osh1T2Data };
        /// <summary>
        /// Column 3 reads T4_3 through index 0; from column 10 on, the column number is one below
        /// the property suffix, e.g. column 12 reads T4_13 through index 9.
        /// </summary>
        readonly IList<Func<DtoOSH1T4Info, decimal>> table4Getter = new List<Func<DtoOSH1T4Info, decimal>> { t => t.T4_3, t => t.T4_4, t => t.T4_5, t => t.T4_6, t => t.T4_7, t => t.T4_8, t => t.T4_9, t => t.T4_11, t => t.T4_12, t => t.T4_13 };
        /// <summary>
        /// Convert.ToDecimal gives 0 for a null string and throws FormatException for text that is
        /// not a number.
        /// </summary>
        readonly IList<Func<DtoOSH1T5Info, decimal>> table5Getter = new List<Func<DtoOSH1T5Info, decimal>> { t => Convert.ToDecimal(t.T5_3), t => Convert.ToDecimal(t.T5_4), t => Convert.ToDecimal(t.T5_5) };
        /// <summary>
        /// Used only for part 5 row 14, which reads the single T5EnhInfo object instead of a list
        /// element.
        /// </summary>
        readonly IList<Func<DtoOSH1T5EnhInfo, decimal>> table5_2Getter = new List<Func<DtoOSH1T5EnhInfo, decimal>> { t => t.T5_15_3, t => t.T5_15_4, t => t.T5_15_5 };
        readonly IList<Func<DtoOSH1T6Info, decimal>> table6Getter = new List<Func<DtoOSH1T6Info, decimal>> { t => Convert.ToDecimal(t.T6_3) };
        readonly IList<Func<DtoOSH1T7Info, decimal>> table7Getter = new List<Func<DtoOSH1T7Info, decimal>> { t => t.T7_3, t => t.T7_4, t => t.T7_5, t => t.T7_6 };
        /// <summary>
        /// Shared by parts 8 and 9; the single getter parses the property's Data string.
        /// </summary>
        readonly IList<Func<Osh1_2009_DtoOuProperty, decimal>> table8Getter = new List<Func<Osh1_2009_DtoOuProperty, decimal>> { t => Convert.ToDecimal(t.Data) };
        /// <summary>
        /// Shared by parts 10, 12 and 13, whose rows are Osh1_2009_DtoOuProperty2 values.
        /// </summary>
        readonly IList<Func<Osh1_2009_DtoOuProperty2, decimal>> table10Getter = new List<Func<Osh1_2009_DtoOuProperty2, decimal>> { t => Convert.ToDecimal(t.Data) };
        /// <summary>
        /// Column 3 is parsed with Convert.ToInt32, so fractional text there throws FormatException
        /// while columns 4 to 6 accept decimals; the int is widened to decimal.
        /// </summary>
        readonly IList<Func<DtoOSH1T14Info, decimal>> table14Getter = new List<Func<DtoOSH1T14Info, decimal>> { t => Convert.ToInt32(t.T14_3), t => Convert.ToDecimal(t.T14_4), t => Convert.ToDecimal(t.T14_5), t => Convert.ToDecimal(t.T14_6) };
        readonly IList<Func<DtoOSH1T15Info, decimal>> table15Getter = new List<Func<DtoOSH1T15Info, decimal>> { t => t.T15_3, t => t.T15_4, t => t.T15_5 };
        readonly IList<Func<DtoOSH1T16Info, decimal>> table16Getter = new List<Func<DtoOSH1T16Info, decimal>> { t => t.T16_3, t => t.T16_4, t => t.T16_5, t => t.T16_6, t => t.T16_7, t => t.T16_8, t => t.T16_9, t => t.T16_10 };
        readonly IList<Func<DtoOSH1T17Info, decimal>> table17Getter = new List<Func<DtoOSH1T17Info, decimal>> { t => t.T17_3, t => t.T17_4, t => t.T17_5, t => t.T17_6, t => t.T17_7, t => t.T17_8, t => t.T17_9, t => t.T17_10 };
        readonly IList<Func<DtoOsh1T18Info, decimal>> table18Getter = new List<Func<DtoOsh1T18Info, decimal>> { t => t.T18_3, t => t.T18_4 };

        /// <summary>
        /// Returns one cell as a decimal: part is the table number as text, rows count from 1 and
        /// data columns from 3. Any request not handled below, such as a column under 3 or an
        /// unknown part, falls through to the ArgumentException at the end.
        /// </summary>
        public decimal GetValue(string part, int row, int column)
        {
            switch (part)
            {
                case "1":
                    if (column >= 3)
                        return tableGetter[column - 3](T1Data[row - 1]);
                    break;
                case "2":
                    // Rows 1 to 14 come from T2Data and later rows from T2DataPart2, both indexed
                    // by row minus one, so row 15 reads T2DataPart2[14].
                    if (row < 15)
                    {
                        if (column >= 3)
                            return table2Getter[column - 3](T2Data[row - 1]);
                    }
                    else if (row > 14 && column >= 3)
                        return table2Getter[column - 3](T2DataPart2[row - 1]);
                    break;
                case "3":
                    if (column >= 3)
                        return table2Getter[column - 3](T3Data[row - 1]);
                    break;
                case "4":
                    // Rows 1 to 16 use the ten-column part 4 getters on T4Data; rows from 17 use
                    // the single-column getter on T4DataPart2, still indexed by row minus one.
                    if (row < 17)
                    {
                        if (column >= 3)
                            return table4Getter[column - 3](T4Data[row - 1]);
                    }
                    else if (row > 16 && column >= 3)
                        return table2Getter[column - 3](T4DataPart2[row - 1]);
                    break;
                case "5":
                    if (row < 14)
                    {
                        // Columns start at 4 here while the index is still column minus three, so
                        // column 4 reads T5_4 through index 1 and column 3 falls through to the
                        // exception.
                        if (column >= 4)
                            return table5Getter[column - 3](T5Data[row - 1]);
                    }
                    else
                    {
                        // Row 14 reads columns 4 and 5 of T5EnhInfo (T5_15_4 and T5_15_5) through
                        // indexes 1 and 2; row 15 ignores the column; rows above 15 throw.
                        if (row == 14)
                        {
                            if (column > 3)
                                return table5_2Getter[column - 3](T5EnhInfo);
                        }
                        else if (row == 15)
                        {
                            return T5EnhInfo.T5_16;
                        }
                    }
                    break;
                case "6":
                    if (column >= 3)
                        return table6Getter[column - 3](T6Data[row - 1]);
                    break;
                case "7":
                    // Part 7 is one object, so the row is ignored and every row returns the same
                    // columns.
                    if (column >= 3)
                        return table7Getter[column - 3](T7Data);
                    break;
                case "8":
                    if (column >= 3)
                        return table8Getter[column - 3](OuCharsT8[row - 1]);
                    break;
                case "9":
                    if (column >= 3)
                        return table8Getter[column - 3](OuCharsT9[row - 1]);
                    break;
                case "10":
                    if (column >= 3)
                        return table10Getter[column - 3](OuCharsT10[row - 1]);
                    break;
                case "11":
                    if (column >= 3)
                        return table2Getter[column - 3](SelfGovernment[row - 1]);
                    break;
                case "12":
                    if (column >= 3)
                        return table10Getter[column - 3](OuCharsT12[row - 1]);
                    break;
                case "13":
                    if (column >= 3)
                        return table10Getter[column - 3](OuCharsT13[row - 1]);
                    break;
                case "14":
                    if (column >= 3)
                        return table14Getter[column - 3](OuCharsT14[row - 1]);
                    break;
                case "15":
                    if (column >= 3)
                        return table15Getter[column - 3](T15Data[row - 1]);
                    break;
                case "16":
                    if (column >= 3)
                        return table16Getter[column - 3](T16Data[row - 1]);
                    break;
                case "17":
                    if (column >= 3)
                        return table17Getter[column - 3](T17Data[row - 1]);
                    break;
                case "18":
                    if (column >= 3)
                        return table18Getter[column - 3](T18Data[row - 1]);
                    break;
            }
            // Reached for every request not matched above; the message names the part, row and
            // column.
            throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена", part, row, column));

        }
    }

    [Serializable]
    public class Osh1_2009_DtoOuProperty : DtoOuProperty
    {
        /// <summary>
        /// Description of the property type, taken from the constructor's typeDesctiption argument;
        /// the other arguments go to DtoOuProperty.
        /// </summary>
        public string Text { get; set; }

        public Osh1_2009_DtoOuProperty(OuPropertyFolder folder, OuPropertyTypeEx type, OuPropertyTypeDataType dbType, long ouPropertyId, string data, string typeDesctiption)
            : base(folder, type, dbType, ouPropertyId, data)
        {
            Text = typeDesctiption;
        }
    }

    [Serializable]
    public class Osh1_2009_DtoOuProperty2
    {
        public string Data { get; set; }
        public string Text { get; set; }
        public Osh1_2009_DtoOuProperty2(string data, string text)
        {
            Data = data;
            Text = text;
        }
    }
}
