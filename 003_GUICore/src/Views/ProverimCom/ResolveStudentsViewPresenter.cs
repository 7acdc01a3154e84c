using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Contracts.DTO.ProverimCom;
using Contracts.Services;
using Contracts.Utils;

using GUI.Core.Documents;

namespace GUI.Core.Views.ProverimCom
{
    /// <summary>
    /// The pupil step of the import: the server matches each pupil of the file to a pupil of the
    /// OU; one it could not match is matched or ignored by hand. A pupil of the OU is the match of
    /// one pupil of the file at most.
    /// </summary>
    public class ResolveStudentsViewPresenter : EditableDocument
    {
        private readonly IResolveStudentsView view;
        private readonly BackgroundWorker worker;
        private IList<ConflictingStudent> conflictingStudents;
        public IIntegrationService IntegrationService { private get; set; }

        public ResolveStudentsViewPresenter(IResolveStudentsView view)
        {
            this.view = view;
            view.OnAbort += abort;
            view.AssignSolution += assignSolution;
            view.IgnoreStudent += ignoreStudent;

            worker = new BackgroundWorker();
            worker.DoWork += doWork;
            worker.RunWorkerCompleted += runWorkerCompleted;
            worker.WorkerReportsProgress = true;
            worker.ProgressChanged += progressChanged;
            worker.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// The pupil's earlier match goes back to every pupil's variants, the new one leaves them
        /// all; a pick clears ignore.
        /// </summary>
        private void assignSolution(ConflictingStudent student, StudentVariant solution)
        {
            if (student.Solution != null)
            {
                foreach (var s in conflictingStudents)
                {
                    s.Variants.Add(student.Solution);
                }
            }
            student.Solution = solution;
            student.Ignore = false;
            foreach (var s in conflictingStudents)
            {
                s.Variants.Remove(solution);
            }
            Refresh();
        }

        /// <summary>
        /// Toggles ignore; an ignored pupil gives his match back to every pupil's variants.
        /// </summary>
        private void ignoreStudent(ConflictingStudent student)
        {
            student.Ignore = !student.Ignore;
            if (student.Ignore && student.Solution != null)
            {
                foreach (var s in conflictingStudents)
                {
                    s.Variants.Add(student.Solution);
                }
                student.Solution = null;
            }
            Refresh();
        }

        private void Refresh()
        {
            // Next is allowed only when every pupil is matched or ignored.
            view.AllowNext = conflictingStudents.All(t => t.Solution != null || t.Ignore);
            view.InvalidateGrid();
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

            conflictingStudents = (IList<ConflictingStudent>)obj;
            worker.RunWorkerAsync(conflictingStudents);
        }

        private void progressChanged(object sender, ProgressChangedEventArgs e)
        {
            view.Progress = e.ProgressPercentage;
        }

        /// <summary>
        /// Each pupil is checked with the OU's pupils already matched to earlier ones left out; a
        /// stop is seen between two pupils.
        /// </summary>
        private void doWork(object sender, DoWorkEventArgs e)
        {
            var w = (BackgroundWorker)sender;
            var students = (IList<ConflictingStudent>)e.Argument;
            var output = new List<ConflictingStudent>();
            foreach (var student in students)
            {
                if (w.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                var matched = output.Where(t => t.Solution != null).Select(t => t.Solution.Id).ToList();
                output.Add(IntegrationService.CheckImportProverimComStudent(student, matched));
                w.ReportProgress(output.Count * 100 / students.Count);
            }
            e.Result = output;
        }

        /// <summary>
        /// Reading e.Result after an error or a cancel throws, so both cases return before it.
        /// </summary>
        private void runWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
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
            conflictingStudents = (IList<ConflictingStudent>)e.Result;
            // A pupil of the OU matched by the server is no one else's variant.
            foreach (var solution in conflictingStudents.Where(t => t.Solution != null).Select(t => t.Solution).ToList())
            {
                foreach (var s in conflictingStudents)
                {
                    s.Variants.Remove(solution);
                }
            }
            view.AppendLog("Процесс завершен, обнаружено {0} учеников с конфликтами",
                conflictingStudents.Count(t => t.Solution == null && !t.Ignore));
            // Pupils without a match come first, then by class, then by name.
            view.Conflicts = conflictingStudents.OrderBy(t => t.Solution != null).ThenBy(t => t.ClassText).ThenBy(t => t.StudentOnlyText).ToList();
            Refresh();
        }

        /// <summary>
        /// The pupils to import: the ignored ones are left out.
        /// </summary>
        public override object ReallySaveDocument()
        {
            return conflictingStudents.Where(t => !t.Ignore).ToList();
        }

        #endregion
    }
}
