/*
 * Loads per-region calculated report statuses into a grid view, appends one summary row for the
 * whole territory, and lets the user open or start generation of reports for the selected cells
 * through a context menu. Grid columns are built by reflection over the DTO's prefixed properties,
 * so each status column maps back to a report type by its property name. A load must run before
 * the menu actions, because the list of region ids used to expand the summary row is filled during
 * loading. The view's refresh event reloads the document and its log event opens a modal log view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Services;
using VelneLin;
using VelneLin.Generic;

namespace GUI.Core.Views.Reports
{
    public class CalculatedReportViewPresenter : Documents.Document
    {
        private readonly ICalculatedReportView view;
        /// <summary>
        /// Region ids of the loaded rows, taken before the summary row is appended, so it holds
        /// only real regions; a selection in the summary row is expanded over this list.
        /// </summary>
        private IList<long> regions;

        public ICalculatedReportService CalculatedReportService { private get; set; }
        public IDictionaryService DictionaryService { internal get; set; }
        public IIconService IconService { private get; set; }
        public IViewService ViewService { private get; set; }

        public CalculatedReportViewPresenter(ICalculatedReportView view)
        {
            this.view = view;
            view.NeedRefresh += ReloadDocument;
            view.ShowLog += ShowLog;
        }

        private void ShowLog()
        {
            ViewService.ShowModal("ReportJobsLogView", null, "Лог генерации отчетов");
        }

        public override string Title
        {
            get { return "Отчеты"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The document is loaded without an argument; a non-null one is rejected here.
            KAssert.IsNull(obj);

            var classDisplayStyle = GenerateStyle();

            var reports = CalculatedReportService.GetInfo();
            // Must run before the summary row is added, or that row's region id would be treated
            // as a real region.
            regions = reports.Select(t => t.RegionId).ToList();
            // Summary row flagged IsCenter with an empty status dictionary.
            reports.Add(new DtoCalculatedReportsInfo {RegionName = "Край", IsCenter = true, ReportStatus = new Dictionary<ReportType, StatusType>()});
            view.DataSource = new BODataSource<DtoCalculatedReportsInfo>(reports, classDisplayStyle);

            view.CellMenu = GenerateCellMenu();

            EnumDict<StatusType, StatusTypeEx> statusTypeExs = DictionaryService.GetEnum<StatusType, StatusTypeEx>();
            // Legend entries pair each status colour from the colorer with the status's display
            // text from the dictionary, sorted by that text.
            List<KeyValuePair<string, Color>> legend = ReportStateColorer.StatusTypeColors.Select(t => new KeyValuePair<string, Color>(statusTypeExs[t.Key].Text, Color.FromKnownColor(t.Value))).OrderBy(t => t.Key).ToList();
            view.Legend = legend;

            var lastJobLog = CalculatedReportService.GetLastJobLog();
            // With no job logged yet the log box is cleared.
            view.Log = lastJobLog != null ? lastJobLog.Message : string.Empty;
        }

        private ClassDisplayStyle GenerateStyle()
        {
            EnumDict<ReportType, ReportTypeEx> reportTypes = DictionaryService.GetEnum<ReportType, ReportTypeEx>();
            string pfx = DtoCalculatedReportsInfo.ReportTypePropertyPrefix;
            // A property named prefix plus a ReportType member name becomes one 50-wide column
            // captioned with that type's dictionary text; Enum.Parse throws if a prefixed
            // property's suffix is not such a member.
            var columns = typeof (DtoCalculatedReportsInfo).GetProperties().Where(t => t.Name.StartsWith(pfx)).Select(t =>
            {
                string rawType = t.Name.Substring(pfx.Length);
                var type = (ReportType) Enum.Parse(typeof (ReportType), rawType);
                return string.Format(
                    "{0}:Caption={1};width=50;Color=GUI.Core.Views.Reports.ReportStateColorer, GUI.Core",
                    t.Name, reportTypes[type]);
            }).ToList();
            // The region column goes first, so the style's entries follow the grid's column order
            // and a cell's ColumnIndex finds its style entry.
            columns.Insert(0, "RegionName:Caption=Регион;width=200;Color=GUI.Core.Views.Reports.ReportStateColorer, GUI.Core");
            return new ClassDisplayStyle(columns.ToArray());
        }

        private ContextMenuStrip GenerateCellMenu()
        {
            return new ContextMenuStrip {Items = {
                                   {"Просмотр отчета", IconService.GetBitmap("ReportIcon"), onReportShow}, 
                                   {"Генерация отчета", IconService.GetBitmap("ColorWheelIcon"), onReportGen}
                               } 
            };
        }

        private void onReportShow(object sender, EventArgs e)
        {
            IDictionary<long, IList<ReportType>> rep1 = GetSelectedMuoReports();
            if (rep1.Count > 0)
            {
                IList<DtoReport> reports = CalculatedReportService.GetForShow(rep1);
                foreach (var report in reports)
                {
                    // Each deferred factory closes over its own report.
                    DtoReport temp = report;
                    ViewService.ShowReportForm(() => temp);
                }
                // Reloads so the grid shows the statuses the service holds after the reports were
                // fetched.
                ReloadDocument();
            }
        }

        private void onReportGen(object sender, EventArgs e)
        {
            IDictionary<long, IList<ReportType>> rep1 = GetSelectedMuoReports();
            if (rep1.Count > 0)
            {
                CalculatedReportService.StartReportJobs(rep1);
                ReloadDocument();
            }
        }

        private IDictionary<long, IList<ReportType>> GetSelectedMuoReports()
        {
            DataGridViewSelectedCellCollection cells = view.SelectedCells;
            var result = new Dictionary<long, IList<ReportType>>();
            // Cells in the region column are skipped. Example: with regions [5, 7], a selected
            // summary-row cell of type T gives {5: [T], 7: [T]}; also selecting region 5's T cell
            // adds T to 5's list again, as duplicates are kept.
            foreach (DataGridViewCell c in cells)
            {
                // The column name comes from the data source's display style at the cell's column
                // index.
                var rep0 = (BODataSource<DtoCalculatedReportsInfo>) c.DataGridView.DataSource;
                string columnName = rep0.DisplayStyle[c.ColumnIndex].Name;
                if (columnName.StartsWith(DtoCalculatedReportsInfo.ReportTypePropertyPrefix))
                {
                    var reportType =
                        (ReportType)
                        Enum.Parse(typeof (ReportType),
                                   columnName.Substring(DtoCalculatedReportsInfo.ReportTypePropertyPrefix.Length));
                    DtoCalculatedReportsInfo rep2 = rep0[c.RowIndex];
                    if (rep2.IsCenter)
                    {
                        foreach (long d in regions)
                        {
                            AddReportToRegion(result, d, reportType);
                        }
                    }
                    else
                    {
                        AddReportToRegion(result, rep2.RegionId, reportType);
                    }
                }
            }
            return result;
        }

        private static void AddReportToRegion(Dictionary<long, IList<ReportType>> result, long regionId, ReportType reportType)
        {
            // A region's list is created on its first report type.
            if (!result.ContainsKey(regionId))
                result.Add(regionId, new List<ReportType>());
            result[regionId].Add(reportType);
        }
    }

    /// <summary>
    /// Contract the presenter drives: setters push data, the columns' menu and the legend into the
    /// view, SelectedCells is read back for menu actions, and the two events call back into the
    /// presenter.
    /// </summary>
    public interface ICalculatedReportView
    {
        BODataSource<DtoCalculatedReportsInfo> DataSource { set; }
        ContextMenuStrip CellMenu { set; }
        DataGridViewSelectedCellCollection SelectedCells { get; }

        IList<KeyValuePair<string, Color>> Legend { set; }
        string Log { set; }
        event Action NeedRefresh;
        event Action ShowLog;
        DialogResult Ask(string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);
    }
}
