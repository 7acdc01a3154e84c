/*
 * Drives a grid of calculated reports for a report DTO type T, with one row per region plus a
 * total row. Loading asks the report service for the regional rows, records their region ids,
 * appends the total row and builds the grid columns by reflecting over T's properties whose names
 * start with "Report". Context-menu actions read the whole cell selection and turn it into
 * region-to-report-type or report-type-to-region maps, where a total-row cell expands to every
 * loaded region. Most actions pass these maps to the service and then reload. Summation runs on a
 * pool thread and hands its results back to the UI thread through the view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;
using Contracts.DTO.Reports2009;
using Contracts.Services;
using GUI.Core.Controls;
using GUI.Core.Services;
using VelneLin;
using VelneLin.Generic;

namespace GUI.Core.Views.Reports
{
    public class CalculatedReportViewPresenter<T> : GUI.Core.Documents.Document
        where T : DtoCalculatedReportsBase, new()
    {
        private readonly ICalculatedReportView<T> view;
        /// <summary>
        /// The services are assigned after construction and are used without null checks, so all
        /// four must be set before the document loads or a menu opens.
        /// </summary>
        public ICalculatedReportService CalculatedReportService { private get; set; }
        public IDictionaryService DictionaryService { internal get; set; }
        public IIconService IconService { private get; set; }
        public IViewService ViewService { private get; set; }
        public CalculatedReportViewPresenter(ICalculatedReportView<T> view)
        {
            this.view = view;
            view.ShowLog += ShowLog;
            view.CellContextMenuStripNeeded += cellContextMenuStripNeeded;
        }

        /// <summary>
        /// Builds a fresh menu for the clicked cell. The clicked cell only decides which items
        /// appear; each handler then acts on the whole current selection.
        /// </summary>
        private void cellContextMenuStripNeeded(T obj, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            var res = new ContextMenuStrip();
            res.Items.Add("Просмотр отчета", (Image)IconService.GetBitmap("ReportIcon"), OnReportShow);
            res.Items.Add("Генерация отчета", (Image)IconService.GetBitmap("ColorWheelIcon"), OnReportGen);
            // Column 0 is the region-name column, because GenerateStyle inserts it first.
            // Validation is therefore offered only from that column, on a regional row, and only
            // for the 2009 report type.
            if (e.ColumnIndex == 0&&typeof(T)==typeof(DtoCalculatedReports2009Info)&&!obj.IsCenter)
            {
                res.Items.Add("Проверка отчетов", (Image) IconService.GetBitmap("YellowReportIcon"), OnValidateReports);
            }
            // Status changes and summing appear only on report columns of regional rows. The
            // selection they act on may still include total-row cells, which expand to all
            // regions.
            if (e.ColumnIndex != 0 && !obj.IsCenter)
            {
                res.Items.Add("Принять отчет", (Image)IconService.GetBitmap("SpellcheckIcon"), OnAcceptReport);
                res.Items.Add("Отправить отчет на коррекцию", (Image)IconService.GetBitmap("ZoomIcon"), OnSendReportToCorrection);
                res.Items.Add("Отметить отчет как ненужный", null, OnMarkReportAsUseless);
                res.Items.Add("Просуммировать и показать отчеты", null, OnReportSum);
            }
            e.ContextMenuStrip = res;
        }

        /// <summary>
        /// Loads every region's reports, adds the total row (no region, no states: selecting it
        /// stands for all regions), and shows the colour legend and the last job's log.
        /// </summary>
        protected override void ReallyLoadDocument(object obj)
        {
            var reports = CalculatedReportService.GetInfo<T>();
            // Region ids are captured before the total row is appended, so the list holds only
            // real regions and never the total row's default id.
            regions = reports.Select(t => t.RegionId).ToList();
            var total = new T { RegionName = "Край", IsCenter = true, ReportStatus = new Dictionary<ReportType, StatusType>() };
            title = total.Title;
            reports.Add(total);
            // GenerateStyle also fills reportTypesHelper, which GetSelectedMuoReports needs when a
            // region-name cell is selected.
            view.DataSource = new BODataSource<T>(reports, GenerateStyle());

            EnumDict<StatusType, StatusTypeEx> statusTypeExs = DictionaryService.GetEnum<StatusType, StatusTypeEx>();
            // Each status colour from ReportStateColorer becomes a legend entry labelled with the
            // status text from the dictionary service. Entries are sorted alphabetically by that
            // text.
            view.Legend = ReportStateColorer.StatusTypeColors
                .Select(t => new KeyValuePair<string, Color>(statusTypeExs[t.Key].Text, Color.FromKnownColor(t.Value)))
                .OrderBy(t => t.Key).ToList();

            var lastJobLog = CalculatedReportService.GetLastJobLog();
            view.Log = lastJobLog != null ? lastJobLog.Message : string.Empty;
        }

        private void ShowLog()
        {
            ViewService.ShowModal("ReportJobsLogView", null, "Лог генерации отчетов");
        }

        /// <summary>
        /// Null until the first load sets it from the total row.
        /// </summary>
        public override string Title
        {
            get { return title; }
        }

        /// <summary>
        /// Region ids of the regional rows from the last load. They are used to expand a selected
        /// total-row cell.
        /// </summary>
        private IList<long> regions;
        private string title;
        /// <summary>
        /// Maps each Report-prefixed property name of T to its ReportType dictionary entry. It is
        /// rebuilt on every load.
        /// </summary>
        private IDictionary<string, ReportTypeEx> reportTypesHelper;

        private VelneLin.ClassDisplayStyle GenerateStyle()
        {
            EnumDict<ReportType, ReportTypeEx> reportTypes = DictionaryService.GetEnum<ReportType, ReportTypeEx>();
            var pfx = "Report";
            // Enum.Parse throws ArgumentException unless the text after the prefix is a ReportType
            // member name.
            reportTypesHelper = typeof(T).GetProperties()
                .Where(t => t.Name.StartsWith(pfx))
                .ToDictionary(t => t.Name, t => reportTypes[(ReportType)Enum.Parse(typeof(ReportType), t.Name.Substring(pfx.Length))]);
            // A property ReportAbc yields the column spec "ReportAbc:Caption=<string form of the
            // ReportType.Abc entry>;width=50". Report columns are 50 wide and keep the order of
            // GetProperties.
            List<string> columns = reportTypesHelper.Select(t =>
                                                    string.Format("{0}:Caption={1};width=50", t.Key, t.Value)).ToList();
            columns.Insert(0, "RegionName:Caption=Регион;width=200");
            return new ClassDisplayStyle(columns.ToArray()) { ColorerType = typeof(ReportStateColorer) };
        }

        private void OnValidateReports(object sender, EventArgs e)
        {           
            IDictionary<long, IList<ReportType>> dict = GetSelectedMuoReports();
            if (dict.Count > 0)
            {
                // The region ids are passed as a list. The value returned is handed to the
                // validation document to identify the data it should show.
                var targetGuid = CalculatedReportService.GetReportValidationDataForMuosAsync(dict.Select(t=>t.Key).Distinct().ToList());
                ViewService.ShowDocument("ReportValidationView", targetGuid);
            }
        }
        private void OnAcceptReport(object sender, EventArgs e)
        {
            IDictionary<long, IList<ReportType>> dict = GetSelectedMuoReports();
            if (dict.Count > 0)
            {
                CalculatedReportService.MarkReportsAs(dict, StatusType.Accepted);
                // The reload re-reads the states so that cell colours reflect the new status.
                ReloadDocument();
            }
        }

        private void OnSendReportToCorrection(object sender, EventArgs e)
        {
            IDictionary<long, IList<ReportType>> dict = GetSelectedMuoReports();
            if (dict.Count > 0)
            {
                CalculatedReportService.MarkReportsAs(dict, StatusType.Correction);
                ReloadDocument();
            }
        }

        private void OnMarkReportAsUseless(object sender, EventArgs e)
        {
            IDictionary<long, IList<ReportType>> dict = GetSelectedMuoReports();
            if (dict.Count > 0)
            {
                CalculatedReportService.MarkReportsAs(dict, StatusType.Useless);
                ReloadDocument();
            }
        }

        private void OnReportShow(object sender, EventArgs e)
        {
            IDictionary<long, IList<ReportType>> dict = GetSelectedMuoReports();
            if (dict.Count > 0)
            {
                var consolidatedReport = CalculatedReportService.GetForShow(dict);
                foreach (var report in consolidatedReport)
                {
                    // Copying into a local gives each lambda its own report, so every form shows
                    // the report from its own iteration.
                    DtoReport temp = report;
                    ViewService.ShowReportForm(() => temp);
                }
                // The document is reloaded after the forms open, as the show call may change
                // report states.
                ReloadDocument();
            }
        }

        private void OnReportGen(object sender, EventArgs e)
        {
            IDictionary<long, IList<ReportType>> dict = GetSelectedMuoReports();
            if (dict.Count > 0)
            {
                // The jobs are only started here. Their progress is read later through the job log
                // shown on load or in the log view.
                CalculatedReportService.StartReportJobs(dict);
                ReloadDocument();
            }
        }

        private void OnReportSum(object sender, EventArgs e)
        {
            var dict = GetSelectedMuoReportsForSum();
            if (dict.Count > 0)
            {
                // Summation runs off the UI thread so the grid stays responsive. The selection map
                // is built beforehand on the UI thread, because the worker must not read the grid.
                WaitCallback act = state =>
                    {
                        try
                        {
                            var consolidatedReport = CalculatedReportService.SumReports(dict);
                            foreach (var report in consolidatedReport)
                            {
                                DtoReport temp = report;
                                // Forms must be created on the UI thread. Invoke blocks the worker
                                // until each form has been shown.
                                view.Invoke(new Action(() => ViewService.ShowReportForm(() => temp)));
                            }
                        }
                        catch(Exception ex)
                        {
                            // The worker thread cannot raise errors to the user itself, so the
                            // exception is marshalled to the UI thread and reported there. There it goes
                            // through the form's normal exception handling instead of ending the
                            // pool thread.
                            view.Invoke(new Action(() => Application.OnThreadException(ex)));
                        }
                    };
                ThreadPool.QueueUserWorkItem(act);
            }
        }

        /// <summary>
        /// Builds a map from report type to region ids, using report columns only; cells in the
        /// region-name column are ignored. For example, a total-row cell in a report column with
        /// regions 5 and 7 adds both ids under that type, and duplicate cells add nothing new.
        /// </summary>
        private IDictionary<ReportType, IList<long>> GetSelectedMuoReportsForSum()
        {
            DataGridViewSelectedCellCollection selectedCells = view.SelectedCells;
            var result = new Dictionary<ReportType, IList<long>>();
            foreach (DataGridViewCell cell in selectedCells)
            {
                // The style is indexed by the grid's column index, so the grid columns must keep
                // the order in which GenerateStyle produced them.
                var dataSource = (BODataSource<T>) cell.DataGridView.DataSource;
                string column = dataSource.DisplayStyle[cell.ColumnIndex].Name;
                if (column.StartsWith("Report"))
                {
                    var reportType = (ReportType) Enum.Parse(typeof (ReportType), column.Substring("Report".Length));
                    var t = dataSource[cell.RowIndex];
                    if (t.IsCenter)
                        foreach (var regionId in regions)
                            AddRegionToReport(result, regionId, reportType);
                    else
                        AddRegionToReport(result, t.RegionId, reportType);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a map from region id to report types. A report-column cell adds its own type, and
        /// a region-name cell adds every report type from reportTypesHelper. A total-row cell
        /// applies this to each loaded region: for example, the total row's name cell with 3
        /// regions and 2 report types yields 3 keys with 2 types each. Cells in other columns are
        /// ignored.
        /// </summary>
        private IDictionary<long, IList<ReportType>> GetSelectedMuoReports()
        {
            DataGridViewSelectedCellCollection selectedCells = view.SelectedCells;
            var result = new Dictionary<long, IList<ReportType>>();
            foreach (DataGridViewCell cell in selectedCells)
            {
                var dataSource = (BODataSource<T>)cell.DataGridView.DataSource;
                string column = dataSource.DisplayStyle[cell.ColumnIndex].Name;
                var t = dataSource[cell.RowIndex];
                if (column.StartsWith("Report"))
                {
                    var reportType = (ReportType)Enum.Parse(typeof(ReportType), column.Substring("Report".Length));
                    if (t.IsCenter)
                        foreach (var regionId in regions)
                            AddReportToRegion(result, regionId, reportType);
                    else
                        AddReportToRegion(result, t.RegionId, reportType);
                }
                else
                    if (column == "RegionName")
                        foreach (var reportType in reportTypesHelper.Values)
                            if (t.IsCenter)
                                foreach (var regionId in regions)
                                    AddReportToRegion(result, regionId, reportType.Key);
                            else 
                                AddReportToRegion(result, t.RegionId, reportType.Key);
            }
            return result;
        }

        /// <summary>
        /// Creates the region's list the first time the region is seen and skips types it already
        /// holds, so overlapping selections produce no duplicates.
        /// </summary>
        private static void AddReportToRegion(IDictionary<long, IList<ReportType>> result, long regionId,
                                               ReportType reportType)
        {
            if (!result.ContainsKey(regionId))
                result.Add(regionId, new List<ReportType>());
            if (!result[regionId].Contains(reportType))
                result[regionId].Add(reportType);
        }

        /// <summary>
        /// Mirror of AddReportToRegion keyed by report type. Each list holds each region at most
        /// once.
        /// </summary>
        private static void AddRegionToReport(IDictionary<ReportType, IList<long>> result, long regionId,
                                              ReportType reportType)
        {
            if (!result.ContainsKey(reportType))
                result.Add(reportType, new List<long>());
            if (!result[reportType].Contains(regionId))
                result[reportType].Add(regionId);
        }
    }
}
