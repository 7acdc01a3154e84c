/*
 * Drives the ProverimCom export screen, import wizard, mark-saving step and statistics screen
 * through their WinForms controls, with services taken from the context that Start returns.
 * ExportToFile is shared by two tests: it opens the export screen by command, fills the save
 * dialog through WithDialogs, starts the export and polls until the file holds a lesson line.
 * Screens whose workers post results back need TestThreadContext installed first, so that Until
 * can run those callbacks on the test's thread. LoadStep builds on this: it feeds file lines to a
 * single wizard step and waits for that step's stop event. Tests that open a document close it in
 * finally.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.ProverimCom;
using Contracts.Services;
using GUI.Core.Commands;
using GUI.Core.Services;
using GUI.Core.Views.Marks;
using GUI.Core.Views.ProverimCom;
using Xunit;
using static Tests.GUI.StartTests;

namespace Tests.GUI
{
    /// <summary>
    /// The ProverimCom exchange as the program opens it from its menu, against the server stand-in.
    /// </summary>
    [Collection("Spring context")]
    public class ProverimComTests
    {
        /// <summary>
        /// The export screen from the menu writes the file chosen in its dialog; the screen stays
        /// open.
        /// </summary>
        private static ExportProverimComView ExportToFile(string path)
        {
            // The command makes the export screen the active document, so the view service is how
            // the test reaches it.
            var viewService = (IViewService)Start()["ViewService"];
            Command<ExportProverimComCommand>().Run();
            var view = (ExportProverimComView)viewService.ActiveDocumentView;
            // The menu command opens the screen in file mode, so a file must be chosen before
            // anything can start.
            Assert.True(view.ExportToFile);
            var start = Find<Button>(view, b => b.Text == "Начать экспорт");
            // The start button stays disabled until a path is set, and is enabled once one is
            // chosen.
            Assert.False(start.Enabled);
            // The first delegate clicks the button that opens the save dialog, and the second
            // delegate fills in that dialog.
            WithDialogs(() =>
                {
                    Find<Button>(view, b => b.Text == "Выбрать файл ...").PerformClick();
                    return 0;
                },
                form =>
                {
                    // The file-name box is picked as the combo with an editable drop-down.
                    Find<ComboBox>(form, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                    var save = Find<Button>(form, b => b.Text == "Save");
                    // BeginInvoke queues the click on the dialog's own message loop, so the dialog
                    // is closed from inside that loop after it has been shown, not before.
                    form.BeginInvoke((Action)save.PerformClick);
                });
            // The path typed in the dialog reaches the view.
            Assert.Equal(path, view.Path);
            Assert.True(start.Enabled);
            start.PerformClick();

            // The export writes the file on a worker thread.
            Until(() => File.Exists(path) && File.ReadAllText(path).Contains("lesson\t"));
            // The screen is returned still open, and callers close it with
            // CloseActiveDocumentCommand.
            return view;
        }

        /// <summary>
        /// Queues the callbacks of the screens' workers for the test's thread, where Until runs
        /// them: Mono's WinForms context posts them to the thread that made the first control,
        /// which may have been another test's.
        /// </summary>
        private sealed class TestThreadContext : SynchronizationContext, IDisposable
        {
            /// <summary>
            /// The queue is static and shared by every instance: worker threads enqueue through
            /// Post, and Run dequeues on whichever thread calls it, which is the test's thread
            /// inside Until.
            /// </summary>
            private static readonly ConcurrentQueue<Action> Posted = new ConcurrentQueue<Action>();
            private SynchronizationContext previous;

            public static TestThreadContext Install()
            {
                // The context that was current is kept so that Dispose can put it back.
                var context = new TestThreadContext {previous = Current};
                // Turning off AutoInstall stops WinForms from replacing this context with its own
                // when a control is created on this thread; Dispose turns it back on.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SetSynchronizationContext(context);
                return context;
            }

            /// <summary>
            /// Only Post is overridden, so Send keeps the base behaviour of calling the delegate at
            /// once on the caller's thread.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                Posted.Enqueue(() => d(state));
            }

            /// <summary>
            /// Runs the callbacks in the order they were posted; one posted during the loop runs in
            /// the same call, because the loop dequeues until the queue is empty.
            /// </summary>
            public static void Run()
            {
                Action posted;
                while (Posted.TryDequeue(out posted)) posted();
            }

            /// <summary>
            /// Undoes Install in reverse order; the using blocks make this run even when an
            /// assertion fails.
            /// </summary>
            public void Dispose()
            {
                SetSynchronizationContext(previous);
                WindowsFormsSynchronizationContext.AutoInstall = true;
            }
        }

        /// <summary>Lets the screens' workers end: waits, up to 20 seconds, until the condition holds.</summary>
        private static void Until(Func<bool> condition)
        {
            // After 20 seconds the loop ends without failing, and the assertion that follows
            // reports the timeout.
            var until = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < until)
            {
                // DoEvents runs queued messages such as BeginInvoke'd clicks and control updates,
                // and Run then executes worker callbacks; without both, a condition that waits on
                // the workers could never become true on this thread.
                Application.DoEvents();
                TestThreadContext.Run();
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>Raises a view's event as its grid's menu or box does.</summary>
        private static void Raise(object view, string name, params object[] args)
        {
            ((Delegate)view.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).DynamicInvoke(args);
        }

        [Fact]
        public void ExportWritesTheOusPupilsAndTheirLessonsToTheChosenFile()
        {
            // A random name in the temp folder keeps runs from reading or deleting each other's
            // files.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pcom");
            try
            {
                ExportToFile(path);
                var lines = File.ReadAllLines(path);
                // The student line carries the Id, surname, first name and patronymic as
                // tab-separated fields, followed by more fields.
                Assert.Contains(lines, l => l.StartsWith("student\t5001\tИванов\tИван\tПетрович\t"));
                Assert.Contains(lines, l => l.StartsWith("lesson\t"));
                // This pupil must not appear in the exported file.
                Assert.DoesNotContain(lines, l => l.Contains("Васильев"));
            }
            finally
            {
                // The file is deleted and the export screen left open by ExportToFile is closed,
                // even when an assertion fails.
                File.Delete(path);
                Command<CloseActiveDocumentCommand>().Run();
            }
        }

        /// <summary>
        /// The exported file comes back from ProverimCom with a pupil's marks under a name changed
        /// there: the wizard matches the others itself, that one by hand, then the lessons, and
        /// the marks show in the lesson's marks screen.
        /// </summary>
        [Fact]
        public void AnExportedFileImportsBackWithItsMarksAndAPupilMatchedByHand()
        {
            // The context is installed before Start, so the wizard's workers post their results to
            // the queue that Until drains.
            using (TestThreadContext.Install())
            {
                var viewService = (IViewService)Start()["ViewService"];
                var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pcom");
                try
                {
                    ExportToFile(path);
                    Command<CloseActiveDocumentCommand>().Run();
                    // This imitates a file coming back from ProverimCom. After each line of lesson
                    // 706 a mark line of 4 for the second quarter is inserted, and every
                    // tab-bounded Попова becomes Попова-Ким, so that pupil no longer matches by
                    // name.
                    File.WriteAllLines(path, File.ReadAllLines(path)
                        .SelectMany(l => l.StartsWith("lesson\t706\t") ? new[] {l, "mark\tSecondQuarter\t4"} : new[] {l})
                        .Select(l => l.Replace("\tПопова\t", "\tПопова-Ким\t")));

                    WithDialogs(() =>
                        {
                            // The import command shows the open dialog before its screen becomes
                            // the active document.
                            Command<ImportProverimComCommand>().Run();
                            return 0;
                        },
                        form =>
                        {
                            Find<ComboBox>(form, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                            var open = Find<Button>(form, b => b.Text == "Open");
                            form.BeginInvoke((Action)open.PerformClick);
                        });
                    var view = (ImportProverimComView)viewService.ActiveDocumentView;
                    var next = Find<Button>(view, b => b.Text == "Далее >");
                    var students = Find<ResolveStudentsView>(view);
                    var grid = Find<DataGridView>(students);
                    // The grid gets its source only when the student-matching worker has finished.
                    Until(() => grid.DataSource != null);
                    var conflicts = (IList<ConflictingStudent>)grid.DataSource;
                    // Single asserts that exactly one pupil is left unmatched, the renamed one.
                    var renamed = conflicts.Single(c => c.Solution == null);
                    Assert.Equal("Ученик не найден в ОУ", renamed.Conflict);
                    Assert.Contains(conflicts, c => c.Solution != null && c.Solution.Id == 5001);
                    // Next stays disabled while that pupil has no match.
                    Assert.False(next.Enabled);

                    // Choosing the variant with the old surname matches the pupil by hand, as the
                    // grid's menu does.
                    Raise(students, "AssignSolution", renamed, renamed.Variants.Single(v => v.Fio.Family == "Попова"));
                    Assert.True(next.Enabled);
                    next.PerformClick();
                    // Next goes disabled while the lessons step loads, and is enabled again when
                    // its worker ends.
                    Until(() => next.Enabled);
                    Assert.NotNull(Find<ResolveLessonsView>(view));
                    // With the lessons matched, this moves on to the step that saves the marks.
                    next.PerformClick();
                    var log = Find<TextBox>(view, t => t.Multiline);
                    // The step writes this line to its log when saving is over.
                    Until(() => log.Text.Contains("Процесс завершен, оценки"));
                    Assert.NotNull(Find<SaveMarksView>(view));
                    Command<CloseActiveDocumentCommand>().Run();

                    // Opens the marks screen for lesson 706 of class 9 А (id 1003) directly, with
                    // the same MarkInfo the screen would get.
                    viewService.ShowDocument(new SchoolClassMarksView(), new MarkInfo
                        {
                            LessonId = 706, LessonType = LessonType.Lesson, SchoolClassId = 1003, LessonName = "Русский язык", SchoolClassName = "9 А"
                        });
                    var marks = Find<DataGridView>((Control)viewService.ActiveDocumentView);
                    // Popova's row is found by any formatted cell that starts with her surname, so
                    // it does not matter which column holds the name.
                    var popova = marks.Rows.Cast<DataGridViewRow>().Single(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.FormattedValue).StartsWith("Попова")));
                    // The second-quarter column is keyed "2 ч", and the imported 4 must show
                    // there.
                    Assert.Equal("4", popova.Cells["2 ч"].FormattedValue);
                }
                finally
                {
                    // The file goes even if the wizard fails part way, and whatever document is
                    // still active is closed.
                    File.Delete(path);
                    Command<CloseActiveDocumentCommand>().Run();
                }
            }
        }

        /// <summary>
        /// A step of the wizard as the wizard gets it from the configuration, loaded with the
        /// pupils of file lines; once its worker has stopped, the list its grid shows.
        /// </summary>
        private static IList<T> LoadStep<T>(ImportProverimComSubView step, string lines, Action<bool> allowNext,
            Action<IList<ConflictingStudent>> prepare = null)
        {
            // OnProcessStopped sets this flag for Until to poll. Both handlers are attached before
            // LoadDocument, so a worker that stops quickly is not missed.
            bool stopped = false;
            step.OnProcessStopped += () => stopped = true;
            step.OnAllowNextChanged += allowNext;
            // Read parses the tab-separated lines into pupils with their lessons and marks; each
            // lesson type becomes a LessonTypeEx captioned "урок".
            var students = ImportProverimComViewPresenter.Read(new StringReader(lines), t => new LessonTypeEx(t, "урок"));
            // prepare lets a caller set the solutions that earlier wizard steps would have made
            // before this step loads.
            if (prepare != null) prepare(students);
            step.Document.LoadDocument(students);
            Until(() => stopped);
            // The grid is picked by the type of its source, so a step holding other grids still
            // gives the right list.
            return (IList<T>)Find<DataGridView>(step, g => g.DataSource is IList<T>).DataSource;
        }

        [Fact]
        public void APupilMatchedByHandIsNoOtherPupilsVariantAndAnIgnoredPupilGivesHisMatchBack()
        {
            using (TestThreadContext.Install())
            {
                var step = (ResolveStudentsView)Start()["ResolveStudentsView"];
                // allow starts as true, so the later Assert.False proves that the step reported
                // it.
                bool allow = true;
                // Pupil 5001 exists and is matched automatically; pupil 1 is unknown.
                var students = LoadStep<ConflictingStudent>(step, "student\t5001\tИванов\tИван\tПетрович\t_1\tА\nstudent\t1\tПетров\tПётр\tИванович\t_1\tА\n",
                    a => allow = a);
                var ivanov = students.Single(s => s.Student.Id == 5001);
                var unknown = students.Single(s => s.Student.Id == 1);
                Assert.Equal(5001, ivanov.Solution.Id);
                Assert.Null(unknown.Solution);
                // A pupil already taken by Ivanov is not offered as a variant to anyone else.
                Assert.DoesNotContain(unknown.Variants, v => v.Id == 5001);
                Assert.False(allow);

                // Matching the unknown pupil with 5002 enables next and removes 5002 from Ivanov's
                // variants.
                Raise(step, "AssignSolution", unknown, unknown.Variants.Single(v => v.Id == 5002));
                Assert.True(allow);
                Assert.DoesNotContain(ivanov.Variants, v => v.Id == 5002);

                // Ignoring Ivanov clears his solution, and an ignored pupil does not hold back
                // next.
                Raise(step, "IgnoreStudent", ivanov);
                Assert.Null(ivanov.Solution);
                Assert.True(allow);
                // The freed 5001 can now be taken by the unknown pupil, and his old choice, 5002,
                // goes back to Ivanov's variants.
                Raise(step, "AssignSolution", unknown, unknown.Variants.Single(v => v.Id == 5001));
                Assert.Contains(ivanov.Variants, v => v.Id == 5002);
                Assert.DoesNotContain(unknown.Variants, v => v.Id == 5001);
                // SaveDocument passes on only the pupils that are not ignored: here the unknown
                // pupil, now matched to 5001.
                Assert.Equal(new[] {unknown}, (IList<ConflictingStudent>)step.Document.SaveDocument());
            }
        }

        [Fact]
        public void ALessonMatchedByHandIsAppliedToTheSameLessonOfOtherPupilsLeftUnmatched()
        {
            using (TestThreadContext.Install())
            {
                var step = (ResolveLessonsView)Start()["ResolveLessonsView"];
                bool allow = true;
                // Lesson 999 (Чтение) is unknown, and both pupils have it.
                const string reading = "lesson\t999\tЧтение\tLesson\tвесь класс\n";
                var students = LoadStep<ConflictingStudent>(step, "student\t5001\tИванов\tИван\tПетрович\t_1\tА\nlesson\t701\tРусский язык\tLesson\tвесь класс\n" + reading
                    + "student\t5002\tСмирнова\tАнна\tСергеевна\t_1\tА\n" + reading,
                    a => allow = a, list =>
                    {
                        // Every pupil is matched to himself, so this step starts with only the
                        // lessons to resolve.
                        foreach (var s in list) s.Solution = new StudentVariant {Id = s.Student.Id, Fio = s.Student.Fio};
                    });
                var ivanov = students.Single(s => s.Student.Id == 5001);
                var smirnova = students.Single(s => s.Student.Id == 5002);
                // Ivanov's lessons are Русский язык at index 0 and Чтение at index 1; Smirnova has
                // only Чтение, at index 0.
                Assert.Equal(701, ivanov.Lessons[0].Solution.Id);
                Assert.Equal("Занятие не найдено", smirnova.Lessons[0].Conflict);
                Assert.False(allow);

                var lesson = smirnova.Lessons[0];
                // Matching Smirnova's Чтение by hand to Математика still leaves Ivanov's Чтение
                // unmatched, so next stays disabled.
                Raise(step, "AssignSolution", new LessonSolution {Student = smirnova, Lesson = lesson, Solution = lesson.Variants.Single(v => v.Subject == "Математика")});
                Assert.False(allow);
                // Applying to all copies that solution to Ivanov's unmatched Чтение and flags it
                // ApplyToAll; with every lesson then matched, next is enabled.
                Raise(step, "ApplyToAllSelected", smirnova, lesson);
                Assert.Equal(lesson.Solution, ivanov.Lessons[1].Solution);
                Assert.True(ivanov.Lessons[1].ApplyToAll);
                Assert.True(allow);

                // Ignoring a lesson clears its solution but keeps next enabled.
                Raise(step, "IgnoreLesson", ivanov, ivanov.Lessons[1]);
                Assert.Null(ivanov.Lessons[1].Solution);
                Assert.True(allow);
            }
        }

        [Fact]
        public void AMarkThatDiffersFromThePupilsMarkReplacesItOnlyWhenChosenAndAgreed()
        {
            using (TestThreadContext.Install())
            {
                var markService = (IMarkService)Start()["MarkService"];
                // The mark is read again from the service on each call, so the effect of each save
                // can be seen; 5004 is Popova and 707 is her mathematics lesson.
                Func<MarkValue> fourthQuarter = () => markService.GetMarksForSchoolClass(1003, 707).Marks.Single(s => s.StudentId == 5004)
                    .Marks[(long)StandardMarkType.FourthQuarter].Value;
                var first = (SaveMarksView)Start()["SaveMarksView"];
                // The first load, with 5, gives no conflicts, and the 5 is saved.
                Assert.Empty(Load(first, "5"));
                Assert.Equal(MarkValue.Five, fourthQuarter());

                var second = (SaveMarksView)Start()["SaveMarksView"];
                // A second step loading 3 over the saved 5 gives one conflict, which keeps 5 as
                // its old value.
                var conflicts = Load(second, "3");
                var conflict = Assert.Single(conflicts);
                Assert.Equal(MarkValue.Five, conflict.OldValue);
                var importAll = Find<CheckBox>(second);
                var importSelected = Find<Button>(second, b => b.Text == "Импортировать выбранные");
                Assert.Equal(CheckState.Unchecked, importAll.CheckState);
                Assert.False(importSelected.Enabled);

                // Checking the header box sets Import on the conflicts and enables the import
                // button.
                Raise(second, "ImportChanged", CheckState.Checked);
                Assert.True(conflict.Import);
                Assert.Equal(CheckState.Checked, importAll.CheckState);
                Assert.True(importSelected.Enabled);
                // Clicks import and presses the button with the given text in the confirmation
                // that follows; the int is only WithDialogs' return value.
                Func<string, int> answer = text => WithDialogs(() =>
                    {
                        importSelected.PerformClick();
                        return 0;
                    }, form => form.BeginInvoke((Action)Find<Button>(form, b => b.Text == text).PerformClick));
                // "No" keeps the saved 5; "Yes" writes the 3 and drops the conflict from the grid.
                answer("No");
                Assert.Equal(MarkValue.Five, fourthQuarter());
                answer("Yes");
                Assert.Equal(MarkValue.Three, fourthQuarter());
                Assert.Empty((IList<ConflictingStudentMark>)Find<DataGridView>(second).DataSource);
                Assert.False(importSelected.Enabled);
            }
        }

        /// <summary>The mark step loaded with a mark of 9 А's Popova in her mathematics lesson (707).</summary>
        private static IList<ConflictingStudentMark> Load(SaveMarksView view, string mark)
        {
            return LoadStep<ConflictingStudentMark>(view, "student\t5004\tПопова\tМария\tАндреевна\t_9\tА\n"
                + "lesson\t707\tМатематика\tLesson\tвесь класс\nmark\tFourthQuarter\t" + mark + "\n", a => { }, list =>
                {
                    // The pupil is matched to 5004 in 9 А and the lesson to itself, as the earlier
                    // steps would have done.
                    list[0].Solution = new StudentVariant {Id = 5004, Fio = list[0].Student.Fio, ClassType = ClassType._9, SchoolClassLetter = "А"};
                    list[0].Lessons[0].Solution = list[0].Lessons[0].Lesson;
                });
        }

        [Fact]
        public void StatisticsListsTheLessonsMarksOfEveryTypeAndFiltersByTheChosenOne()
        {
            var viewService = (IViewService)Start()["ViewService"];
            Command<ShowProverimComStatCommand>().Run();
            var view = (ProverimComStatView)viewService.ActiveDocumentView;
            try
            {
                var grid = Find<DataGridView>(view);
                // Reads the bound items in the grid's current row order, so the effect of a filter
                // can be seen.
                Func<ProverimComStat[]> rows = () => grid.Rows.Cast<DataGridViewRow>().Select(r => (ProverimComStat)r.DataBoundItem).ToArray();
                var combo = Find<ComboBox>(view);
                // With no type chosen, marks of every type are listed.
                Assert.Null(combo.SelectedItem);
                var first = combo.Items.Cast<StandardMarkTypeEx>().Single(t => t.Key == StandardMarkType.FirstQuarter);
                var all = rows();
                Assert.Contains(all, r => r.Subject == "Русский язык" && r.MarkType == first.Text && r.Count >= 1);

                // Choosing a type filters the grid, which rows reads again.
                combo.SelectedItem = first;
                var filtered = rows();
                Assert.NotEmpty(filtered);
                Assert.All(filtered, r => Assert.Equal(first.Text, r.MarkType));
                // The unfiltered list held other types too, so the filter really removed rows.
                Assert.Contains(all, r => r.MarkType != first.Text);
            }
            finally
            {
                Command<CloseActiveDocumentCommand>().Run();
            }
        }
    }
}
