/*
 * Saving starts with Save, which checks the part size and asks for a file name. It then resets the
 * state of the previous run, starts the server task and starts a 300 ms timer whose ticks call
 * Follow. Follow first polls the task and maps its progress onto 0–50 percent. Once the task
 * succeeds and yields the backup's name, Follow reads one 64 KB chunk per tick and Write spreads
 * the chunks over one file or numbered parts. Finish is the single end of a run: it stops the
 * timer, closes the open part, logs and re-enables Save. Abort stops the server task only while
 * the backup is still being prepared.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Documents;

namespace GUI.Core.Views.Service
{
    /// <summary>
    /// Saves a backup of the server's database: the server prepares it as a task
    /// (PrepareDbBackup), whose result names the backup; it is then read in chunks
    /// (ReadFromBackup) into the chosen file, or into numbered parts of the chosen size.
    /// </summary>
    public class MakeDbBackupViewPresenter : Document
    {
        /// <summary>
        /// 65536 bytes per ReadFromBackup call.
        /// </summary>
        private const int ChunkSize = 64 * 1024;
        private readonly IMakeDbBackupView view;
        /// <summary>
        /// A WinForms timer ticks on the UI thread, so Follow can update the view directly.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 300 };
        private long taskId;
        /// <summary>
        /// Null while the server is still preparing the backup; set once the task succeeds.
        /// </summary>
        private string backupGuid;
        private string fileName;
        /// <summary>
        /// Bytes per part, or long.MaxValue when not splitting, which keeps everything in one file.
        /// </summary>
        private long partSize;
        private readonly List<string> files = new List<string>();
        /// <summary>
        /// The part currently being written; null between runs and before the first chunk.
        /// </summary>
        private Stream output;
        private long total;

        public IExtractService ExtractService { private get; set; }
        public IClientTaskService ClientTaskService { private get; set; }
        public IContextService ContextService { private get; set; }

        public MakeDbBackupViewPresenter(IMakeDbBackupView view)
        {
            this.view = view;
            view.Save += Save;
            view.Abort += Abort;
            timer.Tick += (sender, e) => Follow();
        }

        public override string Title
        {
            get { return "Бэкап БД"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            view.ButtonText = "Закрыть";
            view.EnableSave = true;
        }

        private void Save()
        {
            // Splitting needs a positive size; a missing or non-numeric size, zero or a negative
            // value stops here with a warning.
            if (view.Split && (view.PartSize == null || view.PartSize <= 0))
            {
                view.ShowMessageBox("Укажите размер части", "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            // The suggested name is built from the server code and the current date formatted as
            // yyyy_MM_dd.
            fileName = view.AskFilename(string.Format("КИАСУО_{0}_{1:yyyy_MM_dd}.bak", ContextService.AppServerCode, ContextService.Now));
            if (fileName == null)
                return;
            // Megabytes to bytes: 1.5 gives 1572864.
            partSize = view.Split ? (long) (view.PartSize.Value * 1024 * 1024) : long.MaxValue;
            // Resets what the previous run left; Save cannot be pressed during a run because
            // EnableSave is false.
            files.Clear();
            total = 0;
            backupGuid = null;
            view.EnableSave = false;
            view.ButtonText = "Прервать";
            view.Percent = 0;
            view.AppendLog("Сервер готовит резервную копию...");
            taskId = ExtractService.PrepareDbBackup();
            timer.Start();
        }

        /// <summary>
        /// While the server prepares the backup, shows its progress (the first half); then reads
        /// one chunk a tick until the server gives an empty one.
        /// </summary>
        private void Follow()
        {
            if (backupGuid == null)
            {
                DtoTask task = ClientTaskService.GetTask(taskId);
                // The task's percent is scaled by 50, so 0.4 shows 20 and a finished task shows at
                // most 50.
                view.Percent = (int) (task.Result.Percent * 50);
                // Still running: wait for the next tick.
                if (task.Status == TaskStatus.Started)
                    return;
                // The task's result messages are logged once it ends, whatever its status.
                foreach (var result in task.Result.Results)
                    view.AppendLog(result.ToString());
                if (task.Status != TaskStatus.Success)
                {
                    Finish(task.Status == TaskStatus.Aborted ? "Бэкап прерван" : "Ошибка: " + task.Error);
                    return;
                }
                // FinalResult names the backup for ReadFromBackup; reading begins on this same
                // tick.
                backupGuid = (string) task.Result.FinalResult;
                view.Percent = 50;
            }
            // At most one chunk per tick, and the progress bar stays at 50 while reading; an empty
            // chunk means the whole backup has been read.
            byte[] chunk = ExtractService.ReadFromBackup(backupGuid, ChunkSize);
            if (chunk.Length == 0)
            {
                // total is the number of bytes written over all parts, and files lists them in the
                // order they were created.
                Finish(string.Format("Бэкап сохранён ({0} байт): {1}", total, string.Join(", ", files.ToArray())));
                view.Percent = 100;
                return;
            }
            Write(chunk);
        }

        /// <summary>
        /// Writes the chunk, opening the next part whenever the current one is full.
        /// </summary>
        private void Write(byte[] chunk)
        {
            // Example: with partSize 102400 and 90000 bytes already in the part, a 65536-byte
            // chunk first writes 12400 bytes to fill it, then opens the next part for the
            // remaining 53136.
            int offset = 0;
            while (offset < chunk.Length)
            {
                // A part is full when its length reaches partSize; the first chunk of a run opens
                // the first part.
                if (output == null || output.Length >= partSize)
                {
                    if (output != null) output.Dispose();
                    // Without splitting the chosen name is used as is; otherwise parts get
                    // three-digit suffixes: name.001, name.002 and so on.
                    string name = partSize == long.MaxValue ? fileName : string.Format("{0}.{1:000}", fileName, files.Count + 1);
                    output = File.Create(name);
                    files.Add(name);
                    view.AppendLog("Запись в файл " + name);
                }
                // Never more than the chunk's remaining bytes, so the value fits in an int.
                int count = (int) System.Math.Min(chunk.Length - offset, partSize - output.Length);
                output.Write(chunk, offset, count);
                offset += count;
                total += count;
            }
        }

        private void Finish(string message)
        {
            // The timer stops first so that no further Follow runs after the end.
            timer.Stop();
            if (output != null)
            {
                output.Dispose();
                output = null;
            }
            view.AppendLog(message);
            view.ButtonText = "Закрыть";
            view.EnableSave = true;
        }

        /// <summary>
        /// Stops the backup while the server prepares it; what was written stays.
        /// </summary>
        private void Abort()
        {
            // With the timer stopped no run is active, so there is nothing to stop; the view still
            // closes the window afterwards.
            if (!timer.Enabled)
                return;
            // Once the name is known the server task has already finished, so only the local
            // reading is stopped.
            if (backupGuid == null)
            {
                try
                {
                    // The task may finish between two ticks; the exception this then raises is
                    // ignored.
                    ClientTaskService.Stop(taskId);
                }
                catch (TaskAlreadyFinishedException)
                {
                }
            }
            // The parts already written stay on disk.
            Finish("Бэкап прерван");
        }
    }
}
