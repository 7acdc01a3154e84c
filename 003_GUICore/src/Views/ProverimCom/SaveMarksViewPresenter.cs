/*
 * Runs the mark step of the import on a BackgroundWorker, then lets the user settle the marks that
 * conflict. Loading starts the worker with the matched pupils. doWork sends them to the
 * integration service one by one and gathers the ConflictingStudentMark entries it returns, which
 * runWorkerCompleted stores in conflicts and shows. The view's check events set the entries'
 * Import flags and Refresh recomputes the header box, while ImportSelected sends the flagged
 * entries and drops those the service accepted. Saving hands back the entries still listed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Contracts.DTO.ProverimCom;
using Contracts.Services;
using Contracts.Utils;

using GUI.Core.Documents;

namespace GUI.Core.Views.ProverimCom
{
    /// <summary>
    /// The mark step of the import: the server saves each pupil's marks of his matched lessons and
    /// hands back those that differ from a mark he already has; the user picks which of these
    /// replace the marks he has.
    /// </summary>
    public class SaveMarksViewPresenter : EditableDocument
    {
        private readonly ISaveMarksView view;
        private readonly BackgroundWorker worker;
        /// <summary>
        /// Starts empty, so Refresh, the check handlers and saving work before the worker is done;
        /// after a stop or an error it keeps what it held.
        /// </summary>
        private IList<ConflictingStudentMark> conflicts = new List<ConflictingStudentMark>();
        public IIntegrationService IntegrationService { private get; set; }

        public SaveMarksViewPresenter(ISaveMarksView view)
        {
            this.view = view;
            view.OnAbort += abort;
            view.ImportChanged += importChanged;
            view.CheckedChanged += Refresh;
            view.ImportSelected += importSelected;

            worker = new BackgroundWorker();
            worker.DoWork += doWork;
            worker.RunWorkerCompleted += runWorkerCompleted;
            worker.WorkerReportsProgress = true;
            worker.ProgressChanged += progressChanged;
            worker.WorkerSupportsCancellation = true;
        }

        private void importChanged(CheckState state)
        {
            foreach (var conflict in conflicts)
            {
                // Only Checked sets the flags; Unchecked and Indeterminate both clear every one.
                conflict.Import = state == CheckState.Checked;
            }
            Refresh();
        }

        /// <summary>
        /// The box over the list is checked when every mark is, empty when none is, and
        /// indeterminate between.
        /// </summary>
        private void Refresh()
        {
            var count = conflicts.Count(t => t.Import);
            // With 5 entries of which 2 are flagged the box is Indeterminate; with no entries
            // count is 0, and the zero test, tried first, makes it Unchecked.
            view.ImportAll = count == 0 ? CheckState.Unchecked : count == conflicts.Count ? CheckState.Checked : CheckState.Indeterminate;
            view.AllowImportSelected = count > 0;
            view.InvalidateGrid();
        }

        /// <summary>
        /// After the user agrees, each chosen mark replaces the pupil's mark; the ones taken leave
        /// the list.
        /// </summary>
        private void importSelected()
        {
            var selected = conflicts.Where(t => t.Import).ToList();
            // With nothing flagged no question is asked; any answer other than Yes leaves the list
            // as it is.
            if (selected.Count == 0 || view.ShowMessageBox(string.Format("Заменить выставленные оценки ({0}) оценками из файла?", selected.Count),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // Each flagged entry is sent on its own; one the service returns false for stays
            // listed and flagged. With 3 selected and 2 taken the log reads 2 of 3.
            var taken = selected.Where(t => IntegrationService.ImportMarksFromProverimCom(t)).ToList();
            view.AppendLog("Заменено оценок: {0} из {1}", taken.Count, selected.Count);
            // conflicts is replaced by a new list, not changed in place, so the view is handed it
            // again.
            conflicts = conflicts.Except(taken).ToList();
            view.Conflicts = conflicts;
            Refresh();
        }

        private void abort()
        {
            worker.CancelAsync();
        }

        #region overrides

        public override string Title
        {
            get { return string.Empty; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            KAssert.IsNotNull(obj);

            worker.RunWorkerAsync(obj);
        }

        private void progressChanged(object sender, ProgressChangedEventArgs e)
        {
            view.Progress = e.ProgressPercentage;
        }

        /// <summary>
        /// A stop is seen between two pupils: the marks of the pupils before stay saved.
        /// </summary>
        private void doWork(object sender, DoWorkEventArgs e)
        {
            var w = (BackgroundWorker)sender;
            var students = (IList<ConflictingStudent>)e.Argument;
            var output = new List<ConflictingStudentMark>();
            for (var i = 0; i < students.Count; i++)
            {
                if (w.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // An exception from the service ends the loop and reaches runWorkerCompleted as
                // e.Error.
                output.AddRange(IntegrationService.ImportMarksFromProverimCom(students[i]));
                // Integer percent of pupils done: with 3 pupils it reports 33, 66 and 100; an
                // empty list never enters the loop, so there is no division by zero.
                w.ReportProgress((i + 1) * 100 / students.Count);
            }
            // The pupil count travels as the pair's key for the closing log line.
            e.Result = new KeyValuePair<int, IList<ConflictingStudentMark>>(students.Count, output);
        }

        private void runWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Reading e.Result after an error or a cancel throws, so both cases return before it,
            // each after telling the view the process stopped.
            if (e.Error != null)
            {
                view.AppendLog("Произошла ошибка:{0}{1}", Environment.NewLine, e.Error);
                view.ProcessStopped();
                return;
            }
            view.ProcessStopped();
            if (e.Cancelled)
            {
                view.AppendLog("Процесс остановлен пользователем");
                return;
            }
            var result = (KeyValuePair<int, IList<ConflictingStudentMark>>)e.Result;
            conflicts = result.Value;
            view.AppendLog("Процесс завершен, оценки {0} учеников сохранены; оценок, расходящихся с выставленными: {1}", result.Key, conflicts.Count);
            view.Conflicts = conflicts;
            Refresh();
        }

        public override object ReallySaveDocument()
        {
            // The entries not yet replaced; still the empty list if the worker did not complete.
            return conflicts;
        }

        #endregion
    }
}
