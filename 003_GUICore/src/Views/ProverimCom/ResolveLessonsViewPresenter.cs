/*
 * Runs a check of imported students' lessons on a background worker and lets the user resolve each
 * lesson's conflict in the view. Loading starts the worker, which sends students to the
 * integration service in batches of 500 and reports progress. On completion, the service's result
 * replaces the loaded list and is shown sorted. The view's events then assign, ignore or propagate
 * solutions on that shared list. After each change, Refresh enables the next step once no lesson
 * is left unsolved and not ignored.
 */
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
    public class ResolveLessonsViewPresenter : EditableDocument
    {
        private readonly IResolveLessonsView view;
        private readonly BackgroundWorker worker;
        /// <summary>
        /// Holds the list passed to ReallyLoadDocument until the worker completes, then the list
        /// the service returned; edits and ReallySaveDocument work on whichever is current.
        /// </summary>
        private IList<ConflictingStudent> conflictingStudents;
        public IIntegrationService IntegrationService { private get; set; }

        public ResolveLessonsViewPresenter(IResolveLessonsView view)
        {
            this.view = view;
            view.StudentSelected += studentSelected;
            view.OnAbort += abort;
            view.AssignSolution += assignSolution;
            view.IgnoreLesson += ignoreLesson;
            view.ApplyToAllSelected += applyToAllSelected;

            // The worker supports progress and cancellation; FillConflictingLessons reports the
            // first and checks the second.
            worker = new BackgroundWorker();
            worker.DoWork += doWork;
            worker.RunWorkerCompleted += runWorkerCompleted;
            worker.WorkerReportsProgress = true;
            worker.ProgressChanged += progressChanged;
            worker.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Before overwriting, a previous solution goes back into the variants of every lesson of
        /// that student so it can be chosen again. The new solution is then removed from all of
        /// them, so one variant never backs two lessons of the same student.
        /// </summary>
        private void assignSolution(LessonSolution solution)
        {
            if (solution.Lesson.Solution != null)
            {
                foreach (var lesson in solution.Student.Lessons)
                {
                    lesson.Variants.Add(solution.Lesson.Solution);
                }
            }
            
            solution.Lesson.ApplyToAll = false;
            solution.Lesson.Solution = solution.Solution;
            solution.Lesson.Variants.Remove(solution.Solution);
            solution.Lesson.Ignore = false;
            foreach (var lesson in solution.Student.Lessons)
            {
                lesson.Variants.Remove(solution.Solution);
            }
            Refresh();
        }

        private void ignoreLesson(ConflictingStudent student, ConflictingLesson lesson)
        {
            // Turning ignore off does not bring back the solution that was cleared when it was
            // turned on.
            lesson.Ignore = !lesson.Ignore;

            if (lesson.Ignore && lesson.Solution != null)
            {
                foreach (var l in student.Lessons)
                {
                    l.Variants.Add(lesson.Solution);
                }
                lesson.Solution = null;
            }
            
            Refresh();
        }

        /// <summary>
        /// Copies the chosen lesson's solution only to matching lessons of other students that are
        /// still unsolved and not ignored; without a solution nothing happens and Refresh is
        /// skipped.
        /// </summary>
        private void applyToAllSelected(ConflictingStudent student, ConflictingLesson lesson)
        {
            if (lesson.Solution != null)
            {
                lesson.ApplyToAll = true;

                foreach (var s in conflictingStudents)
                {
                    ConflictingLesson l = s.Lessons.FirstOrDefault(t => t == lesson);
                    if (null != l && l.Solution == null && !l.Ignore)
                    {
                        l.ApplyToAll = true;
                        l.Solution = lesson.Solution;
                    }
                }
                Refresh();
            }
        }

        private void Refresh()
        {
            // AllowNext is true only when every lesson of every student has a solution or is
            // ignored; an empty list also gives true.
            view.AllowNext = !conflictingStudents.Any(t => t.Lessons.Any(s => null == s.Solution && !s.Ignore));
            view.InvalidateGrids();
        }

        private void studentSelected(ConflictingStudent student)
        {
            view.Lessons = student.Lessons;
        }

        private void abort()
        {
            // Cancellation is only requested here; FillConflictingLessons sees it at the start of
            // the next batch.
            worker.CancelAsync();
        }

        #region overrides

        public override string Title
        {
            get
            {
                return string.Empty;
            }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            KAssert.IsNotNull(obj);

            // The same list is kept and handed to the worker as its argument.
            conflictingStudents = obj as IList<ConflictingStudent>;
            worker.RunWorkerAsync(conflictingStudents);
        }

        private void progressChanged(object sender, ProgressChangedEventArgs e)
        {
            view.Progress = e.ProgressPercentage;
        }

        private void doWork(object sender, DoWorkEventArgs e)
        {
            var w = sender as BackgroundWorker;
            e.Result = FillConflictingLessons((IList<ConflictingStudent>)e.Argument, w, e);
        }

        private void runWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error and cancellation are checked before e.Result is read, because BackgroundWorker
            // throws on Result in those cases.
            if (e.Error != null)
            {
                view.AppendLog("Произошла ошибка:{0}{1}", Environment.NewLine, e.Error);
                view.ProcessStopped();
                return;
            }
            if (e.Cancelled)
            {
                view.AppendLog("Процесс остановлен пользователем");
                view.ProcessStopped();
                return;
            }
            var opr = (KeyValuePair<IList<string>, IList<ConflictingStudent>>) e.Result;
            view.AppendLog("{0}", opr.Key.Join(Environment.NewLine));
            conflictingStudents = opr.Value;
            // A cancelled run returns null here, but that case has already returned above.
            if (conflictingStudents != null)
            {
                view.ProcessStopped();
                view.AppendLog("Процесс завершен, обнаружено {0} учеников с конфликтами в занятиях",
                    conflictingStudents.Count(t => t.Lessons.Any(s => null == s.Solution && !s.Ignore)));
                // Students with the most lesson conflicts come first, then they are ordered by
                // class and by name.
                view.Students = conflictingStudents.OrderByDescending(t => t.LessonConflicts).ThenBy(t => t.ClassText).ThenBy(t => t.StudentOnlyText).ToList();
                Refresh();
            }
        }

        private KeyValuePair<IList<string>, IList<ConflictingStudent>> FillConflictingLessons(IList<ConflictingStudent> students, 
            BackgroundWorker w, DoWorkEventArgs e)
        {
            var count = 0;

            var warnings = new List<string>();

            var output = new List<ConflictingStudent>();

            if (students.Count > 0)
            {
                // Batches are 500 wide and the loop runs Count/500 + 1 times: 1200 students give i
                // = 0, 1, 2 and batches of 500, 500 and 200.
                for (var i = 0; i <= students.Count/500; i++)
                {
                    if (w.CancellationPending)
                    {
                        e.Cancel = true;
                        return new KeyValuePair<IList<string>, IList<ConflictingStudent>>(
                            new List<string> {"Процесс остановлен пользователем"}, null);
                    }

                    var batch = students.Skip(i*500).Take(500).ToList();
                    var ret = IntegrationService.CheckImportProverimComLesson(batch);
                    output.AddRange(ret);
                    count = count + ret.Count;
                    // Progress follows how many students the service returned, out of all input:
                    // 500 returned of 1200 reports 500*100/1200 = 41.
                    w.ReportProgress(count*100/students.Count);
                }
            }
            // The warnings list is never filled here, so only service output is returned with it.
            return new KeyValuePair<IList<string>, IList<ConflictingStudent>>(warnings, output);
        }

        public override object ReallySaveDocument()
        {
            return conflictingStudents;
        }

        #endregion


    }
}
