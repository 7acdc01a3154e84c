/*
 * Drives IMovementReportView. On load it offers institutions and sets defaults: the current study
 * year's dates, day classes only, every institution checked. On GeneratePressed it reads the
 * choices and passes the report call to the view service. The services are injected through
 * setters and are used without null checks, so they must be set before the document loads or
 * generate is pressed.
 */
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;

namespace GUI.Core.Views.Reports
{
    /// <summary>
    /// The movement report (IReportService.GenerateMovementReport) with the other reports'
    /// defaults: the current study year, day classes. As there, nothing is made without an OU or
    /// a kind of class.
    /// </summary>
    public class MovementReportViewPresenter : Document
    {
        private readonly IMovementReportView view;

        public IReportService ReportService { private get; set; }
        public IContextService ContextService { private get; set; }
        public IOuService OuService { private get; set; }
        public IViewService ViewService { private get; set; }

        public MovementReportViewPresenter(IMovementReportView view)
        {
            this.view = view;
            // Subscribing here means generate presses reach this presenter from construction on.
            view.GeneratePressed += OnGeneratePressed;
        }

        public override string Title
        {
            get { return "Движение учащихся"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // On an institution-level server only the current institution is offered; on any other
            // server type, every institution of the current region is offered.
            var ous = ContextService.ServerType == ApplicationServerType.Ou ? new List<DtoOu> { OuService.GetCurrent() } : OuService.GetCurrentRegionOus();
            view.OuAllList = ous;
            // The same list is passed as the selection, so every offered institution starts
            // checked.
            view.OuSelectedList = ous;
            view.BeginDate = ContextService.StudyYear.BeginDate;
            view.EndDate = ContextService.StudyYear.EndDate;
            view.CorClass = false;
            view.DayClass = true;
            view.EvnClass = false;
        }

        private void OnGeneratePressed()
        {
            var ous = view.OuSelectedList;
            bool cor = view.CorClass, day = view.DayClass, evn = view.EvnClass;
            // With no institution checked, or with no kind of class ticked, the press is silently
            // ignored; the && group binds before ||.
            if (ous.Count == 0 || !cor && !day && !evn)
                return;
            // The choices are copied into locals before the lambda, so the report uses what was on
            // screen when the button was pressed, not when the delegate runs.
            var begin = view.BeginDate;
            var end = view.EndDate;
            // The report call is handed over as a delegate rather than run here, and
            // ShowReportForm decides when to invoke it.
            ViewService.ShowReportForm(() => ReportService.GenerateMovementReport(cor, day, evn, begin, end, ous));
        }
    }
}
