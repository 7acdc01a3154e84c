using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Reports2009;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;

namespace GUI.Core.Views.Reports
{
    /// <summary>
    /// Follows the server's validation task whose id the document is loaded with: its progress
    /// and log lines while it runs (polled each second; the button stops it), then the errors
    /// that its result, the validated reports' container, holds (the button closes the view).
    /// </summary>
    public class ReportValidationViewPresenter : Document
    {
        private readonly IReportValidationView view;
        private readonly Timer timer = new Timer { Interval = 1000 };
        private long taskId;
        private bool running;

        public IClientTaskService ClientTaskService { private get; set; }
        public IViewService ViewService { private get; set; }

        public ReportValidationViewPresenter(IReportValidationView view)
        {
            this.view = view;
            timer.Tick += (sender, e) => ReloadDocument();
            view.Abort += OnAbort;
            view.ViewDisposed += timer.Dispose;
        }

        public override string Title
        {
            get { return "Проверка отчетов № " + taskId; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            taskId = (long)obj;
            var task = ClientTaskService.GetTask(taskId);
            running = task.Status == TaskStatus.Prepared || task.Status == TaskStatus.Started;
            timer.Enabled = running;
            view.ButtonText = running ? "Прервать" : "Закрыть";
            if (task.Result != null)
            {
                view.Percent = task.Result.Percent;
                view.Log = task.Result.Results.Select(r => r.ToString()).ToArray();
                var container = task.Result.FinalResult as ValidableReportsContainer;
                if (!running && container != null)
                {
                    view.Errors = container.Errors;
                    view.AppendLog(string.Format("Проверка завершена, ошибок: {0}", container.Errors.Count));
                }
            }
            if (task.Error != null)
                view.AppendLog(task.Error);
        }

        private void OnAbort()
        {
            if (running)
                ClientTaskService.Stop(taskId);
            else
                ViewService.CloseActiveDocument();
        }
    }
}
