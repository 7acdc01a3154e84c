/*
 * Document view for choosing and running a report. The presenter fills the full Ou list and the
 * report list, then reads back the selected Ou items, report and date. It handles the generate and
 * validate buttons through two events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Reports
{
    public interface IGosReportView : IDocumentView
    {
        bool Reports2009 { set; }
        IList<DtoOu> OuAllList { set; }

        IList<DtoOu> OuSelectedList { get; set; }

        IList<KeyValuePair<string, ReportType>> ReportList { set; }

        /// <summary>
        /// Nullable, so readers must handle the case where no report is chosen.
        /// </summary>
        ReportType? SelectedReport { get; }

        event Action GeneratePressed;

        event Action ValidatePressed;

        Bitmap GenerateButtonIcon { set; }

        Bitmap ValidateButtonIcon { set; }

        DateTime Date { get; set; }
    }
}
