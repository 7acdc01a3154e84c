using System.IO;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Documents;

namespace GUI.Core.Views.Migration
{
    /// <summary>
    /// Extracts the database of the application server whose id it is given: the server runs the
    /// extract as a task (ExtractAppServerAsync), followed here until it ends; its result is saved
    /// into the file the user chose.
    /// </summary>
    public class ExtractProgressViewPresenter : Document
    {
        private readonly IExtractProgressView view;
        private readonly Timer timer = new Timer { Interval = 300 };
        private long appServerId;
        private long taskId;
        private string fileName;

        public IExtractService ExtractService { private get; set; }
        public IClientTaskService ClientTaskService { private get; set; }

        public ExtractProgressViewPresenter(IExtractProgressView view)
        {
            this.view = view;
            view.OnShow += Start;
            view.Abort += Abort;
            timer.Tick += (sender, e) => Follow();
        }

        public override string Title
        {
            get { return "Выгрузка базы"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            appServerId = (long) obj;
            view.ButtonText = "Закрыть";
        }

        private void Start()
        {
            fileName = view.AskFilename();
            if (fileName == null)
            {
                view.AppendLog("Выгрузка отменена");
                return;
            }
            view.Filename = fileName;
            view.ButtonText = "Прервать";
            taskId = ExtractService.ExtractAppServerAsync(appServerId);
            timer.Start();
        }

        /// <summary>
        /// Shows the task's progress; once it ends, saves its result or tells why there is none.
        /// </summary>
        private void Follow()
        {
            DtoTask task = ClientTaskService.GetTask(taskId);
            view.Percent = task.Result.Percent * 100;
            view.Log = task.Result.Results.Select(r => r.ToString()).ToArray();
            if (task.Status == TaskStatus.Started)
                return;
            timer.Stop();
            view.ButtonText = "Закрыть";
            if (task.Status == TaskStatus.Success)
            {
                File.WriteAllBytes(fileName, (byte[]) task.Result.FinalResult);
                view.AppendLog("Выгрузка сохранена в файл " + fileName);
            }
            else
            {
                view.AppendLog(task.Status == TaskStatus.Aborted ? "Выгрузка прервана" : "Ошибка: " + task.Error);
            }
        }

        private void Abort()
        {
            if (!timer.Enabled)
                return;
            timer.Stop();
            try
            {
                ClientTaskService.Stop(taskId);
            }
            catch (TaskAlreadyFinishedException)
            {
            }
        }
    }
}
