/*
 * Sets up the state report screen for the report group it is loaded with, and turns its two
 * buttons into report forms and validation tasks. Loading fills the OU lists, the group's report
 * list and a default date. Generate picks the 2009 or the older generator by the stored group, and
 * Validate opens a validation document for the selected OUs. The group set at load also decides
 * the title.
 */
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;

namespace GUI.Core.Views.Reports
{
    /// <summary>
    /// State reports of one group (the document's load argument, ReportGroupType): the 2009 ones
    /// are made at the chosen date and validated, the older ones for the current study year. As
    /// on the other reports' screen, nothing is made without a report and an OU.
    /// </summary>
    public class GosReportViewPresenter : Document
    {
        private readonly IGosReportView view;
        private ReportGroupType group;

        public IReportService ReportService { private get; set; }
        public ICalculatedReportService CalculatedReportService { private get; set; }
        public IContextService ContextService { private get; set; }
        public IOuService OuService { private get; set; }
        public IViewService ViewService { private get; set; }
        public IIconService IconService { private get; set; }

        public GosReportViewPresenter(IGosReportView view)
        {
            this.view = view;
            view.GeneratePressed += OnGeneratePressed;
            view.ValidatePressed += OnValidatePressed;
        }

        public override string Title
        {
            get { return group == ReportGroupType.GosReports2009 ? "Государственная отчетность 2009" : "Государственная отчетность"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The load argument is unboxed straight to ReportGroupType; anything else throws.
            group = (ReportGroupType)obj;
            view.Reports2009 = group == ReportGroupType.GosReports2009;
            view.GenerateButtonIcon = IconService.GetBitmap("PencilIcon");
            view.ValidateButtonIcon = IconService.GetBitmap("YellowReportIcon");
            // As on the other reports' screen: a school server lists only its own OU.
            var ous = ContextService.ServerType == ApplicationServerType.Ou ? new List<DtoOu> { OuService.GetCurrent() } : OuService.GetCurrentRegionOus();
            view.OuAllList = ous;
            // Every listed OU starts selected.
            view.OuSelectedList = ous;
            view.ReportList = ReportService.GetReportList(group).Select(t => new KeyValuePair<string, ReportType>(t.Text, t.Key)).ToList();
            // The 2009 reports default to the study year's report date, the others to now, though
            // their generator takes the study year id rather than the date.
            view.Date = group == ReportGroupType.GosReports2009 ? ContextService.StudyYear.GosReportDate : ContextService.Now;
        }

        private void OnGeneratePressed()
        {
            var type = view.SelectedReport;
            var ous = view.OuSelectedList;
            // No report or no selected OU: the press does nothing, without a message.
            if (!type.HasValue || ous.Count == 0)
                return;
            // Date and study year are read into locals now, so the generator lambda, which may run
            // again on refresh, keeps these values.
            var date = view.Date;
            var studyYearId = ContextService.StudyYearId;
            if (group == ReportGroupType.GosReports2009)
                ViewService.ShowReportForm(() => ReportService.GenerateGosReport2009(type.Value, ous, date));
            else
                ViewService.ShowReportForm(() => ReportService.GenerateGosReport(type.Value, ous, studyYearId));
        }

        private void OnValidatePressed()
        {
            var ous = view.OuSelectedList;
            if (ous.Count == 0)
                return;
            // Validation needs only OUs; the view is loaded with what the async call returns.
            ViewService.ShowDocument("ReportValidationView", CalculatedReportService.GetReportValidationDataForOusAsync(ous));
        }
    }
}
