/*
 * A presenter that runs the student export on a BackgroundWorker, so the UI thread stays free. The
 * view's Export event disables the start button and starts the worker with the context's current
 * date. The worker gets the export bytes from the integration service, then either writes them to
 * the chosen file or posts them as a multipart form. Each progress report carries a log line,
 * which is forwarded to the view, and completion logs any error and re-enables the start button.
 * The service properties are set from outside and must be assigned before an export runs.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;

namespace GUI.Core.Views.ProverimCom
{
    public class ExportProverimComViewPresenter : Document
    {
        private readonly IExportProverimComView view;
        private readonly BackgroundWorker worker;

        public ExportProverimComViewPresenter(IExportProverimComView view)
        {
            this.view = view;
            // The worker is the only path from the view's start button into the export.
            view.Export += export;

            worker = new BackgroundWorker();
            worker.DoWork += doWork;
            worker.RunWorkerCompleted += runWorkerCompleted;
            worker.WorkerReportsProgress = true;
            worker.ProgressChanged += progressChanged;
            worker.WorkerSupportsCancellation = true; //cancellation not used
        }

        private void export()
        {
            // Disabling the start button first stops a second RunWorkerAsync while the worker is
            // busy, which BackgroundWorker would reject with an exception. The date is read here
            // on the calling thread and passed in as the worker argument.
            view.AllowExport(false);
            worker.RunWorkerAsync(ContextService.Now);
        }

        public override string Title
        {
            get { return "Экпорт для Proverim.com"; }
        }

        /// <summary>
        /// These services have public setters and private getters. Export and the send branch use
        /// IntegrationService, ContextService and OuService, so those must be assigned before an
        /// export starts.
        /// </summary>
        public IIntegrationService IntegrationService { private get; set; }

        public IContextService ContextService { private get; set; }

        public IOuService OuService { private get; set; }

        public IMuoService MuoService { private get; set; }

        protected override void ReallyLoadDocument(object obj)
        {
            // Opening the document selects file mode, which leaves the start button disabled until
            // a path is chosen.
            view.ExportToFile = true;
        }

        private void progressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Every ReportProgress call in Export passes a string, which this cast relies on. The
            // percentage only switches the view's bar style between marquee and blocks.
            view.Progress = e.ProgressPercentage;
            view.AppendLog((String)e.UserState);
        }

        private void doWork(object sender, DoWorkEventArgs e)
        {
            Export((DateTime) e.Argument, worker);
        }

        private void runWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown inside Export arrives here as e.Error rather than on the worker
            // thread. The start button is re-enabled in every case.
            if (e.Error != null)
            {
                view.AppendLog("Произошла ошибка:{0}{1}", Environment.NewLine, e.Error);
            }
            else if (e.Cancelled)
            {
                view.AppendLog("Процесс остановлен пользователем");
            }
            view.AllowExport(true);
        }

        private void Export(DateTime onDate, BackgroundWorker w)
        {
            // Reports of 1 and 50 put the bar into marquee. The final 100, or 0 on failure,
            // returns it to blocks.
            w.ReportProgress(1, "Начата подготовка данных учеников для экспорта в Proverim.com");
            var data = IntegrationService.ExportForProverim(onDate);
            w.ReportProgress(50, "Подготовка данных учеников для экспорта в Proverim.com завершена");

            if (view.ExportToFile)
            {
                string file = view.Path;
                // FileMode.Create replaces any existing file at the chosen path.
                using (var f = new FileStream(file, FileMode.Create))
                {
                    f.Write(data, 0, data.Length);
                }
                w.ReportProgress(100, String.Format("Экспорт данных учеников для Proverim.com в файл '{0}' завершен{1}", file, Environment.NewLine));
            }
            else
            {
                var sendTime = DateTime.Now;
                var thisOu = OuService.GetPassport(ContextService.OuId);
                var filename = String.Format("StudentsExportFromIXMENEXForProverimCom.{0}", "pcom");
                const string FormParam = "content";

                // Missing address data sends empty region and city values. The md5 field is the
                // hash of the data, written as two lowercase hex digits per byte, so a byte of 10
                // becomes "0a", and the pieces are concatenated with Join.
                var postParameters = new System.Collections.Generic.Dictionary<string, object>
                                         {
                                             { "rnd", new Random().Next(1, 1000000) },
                                             { "time", sendTime.ToString("hh:mm:ss") },
                                             { "date", sendTime.ToString("dd:MM:yyyy") },
                                             { "pass", view.Pass },
                                             { "id_of_school", thisOu.GeneralData.IxmenexCode },
                                             { "schoolName", thisOu.GeneralData.ShortName },
                                             { "region", thisOu.GeneralData.Address != null ? thisOu.GeneralData.Address.Region : String.Empty},
                                             { "city", thisOu.GeneralData.Address != null ? thisOu.GeneralData.Address.Settlement : String.Empty },
                                             { "area", OuService.GetParentAppServerNameForOu(ContextService.OuId) },
                                             { FormParam, new FormUpload.FileParameter(data, filename) },
                                             { "md5", MD5.Create().ComputeHash(data).Select(t => t.ToString("x2")).Join() },
                                             { "password", "<SERVICE_PASSWORD>" },
                                         };

                string userAgent = "IXMENEX";
                // The target URL comes from application settings.
                var webResponse = FormUpload.MultipartFormDataPost(Properties.Settings.Default.ProverimComExportUrl, userAgent, postParameters);
                if (webResponse.StatusCode == HttpStatusCode.OK)
                    w.ReportProgress(100, String.Format("Экспорт данных учеников на сайт Proverim.com завершен{0}", Environment.NewLine));
                else
                {
                    // On a status other than OK, the response body is read and logged as a second
                    // line after the error header, both at progress 0.
                    var reader = new StreamReader(webResponse.GetResponseStream());
                    var text = reader.ReadToEnd();
                    webResponse.Close();
                    w.ReportProgress(0, "Во время экспорта данных учеников на сайт Proverim.com произошла ошибка:");
                    w.ReportProgress(0, text);
                }
            }
        }
    }
}
