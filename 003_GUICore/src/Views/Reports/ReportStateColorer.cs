/*
 * Colours report cells for an IBOColorer grid: each report status maps to a background colour
 * under black text. The static constructor builds the brushes once from the public
 * StatusTypeColors map, so a legend can use the same colours, and every instance shares them.
 * GetBrushes finds the cell's status from the row's ReportStatus and the column's property name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;
using VelneLin;

namespace GUI.Core.Views.Reports
{
    /// <summary>
    /// Colours a report cell by the state of that report in that region; the legend shows the
    /// same colours.
    /// </summary>
    public class ReportStateColorer : IBOColorer
    {
        public static readonly IDictionary<StatusType, KnownColor> StatusTypeColors = new Dictionary<StatusType, KnownColor>
            {
                { StatusType.Missing, KnownColor.White },
                { StatusType.Completed, KnownColor.LightSkyBlue },
                { StatusType.Accepted, KnownColor.LightGreen },
                { StatusType.Correction, KnownColor.Khaki },
                { StatusType.Useless, KnownColor.LightGray },
                { StatusType.Calculating, KnownColor.Plum },
                { StatusType.Queued, KnownColor.Lavender },
                { StatusType.Error, KnownColor.LightCoral }
            };

        /// <summary>
        /// Black text on white, returned for every cell that is not a report-status cell.
        /// </summary>
        private static readonly BOBrushes normal = new BOBrushes { BackBrush = new SolidBrush(Color.White), ForeBrush = new SolidBrush(Color.Black) };
        private static readonly IDictionary<StatusType, BOBrushes> brushes = new Dictionary<StatusType, BOBrushes>();

        static ReportStateColorer()
        {
            // GetBrushes indexes this dictionary directly, so each status a row can hold needs an
            // entry in StatusTypeColors.
            foreach (var pair in StatusTypeColors)
            {
                brushes[pair.Key] = new BOBrushes { BackBrush = new SolidBrush(Color.FromKnownColor(pair.Value)), ForeBrush = new SolidBrush(Color.Black) };
            }
        }

        /// <summary>
        /// Only the report columns ("Report" and a report type) of a row that has states are
        /// coloured.
        /// </summary>
        public BOBrushes GetBrushes(object obj, string property)
        {
            var row = obj as DtoCalculatedReportsBase;
            var prefix = DtoCalculatedReportsBase.ReportTypePropertyPrefix;
            // Rows of another type, rows with no status map, and columns outside the prefix all
            // get the plain brushes.
            if (row == null || row.ReportStatus == null || property == null || !property.StartsWith(prefix))
            {
                return normal;
            }
            ReportType reportType;
            StatusType status;
            // The name after the prefix must parse as a ReportType, and the row must hold a status
            // for that type; otherwise plain brushes are used. A property equal to the bare prefix
            // fails to parse.
            if (!Enum.TryParse(property.Substring(prefix.Length), out reportType) || !row.ReportStatus.TryGetValue(reportType, out status))
            {
                return normal;
            }
            return brushes[status];
        }
    }
}
