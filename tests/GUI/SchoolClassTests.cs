/*
 * Drives the school class, subject, lesson, marks and study plan screens through their commands,
 * buttons and grids, the way a user would, and then checks the outcome both on screen and through
 * the application services. Each test opens its view with a command or through ViewService, acts
 * on the controls that StartTests finds in it, and answers any modal dialog with the handlers
 * passed to StartTests.WithDialogs. Views are closed in finally blocks through CloseActive, so a
 * failing assertion does not leave a document open for the next test. The tests share one service
 * context and its data, and several of them save changes that later reads depend on. Private
 * members are reached by reflection where the screen offers no public route.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Profile;
using Contracts.DTO.SchoolClass;
using Contracts.DTO.StudyPlan;
using Contracts.Services;
using GUI.Core.Commands;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views;
using GUI.Core.Views.AddSubject;
using GUI.Core.Controls;
using GUI.Core.Views.LessonsPad;
using GUI.Core.Views.Marks;
using GUI.Core.Views.SchoolClass;
using GUI.Core.Views.SchoolClass.EditClassComplectFilial;
using GUI.Core.Views.SchoolClass.Groups;
using GUI.Core.Views.SchoolClass.Lesson;
using GUI.Core.Views.SchoolClass.MoveStructure;
using GUI.Core.Views.StudyPlan.StudyPlanPad;
using GUI.Core.Views.StudyPlan.StudyPlanView;
using VelneLin;
using VelneLin.BODataGridView;
using Spring.WinForms;
using GUI.Core.Views.StudyPlan.CopyStudyPlan;
using Xunit;

namespace Tests.GUI
{
    /// <summary>
    /// The school class and study jobs as the program runs them from its menu, against the
    /// application server stand-in's data (ServerData.txt: school № 1 has 1 А, 5 Б and 9 А).
    /// </summary>
    [Collection("Spring context")]
    public class SchoolClassTests
    {
        /// <summary>
        /// Looked up by name in the started context on each access rather than cached in a field.
        /// </summary>
        private static IViewService ViewService
        {
            get { return (IViewService)StartTests.Start()["ViewService"]; }
        }

        private static ISchoolClassService SchoolClassService
        {
            get { return (ISchoolClassService)StartTests.Start()["SchoolClassService"]; }
        }

        /// <summary>
        /// Opens the card of the class with the given id and returns the active document view,
        /// which the command has just made current.
        /// </summary>
        private static Control ShowClass(long id)
        {
            // This command is fetched by name so that SchoolClassId can be set on it before Run;
            // the other commands here need no arguments.
            var show = StartTests.Service<ShowSchoolClassViewCommand>("ShowSchoolClassViewCommand");
            show.SchoolClassId = id;
            show.Run();
            return (Control)ViewService.ActiveDocumentView;
        }

        /// <summary>Picks the item shown with the text in whichever combo box of the view lists it.</summary>
        private static void Choose(Control view, string text)
        {
            // Matches on the displayed item texts, so the caller only needs to know what the user
            // sees, not which combo box holds it.
            var comboBox = StartTests.Find<ComboBox>(view, c => Texts(c).Contains(text));
            // The index cannot be -1 here, because the combo box was chosen for listing this text;
            // setting SelectedIndex raises the same selection events a user's pick would.
            comboBox.SelectedIndex = Texts(comboBox).IndexOf(text);
        }

        private static List<string> Texts(ComboBox comboBox)
        {
            // GetItemText applies the combo box's display formatting, so a bound object is
            // compared by its shown text rather than by its ToString.
            return comboBox.Items.Cast<object>().Select(comboBox.GetItemText).ToList();
        }

        /// <summary>The error the view's error provider shows beside the control.</summary>
        private static string Error(Control view, Control control)
        {
            // The error provider is a private field of EditableDocumentView, so it is read by
            // reflection from the first such view found inside the given control.
            var provider = (ErrorProvider)typeof(EditableDocumentView)
                .GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(StartTests.Find<EditableDocumentView>(view));
            return provider.GetError(control);
        }

        private static void Ok(Form form)
        {
            // A form with more than one matching button, or with none, would make this lookup
            // throw.
            StartTests.Find<Button>(form, b => b.Text == "OK").PerformClick();
        }

        /// <summary>Closes the active view; a view left unsaved is closed without saving.</summary>
        private static void CloseActive()
        {
            // The lambda returns 0 only because WithDialogs takes a function.
            StartTests.WithDialogs(() => { StartTests.Command<CloseActiveDocumentCommand>().Run(); return 0; },
                                   form => form.DialogResult = DialogResult.No);
        }

        [Fact]
        public void ClassPadShowsTheOusClassesComplectsUkpsProfileGroupsAndExterns()
        {
            // Shows the class pad; the tree is then taken from the main form, where the pad is
            // docked.
            StartTests.Command<ShowSchoolClassPadCommand>().Run();
            var tree = StartTests.Find<SchoolClassesTreeView>(StartTests.Find<SchoolClassListView>((Form)App.Instance.Form));

            // Assert.Subset requires every text in the second set to appear among the node texts,
            // so extra classes added by other tests do not break it; the number in brackets is the
            // count shown after each class.
            Assert.Subset(new HashSet<string>(tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text)), new HashSet<string> {"1 А (2)", "5 Б (1)", "9 А (1)"});
            // The remaining branches are checked by their first node only, in the fixed order
            // complects, UKP, profile groups, externs.
            Assert.Equal("Класс-комплект 1-5  (0)", tree.Nodes[1].Nodes[0].Text);
            Assert.Equal("УКП \"Посёлок Заречный\" (УКП) (0)", tree.Nodes[2].Nodes[0].Text);
            Assert.Equal("Физико-математическая группа (1)", tree.Nodes[3].Nodes[0].Text);
            Assert.Equal("Экстернат 9-й класс (1)", tree.Nodes[4].Nodes[0].Text);
        }

        [Fact]
        public void ClassCardSavesItsClassMasterAndLanguage()
        {
            // Class 1003 gets a class master and a language; the saved DTO is then read back
            // through the service, not from the screen.
            var card = ShowClass(1003);
            try
            {
                var properties = StartTests.Find<SchoolClassPropertiesView>(card);
                Choose(properties, "Волкова Т.П. (003)");
                Choose(properties, "русский");
                // Picking the items alone must mark the document dirty, before any save.
                Assert.True(((ISchoolClassView)card).Document.IsDirty);

                StartTests.Command<SaveActiveViewCommand>().Run();

                Assert.False(((ISchoolClassView)card).Document.IsDirty);
                var saved = SchoolClassService.GetDtoSchoolClassView(1003).Properties;
                // The teacher shown with the code 003 is expected to be saved as worker 7003.
                Assert.Equal(7003, saved.ClassMaster.WorkerId);
                Assert.Equal("русский", saved.Language.Text);
            }
            finally
            {
                CloseActive();
            }
        }

        [Fact]
        public void ClassCardOfTheDataFileSavesAChangedShift()
        {
            var card = ShowClass(1011);
            try
            {
                Choose(StartTests.Find<SchoolClassPropertiesView>(card), "вторая");
                // Saving this class raises a dialog, which is confirmed with OK so the save goes
                // through.
                StartTests.WithDialogs(() => { StartTests.Command<SaveActiveViewCommand>().Run(); return 0; }, form => form.DialogResult = DialogResult.OK);

                Assert.False(((ISchoolClassView)card).Document.IsDirty);
                // The shift shown as the second one must be saved as SmenaType.Second.
                Assert.Equal(SmenaType.Second, SchoolClassService.GetDtoSchoolClassView(1011).Properties.SmenaType);
            }
            finally
            {
                CloseActive();
            }
        }

        [Fact]
        public void NewClassWithoutParallelShowsTheMessageAndOnceFilledJoinsThePad()
        {
            string error = null;
            var command = StartTests.Command<ShowNewSchoolClassViewCommand>();
            // One handler plays the new class dialog: OK on the empty form first, to bring out the
            // required field error, then the form is filled and confirmed.
            StartTests.WithDialogs(() => { command.Run(); return 0; }, form =>
                {
                    Ok(form);
                    // The parallel combo box is located by one of its items, since it has no
                    // selected value yet.
                    error = Error(form, StartTests.Find<ComboBox>(form, c => Texts(c).Contains("подготовительный")));
                    Choose(form, "7");
                    Choose(form, "Г");
                    Choose(form, "русский");
                    Ok(form);
                });

            Assert.Equal("Поле должно быть заполнено", error);
            // The new class is looked up in the pad's data for the current study plan and date, by
            // its title made from parallel and letter.
            Assert.Contains(SchoolClassService.GetSchoolClassesForPad(StartTests.ContextService.StudyPlanId, StartTests.ContextService.Now),
                            c => c.SchoolClass.Title == "7 Г");
        }

        [Fact]
        public void AddedSubjectIsInTheDictionaryButNotInTheLessonsPadAndOneWithLessonsStays()
        {
            var viewService = ViewService;
            StartTests.Command<AddNewSubjectCommand>().Run();
            var view = (Control)viewService.ActiveDocumentView;
            try
            {
                var subjects = StartTests.Find<BODataGridView>(view);
                var adding = (IAddNewSubjectView)view;
                // The subject group is set before adding, so the new subject is stored under Info.
                adding.GroupSubject = GroupSubject.Info;
                adding.ShortText = "Прог";
                adding.SubjectName = "Программирование";
                StartTests.Find<Button>(view, b => b.Text == "Добавить").PerformClick();
                Assert.Contains("Программирование", Texts(subjects));

                // Switching the group to Math changes the grid, so the row of the math subject is
                // looked up only after the switch.
                adding.GroupSubject = GroupSubject.Math;
                subjects.Rows[Texts(subjects).IndexOf("Математика")].Selected = true;
                bool refused = false;
                // Deleting a subject that has lessons must bring up a dialog; the handler records
                // it and closes the form.
                StartTests.WithDialogs(() =>
                    {
                        StartTests.Find<Button>(view, b => b.Text == "Удалить").PerformClick();
                        return 0;
                    }, form => { refused = true; form.Close(); });
                Assert.True(refused);
                Assert.Contains("Математика", Texts(subjects));
            }
            finally
            {
                CloseActive();
            }

            var dictionary = (IDictionaryService)StartTests.Start()["DictionaryService"];
            // After the view is closed, the new subject must be in the Info list of the
            // dictionary.
            Assert.Contains(dictionary.GetSubjectList(GroupSubject.Info), s => s.Subject == "Программирование");
            StartTests.Command<ShowLessonsPadCommand>().Run();
            var pad = StartTests.Find<BaseGridView<DtoSubject, LessonsPadPresenter>>((Form)App.Instance.Form);
            // Reloaded so the pad reflects the subjects added earlier in the run.
            pad.Document.ReloadDocument();
            var used = Texts(StartTests.Find<BODataGridView>(pad));
            // The lessons pad lists only subjects that have lessons: the math subject has some,
            // while the newly added subject and the literature subject have none.
            Assert.Contains("Математика", used);
            Assert.DoesNotContain("Программирование", used);
            Assert.DoesNotContain("Литература", used);
        }

        /// <summary>A double-click on the grid's row, as BaseGridView passes it on.</summary>
        private static void DoubleClickRow(Control gridView, int row)
        {
            // GetMethod with NonPublic does not return private methods declared on a base class,
            // so the walk climbs to the closed BaseGridView<,> type that declares the handler.
            var type = gridView.GetType();
            while (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(BaseGridView<,>))
                type = type.BaseType;
            // Sender is null and the event arguments name column 0 of the given row, as for a
            // double-click on that row's first cell.
            type.GetMethod("DataGrid_OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(gridView, new object[] {null, new DataGridViewCellEventArgs(0, row)});
        }

        [Fact]
        public void LessonOfTheLessonsPadOpensWithItsHoursAndSavesItsTeacher()
        {
            StartTests.Command<ShowLessonsPadCommand>().Run();
            var pad = StartTests.Find<BaseGridView<DtoSubject, LessonsPadPresenter>>((Form)App.Instance.Form);
            pad.Document.ReloadDocument();
            // A double-click on the subject row opens the list of that subject's lessons as the
            // active document.
            DoubleClickRow(pad, Texts(StartTests.Find<BODataGridView>(pad)).IndexOf("Английский язык"));
            var lessons = (Control)ViewService.ActiveDocumentView;
            try
            {
                string hours = null;
                // A double-click on the first lesson opens the lesson dialog, which is read and
                // then completed in one handler.
                StartTests.WithDialogs(() => { DoubleClickRow(lessons, 0); return 0; }, form =>
                    {
                        // The hours combo box is the one whose selected item is a DtoSubjectHours;
                        // its text holds the subject group and the hours.
                        hours = StartTests.Find<ComboBox>(form, c => c.SelectedItem is DtoSubjectHours).Text;
                        Choose(form, "Петрова Ольга Николаевна");
                        Ok(form);
                    });

                Assert.Equal("Иностранный язык /3/0/0", hours);
                // Column 1 of the first row holds the teacher in short form.
                Assert.Equal("Петрова О.Н.", StartTests.Find<BODataGridView>(lessons)[1, 0].FormattedValue);
            }
            finally
            {
                CloseActive();
            }
        }

        [Fact]
        public void MarksOfALessonAreSavedAndShownOnReopening()
        {
            var card = ShowClass(1002);
            var lessons = StartTests.Find<LessonSchoolClassView>(card);
            var grid = StartTests.Find<BODataGridView>(lessons);
            int russian = Texts(grid).IndexOf("Русский язык");
            // Reopening goes through the class card's lesson grid, so each call opens a fresh
            // marks view for the same lesson.
            Func<DataGridView> openMarks = () =>
                {
                    DoubleClickRow(lessons, russian);
                    Assert.IsType<SchoolClassMarksView>(ViewService.ActiveDocumentView);
                    return StartTests.Find<DataGridView>((Control)ViewService.ActiveDocumentView);
                };
            try
            {
                var marks = openMarks();
                // The mark columns are found by their header names; the first pupil is expected to
                // have 5 in the first hour.
                Assert.Equal("5", marks.Rows[0].Cells["1 ч"].FormattedValue);
                // Typed into the cell as a user does.
                marks.CurrentCell = marks.Rows[0].Cells["2 ч"];
                Assert.True(marks.BeginEdit(true));
                marks.EditingControl.Text = "4";
                marks.EndEdit();
                StartTests.Command<SaveActiveViewCommand>().Run();
                // Closing after the save must not discard the typed mark, which is checked by
                // reopening.
                CloseActive();

                marks = openMarks();
                Assert.Equal("4", marks.Rows[0].Cells["2 ч"].FormattedValue);
                // The test expects the column named К/р to show 4 after the new mark in the second
                // hour.
                Assert.Equal("4", marks.Rows[0].Cells["К/р"].FormattedValue);
                // A removed mark type is a change to save.
                var remove = StartTests.Find<ToolStrip>((Control)ViewService.ActiveDocumentView).Items.Cast<ToolStripItem>().Single(i => i.ToolTipText == "Удалить вид оценки");
                StartTests.WithDialogs(() => { remove.PerformClick(); return 0; }, form =>
                    {
                        var types = StartTests.Find<BODataGridView>(form);
                        // All mark types in the dialog are checked before OK, and the removal must
                        // leave the view dirty.
                        types.SetCheckState(types.DataSource.Cast<DtoMarkType>().ToList(), ButtonState.Checked);
                        Ok(form);
                    });
                Assert.True(((IEditableDocumentView)ViewService.ActiveDocumentView).Document.IsDirty);
                // The view is closed without saving, so the removed mark types stay in the data.
                CloseActive();
            }
            finally
            {
                CloseActive();
            }
        }

        [Fact]
        public void StudyPlanPadAddsAPlanAndCopiesOneOfTheLastYear()
        {
            StartTests.Command<ShowStudyPlanPadCommand>().Run();
            var pad = StartTests.Find<StudyPlanPadView>((Form)App.Instance.Form);
            var grid = StartTests.Find<BODataGridView>(pad);
            // Adding a plan opens a dialog where only the parallel is chosen; the grid must then
            // list the plan under its default name.
            StartTests.WithDialogs(() => { pad.AddRecordToolStripItem.PerformClick(); return 0; }, form =>
                {
                    Choose(form, "3");
                    Ok(form);
                });
            Assert.Contains("УП 3 класса", Texts(grid));

            // The copy button is found by its tooltip among all items of the pad's tool strips.
            var copy = pad.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.ToolTipText == "Копировать учебный план");
            StartTests.WithDialogs(() => { copy.PerformClick(); return 0; }, form =>
                {
                    // The dialog opens on the second newest year; another test may have made a newer one.
                    var years = StartTests.Find<ICopyStudyPlanView>(form);
                    // The year to copy from is set explicitly to the current year's number minus
                    // one, e.g. 2 when the current year is 3.
                    years.StudyYear = ((IDictionaryService)StartTests.Start()["DictionaryService"]).GetAllStudyYears(false)
                        .Single(y => y.Number == StartTests.ContextService.StudyYear.Number - 1);
                    var plans = StartTests.Find<BODataGridView>(form, g => g.CheckBoxes);
                    // Only plans for parallel 11 are checked, so one plan is copied into the
                    // current year.
                    plans.SetCheckState(plans.DataSource.Cast<DtoStudyPlanForClassPad>().Where(p => p.ClassNumber == 11).ToList(), ButtonState.Checked);
                    Ok(form);
                });
            var plansOfTheYear = ((IStudyPlanService)StartTests.Start()["StudyPlanService"]).GetStudyPlansForClasses(StartTests.ContextService.StudyYear.Id);
            Assert.Contains(plansOfTheYear, p => p.Name == "Учебный план 11 классов");
        }

        [Fact]
        public void LessonsFilledInANewPlanForAClassOfTheDataFileGoToItsWholeClassGroup()
        {
            StartTests.Command<ShowStudyPlanPadCommand>().Run();
            var pad = StartTests.Find<StudyPlanPadView>((Form)App.Instance.Form);
            StartTests.WithDialogs(() => { pad.AddRecordToolStripItem.PerformClick(); return 0; }, form =>
                {
                    Choose(form, "11");
                    Ok(form);
                });
            var plan = ((IStudyPlanService)StartTests.Start()["StudyPlanService"]).GetStudyPlansForClasses(StartTests.ContextService.StudyYear.Id)
                .Last(p => p.ClassNumber == 11);
            ViewService.ShowDocument("StudyPlanView", plan.StudyPlanForClassId);
            var planView = (Control)ViewService.ActiveDocumentView;
            try
            {
                // The tool strip is chosen by holding this button, then the button is taken from
                // it; Single throws if the text is not unique.
                var fill = StartTests.Find<ToolStrip>(planView, t => t.Items.Cast<ToolStripItem>().Any(i => i.Text == "Заполнить занятия"))
                    .Items.Cast<ToolStripItem>().Single(i => i.Text == "Заполнить занятия");
                // Two handlers are passed: the first checks class 11 А in the class list and
                // confirms, the second closes whatever dialog follows.
                StartTests.WithDialogs(() => { fill.PerformClick(); return 0; }, form =>
                    {
                        var classes = StartTests.Find<BODataGridView>(form);
                        classes.SetCheckState(classes.DataSource.Cast<DtoSchoolClass>().Where(c => c.Title == "11 А").ToList(), ButtonState.Checked);
                        Ok(form);
                    }, form => form.Close());

                // The read-only grid is the plan's lesson list; its rows are read as
                // DtoLessonInStudyPlan objects.
                var lessons = StartTests.Find<BODataGridView>(planView, g => g.ReadOnly).DataSource.Cast<DtoLessonInStudyPlan>();
                // The filled lessons for the whole of 11 А must be exactly these four, in this
                // order.
                Assert.Equal(new[] { "Русский язык", "Алгебра", "Геометрия", "Физика" },
                             lessons.Where(l => l.GroupsText == "11А.весь класс").Select(l => l.Subject.Subject));
            }
            finally
            {
                CloseActive();
            }
        }

        [Fact]
        public void LessonAddedToAStudyPlanIsTheClasssLessonOnceSaved()
        {
            // Plan 503 is opened directly through the view service by its document name and id.
            ViewService.ShowDocument("StudyPlanView", 503L);
            var planView = (Control)ViewService.ActiveDocumentView;
            try
            {
                var add = StartTests.Find<ToolStrip>(planView, t => t.Items.Cast<ToolStripItem>().Any(i => i.Text == "Добавить занятие"))
                    .Items.Cast<ToolStripItem>().Single(i => i.Text == "Добавить занятие");
                StartTests.WithDialogs(() => { add.PerformClick(); return 0; }, form =>
                    {
                        // The hours item and the subject item are chosen separately: the first
                        // text names the subject group with its hours, the second the subject.
                        Choose(form, "Математика /5/0/0");
                        Choose(form, "Математика");
                        Choose(form, "Петрова Ольга Николаевна");
                        var groups = StartTests.Find<Selector<DtoStudentGroup>>(form);
                        // Every group offered is selected, so the lesson covers all groups.
                        groups.SelectedObjects = groups.AllObjects;
                        Ok(form);
                    });
                Assert.True(((IEditableDocumentView)planView).Document.IsDirty);
                StartTests.Command<SaveActiveViewCommand>().Run();
            }
            finally
            {
                CloseActive();
            }

            // After the save, class 1003 must have the math lesson with the chosen teacher in
            // short form.
            Assert.Contains(SchoolClassService.GetDtoSchoolClassView(1003).Lessons, l => l.LessonName == "Математика" && l.Fio.ShortFio == "Петрова О.Н.");
        }

        [Fact]
        public void FilledLessonsOpenInTheLessonEditorGetATeacherAndOpenTheirMarks()
        {
            ViewService.ShowDocument("StudyPlanView", 501L);
            var planView = (Control)ViewService.ActiveDocumentView;
            bool lessonEditor = false;
            try
            {
                var tools = StartTests.Find<ToolStrip>(planView, t => t.Items.Cast<ToolStripItem>().Any(i => i.Text == "Заполнить занятия"))
                    .Items.Cast<ToolStripItem>().ToList();
                // The handlers are given in the order the test expects dialogs: the first answers
                // No, the second checks class 1 Г and confirms.
                StartTests.WithDialogs(() => { tools.Single(i => i.Text == "Заполнить занятия").PerformClick(); return 0; },
                                       form => form.DialogResult = DialogResult.No, form =>
                    {
                        var classes = StartTests.Find<BODataGridView>(form);
                        classes.SetCheckState(classes.DataSource.Cast<DtoSchoolClass>().Where(c => c.Title == "1 Г").ToList(), ButtonState.Checked);
                        Ok(form);
                    });
                var lessons = StartTests.Find<BODataGridView>(planView, g => g.ReadOnly);
                var planLessons = lessons.DataSource.Cast<DtoLessonInStudyPlan>().ToList();
                // FindIndex returns -1 when no such lesson exists, which makes the indexing below
                // throw.
                int row = planLessons.FindIndex(l => l.GroupsText == "1Г.весь класс" && l.Subject.Subject == "Русский язык");
                // The filled lesson for the whole class is expected to be of type ExternBase.
                Assert.Equal(LessonType.ExternBase, planLessons[row].LessonType);
                lessons.CurrentCell = lessons[0, row];
                // Both the current cell and the row selection are set, so the row counts as chosen
                // for the edit button.
                lessons.Rows[row].Selected = true;
                StartTests.WithDialogs(() => { tools.Single(i => i.Text == "Изменить занятие").PerformClick(); return 0; }, form =>
                    {
                        // Records that the dialog holds the lesson editor; it is asserted only
                        // after the plan view is closed.
                        lessonEditor = StartTests.Find<EditLessonView>(form) != null;
                        Choose(form, "Сидоров Михаил Иванович");
                        Ok(form);
                    });
                StartTests.Command<SaveActiveViewCommand>().Run();
            }
            finally
            {
                CloseActive();
            }

            Assert.True(lessonEditor);
            // Class 1011 must show the teacher chosen in the plan, and its lesson row must open
            // the marks view.
            var card = ShowClass(1011);
            try
            {
                var classLessons = StartTests.Find<LessonSchoolClassView>(card);
                var grid = StartTests.Find<BODataGridView>(classLessons);
                int russian = Texts(grid).IndexOf("Русский язык");
                Assert.Equal("Сидоров М.И.", grid[1, russian].FormattedValue);
                DoubleClickRow(classLessons, russian);
                Assert.IsType<SchoolClassMarksView>(ViewService.ActiveDocumentView);
                // The marks view is closed here and the class card in the finally block.
                CloseActive();
            }
            finally
            {
                CloseActive();
            }
        }

        /// <summary>The class pad, shown, with its tree refreshed.</summary>
        private static SchoolClassListView ClassPad()
        {
            StartTests.Command<ShowSchoolClassPadCommand>().Run();
            var pad = StartTests.Find<SchoolClassListView>((Form)App.Instance.Form);
            // Reloaded so the tree shows what earlier tests and services have saved.
            pad.Document.ReloadDocument();
            return pad;
        }

        private static TreeNode Node(SchoolClassListView pad, int branch, string textStart)
        {
            // Matches by text start, because node texts end with a count that changes;
            // FirstOrDefault yields null when no node matches, which the tests use to check
            // absence.
            return StartTests.Find<SchoolClassesTreeView>(pad).Nodes[branch].Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text.StartsWith(textStart));
        }

        /// <summary>Selects the node and clicks the pad's button, playing the dialog that opens.</summary>
        private static void PadButton(SchoolClassListView pad, TreeNode node, string button, params Action<Form>[] dialog)
        {
            // The button acts on the selected node, so selection must come before the click.
            StartTests.Find<SchoolClassesTreeView>(pad).SelectedNode = node;
            var item = StartTests.Find<ToolStrip>(pad).Items.Cast<ToolStripItem>().Single(i => i.Text == button);
            StartTests.WithDialogs(() => { item.PerformClick(); return 0; }, dialog);
        }

        /// <summary>A double-click on the pad's node, playing the dialog that opens.</summary>
        private static void DoubleClickNode(SchoolClassListView pad, TreeNode node, params Action<Form>[] dialog)
        {
            // The pad's private double-click handler is invoked directly; Invoke's return value is
            // handed back to WithDialogs.
            var doubleClick = typeof(SchoolClassListView).GetMethod("nodeDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
            StartTests.WithDialogs(() => doubleClick.Invoke(pad, new object[] {node}), dialog);
        }

        [Fact]
        public void ClassMenuHoldsAddSubjectAloneAndThePadOpensTheClassCardAndTheExternLessons()
        {
            var pad = ClassPad();
            var classMenu = (ToolStripMenuItem)((Form)App.Instance.Form).MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Класс");
            // The class menu must hold only the add subject item.
            Assert.Equal(new[] {"Добавить предмет..."}, classMenu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

            DoubleClickNode(pad, Node(pad, 0, "1 А"));
            try
            {
                var card = (Control)ViewService.ActiveDocumentView;
                // The document title of the class card carries the class title and the class id,
                // joined by ^.
                Assert.Equal("1 А^1001", ((IDocumentView)card).Document.Title);
                // The language combo box is found by offering the Tatar item; the class card shows
                // Russian as its language.
                Assert.Equal("русский", StartTests.Find<ComboBox>(card, c => Texts(c).Contains("татарский")).Text);
                CloseActive();

                // Branch 4 holds the extern groups; their double-click opens the extern lessons
                // view.
                DoubleClickNode(pad, Node(pad, 4, "Экстернат 9"));
                Assert.Equal("Экстернат 9-й класс", ((IDocumentView)ViewService.ActiveDocumentView).Document.Title);
            }
            finally
            {
                CloseActive();
            }
        }

        [Fact]
        public void UkpKeepsItsShortNameAndPhone()
        {
            var pad = ClassPad();
            // The UKP edit dialog is played twice: the first time to set and confirm the fields,
            // the second to read them back and close without confirming.
            DoubleClickNode(pad, Node(pad, 2, "УКП \"Посёлок"), form =>
                {
                    var edit = (IEditUkpView)StartTests.Find<EditUkpView>(form);
                    edit.ShortName = "Заречный";
                    edit.Phone = "8-800-100-20-30";
                    Ok(form);
                });
            string shortName = null, phone = null;
            DoubleClickNode(pad, Node(pad, 2, "УКП \"Посёлок"), form =>
                {
                    var edit = (IEditUkpView)StartTests.Find<EditUkpView>(form);
                    shortName = edit.ShortName;
                    phone = edit.Phone;
                    form.Close();
                });

            Assert.Equal("Заречный", shortName);
            Assert.Equal("8-800-100-20-30", phone);
        }

        [Fact]
        public void NewComplectAndUkpHoldTheChosenClassesAndAClassGoesToOneUkpOnly()
        {
            var pad = ClassPad();
            var tree = StartTests.Find<SchoolClassesTreeView>(pad);
            // Adding on the complects branch node opens a dialog where classes 1 А and 5 Б are
            // selected; the new complect's count must be 2.
            PadButton(pad, tree.Nodes[1], "Добавить", form =>
                {
                    var classes = StartTests.Find<Selector<DtoSchoolClass>>(form);
                    classes.SelectedObjects = classes.AllObjects.Where(c => c.Title == "1 А" || c.Title == "5 Б").ToList();
                    Ok(form);
                });
            Assert.NotNull(Node(pad, 1, "Новый класс-комплект  (2)"));

            // The Ok helper is passed as the handler, so the new UKP is made with its default
            // name.
            PadButton(pad, tree.Nodes[2], "Добавить", Ok);
            var ukp = (UkpTreeNode)Node(pad, 2, "Новый УКП");
            var nineA = ((SchoolClassTreeNode)Node(pad, 0, "9 А")).SchoolClass;
            // TryAddClassToUkp is a private delegate field of the pad, read by reflection so a
            // class can be added without a drag.
            var tryAdd = (Action<DtoSchoolClassPad, DtoUkp>)typeof(SchoolClassListView)
                .GetField("TryAddClassToUkp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pad);
            // Class 9 А goes into the new UKP with no dialog.
            tryAdd(nineA, ukp.Ukp);
            bool refused = false;
            // Adding the same class to a second UKP must bring up a dialog; afterwards the new UKP
            // holds 1 class and the other still 0.
            StartTests.WithDialogs(() => { tryAdd(nineA, ((UkpTreeNode)Node(pad, 2, "УКП \"Посёлок")).Ukp); return 0; },
                                   form => { refused = true; form.Close(); });

            Assert.True(refused);
            Assert.NotNull(Node(pad, 2, "Новый УКП (УКП) (1)"));
            Assert.NotNull(Node(pad, 2, "УКП \"Посёлок Заречный\" (УКП) (0)"));
        }

        [Fact]
        public void ProfileGroupTakesThePupilsOfItsParallel()
        {
            var pad = ClassPad();
            // Branch 3 holds the profile groups; the new group is made for parallel 9 with all of
            // that parallel's pupils selected.
            PadButton(pad, StartTests.Find<SchoolClassesTreeView>(pad).Nodes[3], "Добавить", form =>
                {
                    Choose(form, "9");
                    Choose(form, "гуманитарный");
                    var pupils = StartTests.Find<Selector<DtoStudentInProfile>>(form);
                    pupils.SelectedObjects = pupils.AllObjects;
                    Ok(form);
                });

            Assert.NotNull(Node(pad, 3, "Новая профильная группа (1)"));
        }

        [Fact]
        public void ClassWithPupilsIsNotDeletedAndAnEmptyOneIs()
        {
            var pad = ClassPad();
            bool refused = false;
            // Deleting a class with pupils must bring up a dialog, and the node must remain.
            PadButton(pad, Node(pad, 0, "1 А"), "Удалить", form => { refused = true; form.Close(); });
            Assert.True(refused);
            Assert.NotNull(Node(pad, 0, "1 А"));

            // An empty class is saved straight through the service, so it has no pupils, and the
            // pad is reloaded to show it.
            var empty = new DtoNewSchoolClass {ClassType = ClassType._4, Letter = "Д", Schedule = StudyingSchedule.Year11, Properties = new DtoSchoolClassProperties()};
            SchoolClassService.SaveNewSchoolClass(empty);
            pad.Document.ReloadDocument();
            // No handler is passed, so deleting the empty class is expected to open no dialog.
            PadButton(pad, Node(pad, 0, "4 Д"), "Удалить");
            Assert.Null(Node(pad, 0, "4 Д"));
        }

        [Fact]
        public void ClassStructureMovesToTheNextYearButNotWithARepeatedLetter()
        {
            var studyPlans = (IStudyPlanService)StartTests.Start()["StudyPlanService"];
            int next = StartTests.ContextService.StudyYear.Number + 1;
            // The next study year is made only when absent, since another run or test may already
            // have created it.
            if (studyPlans.GetStudyYear(next) == null)
                ((IDictionaryService)StartTests.Start()["DictionaryService"]).CreateNewStudyYear(next);
            StartTests.Command<ShowMoveSchoolClassStructureCommand>().Run();
            var view = (MoveSchoolClassStructureView)ViewService.ActiveDocumentView;
            try
            {
                // Item 6 of the list box selects a parallel whose structure has only the letter Б.
                StartTests.Find<ListBox>(view).SelectedIndex = 6;
                Assert.Equal(new[] {"Б"}, view.DataList.Select(c => c.Letter));
                view.AddRecordToolStripItem.PerformClick();
                var grid = StartTests.Find<BODataGridView>(view);
                // Typed into the new row's letter cell as a user does.
                Action<string> type = letter =>
                    {
                        // Column 1 of row 1 is the letter cell of the row just added.
                        grid.CurrentCell = grid[1, 1];
                        Assert.True(grid.BeginEdit(true));
                        grid.EditingControl.Text = letter;
                        grid.EndEdit();
                    };
                type("Б");
                StartTests.Command<SaveActiveViewCommand>().Run();
                // Saving with a letter already in the parallel must fail: the view stays dirty and
                // the cell carries an error text.
                Assert.True(view.Document.IsDirty);
                Assert.NotEqual("", grid[1, 1].ErrorText);

                type("В");
                StartTests.Command<SaveActiveViewCommand>().Run();
                Assert.False(view.Document.IsDirty);
            }
            finally
            {
                CloseActive();
            }

            // The saved structure for the next year must list both letters for the same parallel,
            // separated by a space.
            Assert.Equal("Б В", SchoolClassService.GetClassStructure(studyPlans.GetStudyYear(next).Id)[6].Letters);
        }

        [Fact]
        public void ExternLessonsOfAParallelAreListed()
        {
            var command = StartTests.Service<ShowExternLessonsViewCommand>("ShowExternLessonsViewCommand");
            // Setting ClassType before Run selects parallel 9, whose extern lessons hold only
            // math.
            command.ClassType = ClassType._9;
            command.Run();
            var view = (Control)ViewService.ActiveDocumentView;
            try
            {
                Assert.Equal("Экстернат 9-й класс", ((IDocumentView)view).Document.Title);
                Assert.Equal(new[] {"Математика"}, Texts(StartTests.Find<BODataGridView>(view)));
            }
            finally
            {
                CloseActive();
            }
        }

        [Fact]
        public void ChoosingTheMasterOfAnotherClassAsksAndCancelKeepsTheFormerMaster()
        {
            // Worker 7001 is first made class master of class 1002, so choosing the same teacher
            // for class 1001 must ask before taking them over.
            var other = SchoolClassService.GetDtoSchoolClassView(1002);
            other.Properties.ClassMasterType = ClassMasterType.Exist;
            other.Properties.ClassMaster = ((IWorkerService)StartTests.Start()["WorkerService"]).GetWorkers().Single(w => w.WorkerId == 7001);
            SchoolClassService.SaveSchoolClass(other);
            var card = ShowClass(1001);
            try
            {
                var properties = StartTests.Find<SchoolClassPropertiesView>(card);
                var master = StartTests.Find<ComboBox>(properties, c => Texts(c).Contains("Петрова О.Н. (001)"));
                string former = master.Text, asked = null;
                StartTests.WithDialogs(() => { Choose(properties, "Петрова О.Н. (001)"); return 0; }, form =>
                    {
                        asked = form.Text;
                        // Cancel must leave the master combo box at its former text.
                        form.DialogResult = DialogResult.Cancel;
                    });

                Assert.Equal("Установить классным руководителем?", asked);
                Assert.Equal(former, master.Text);
            }
            finally
            {
                CloseActive();
            }
        }

        [Fact]
        public void GroupsOfTheClassCardKeepAGroupWithLessonsAndRefuseARepeatedName()
        {
            var card = ShowClass(1001);
            try
            {
                var groupsView = StartTests.Find<GroupsView>(card);
                // The groups grid is told apart from the check-box grid in the same view by its
                // CheckBoxes flag.
                var groups = StartTests.Find<BODataGridView>(groupsView, g => !g.CheckBoxes);
                var buttons = StartTests.Find<ToolStrip>(groupsView).Items.Cast<ToolStripItem>().ToList();
                int second = Texts(groups).IndexOf("1А.2 группа");
                groups.CurrentCell = groups[0, second];
                groups.Rows[second].Selected = true;
                bool warned = false;
                // Deleting a group that has lessons must raise a dialog, and the group must remain
                // in the grid.
                StartTests.WithDialogs(() => { buttons.Single(b => b.Text == "Удалить").PerformClick(); return 0; },
                                       form => { warned = true; form.Close(); });
                Assert.True(warned);
                Assert.Contains("1А.2 группа", Texts(groups));

                string error = null;
                StartTests.WithDialogs(() => { buttons.Single(b => b.Text == "Создать").PerformClick(); return 0; }, form =>
                    {
                        var edit = StartTests.Find<EditGroupView>(form);
                        Choose(edit, "1 А");
                        ((IEditGroupView)edit).GroupName = "1 группа";
                        // OK with a name the class already has must be refused and leave an error
                        // beside the name text box.
                        Ok(form);
                        error = Error(form, StartTests.Find<TextBox>(edit));
                        ((IEditGroupView)edit).GroupName = "3 группа";
                        // After renaming, the second OK creates the group, which the grid shows
                        // with the class prefix.
                        Ok(form);
                    });
                Assert.Equal("Группа с таким названием уже есть", error);
                Assert.Contains("1А.3 группа", Texts(groups));
                // No group is chosen after the new one shows: no complement is made.
                StartTests.WithDialogs(() => { buttons.Single(b => b.Text == "Создать дополнение").PerformClick(); return 0; }, form =>
                    {
                        var edit = StartTests.Find<EditGroupView>(form);
                        Choose(edit, "1 А");
                        ((IEditGroupView)edit).GroupName = "4 группа";
                        Ok(form);
                    });
                Assert.DoesNotContain("1А.4 группа", Texts(groups));
            }
            finally
            {
                CloseActive();
            }
        }

        private static List<string> Texts(BODataGridView grid)
        {
            // Concatenating with an empty string turns a null cell value into an empty string, so
            // rows with an empty first cell still give a text.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].FormattedValue + "").ToList();
        }
    }
}
