/*
 * Runs a QueryReport's query as a server task. Loading the document starts the task and a 300 ms
 * timer that polls its status; the Abort event asks the task service to stop it, and a finished
 * task ends the polling and either fills the grid or shows a message. Export writes the shown rows
 * to a semicolon-separated UTF-8 file. The three services must be set before the document loads.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;

namespace GUI.Core.QueryDesigner.Windows
{
    /// <summary>
    /// Starts the query on the server as a task, follows the task until it ends and shows its rows;
    /// the run can be stopped while it goes, and the rows exported once it has ended well.
    /// </summary>
    public class QueryReportViewPresenter : Document
    {
        private readonly IQueryReportView view;
        private readonly Timer timer = new Timer { Interval = 300 };
        private QueryReport report;
        /// <summary>
        /// Set when loading starts the query; Abort stops the task with this id.
        /// </summary>
        private long taskId;

        public IQueryDesignerService QueryDesignerService { private get; set; }
        public IClientTaskService ClientTaskService { private get; set; }
        public IIconService IconService { private get; set; }

        public QueryReportViewPresenter(IQueryReportView view)
        {
            this.view = view;
            view.Abort += () => ClientTaskService.Stop(taskId);
            view.Export += export;
            timer.Tick += (sender, e) => followTask();
        }

        protected override void ReallyLoadDocument(object obj)
        {
            report = (QueryReport)obj;
            view.AbortButtonText = "Прервать запрос";
            view.ExportButtonIcon = IconService.GetBitmap("ExcelIcon");
            view.EnableExportButton = false;
            view.EnableAbortButton = true;
            taskId = QueryDesignerService.StartQueryAsync(report.Query);
            timer.Start();
        }

        private void followTask()
        {
            var task = ClientTaskService.GetTask(taskId);
            // Prepared and Started mean the task is still running, so polling goes on.
            if (task.Status == TaskStatus.Prepared || task.Status == TaskStatus.Started)
                return;
            // Stopped before the result is handled, so each finished task is handled only once.
            timer.Stop();
            view.EnableAbortButton = false;
            // Any other end shows a message: Aborted gets its own text, every other status the
            // task's error.
            if (task.Status == TaskStatus.Success)
            {
                view.Data = (DataTable)task.Result.FinalResult;
                view.EnableExportButton = true;
            }
            else
                view.ShowMessage(task.Status == TaskStatus.Aborted ? "Запрос прерван" : task.Error);
        }

        private void export()
        {
            var fileName = view.AskFilenameForExport();
            if (fileName == null)
                return;
            // Each row becomes one line of fields joined by ";": headers "Имя" and "Год" give the
            // line "Имя;Год".
            File.WriteAllLines(fileName, view.GetDataForExport().Select(row => string.Join(";", row)), Encoding.UTF8);
            view.ShowMessage("Отчет сохранен в " + fileName);
        }

        public override string Title
        {
            // Example: report 2 named "Запрос" gives "Результат 2: Запрос"; report is set only
            // once the document has loaded.
            get { return string.Format("Результат {0}: {1}", report.Number, report.Name); }
        }
    }
}
