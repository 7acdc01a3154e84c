/*
 * Drives the GUI's workers' screens in one school through their commands, views and services, then
 * checks what the worker service holds afterwards. The tests share one Spring context and one main
 * form. The constructor switches the context to the school's OU, and Dispose closes every document
 * still open and switches back. Modal dialogs are answered from a timer through Answering.
 * Protected event methods are called by reflection through Raise, and validation marks are read
 * through Errors. Tests that add workers delete them again through the worker service, so the data
 * file's counts hold for the next test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StazhCalculate;
using Contracts.DTO.WorkerCard;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Commands;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views;
using GUI.Core.Views.FindStudentOrWorker;
using GUI.Core.Views.NewWorkers;
using GUI.Core.Views.StazhCalculate;
using GUI.Core.Views.Worker.Enlightenment;
using GUI.Core.Views.Worker.GeneralData;
using GUI.Core.Views.Worker.Lesson;
using GUI.Core.Views.Worker.MilitaryRegistration;
using GUI.Core.Views.Worker.Qualification;
using GUI.Core.Views.Worker.WorkerCard;
using GUI.Core.Views.WorkersPad;
using Spring.WinForms;
using Xunit;
using static Tests.GUI.StartTests;

namespace Tests.GUI
{
    /// <summary>
    /// The workers' screens from their commands, in the data file's school (OU 101): the staff pad
    /// and its lists, the worker card, new workers, find, export, the length-of-service
    /// calculation and the workers' context menu.
    /// </summary>
    [Collection("Spring context")]
    public class WorkersTests : IDisposable
    {
        /// <summary>
        /// Ids from the data file: the OU every test works in and two of its workers.
        /// </summary>
        private const long School = 101;
        private const long Sidorov = 7002;
        private const long Lebedeva = 7005;
        /// <summary>
        /// The OU that was active before the test, kept so that Dispose can give it back to the
        /// shared context.
        /// </summary>
        private readonly long startOu;

        public WorkersTests()
        {
            // Read before ChangeOu, or Dispose would restore the school instead of the OU the test
            // found.
            startOu = StartTests.ContextService.OuId;
            StartTests.ContextService.ChangeOu(School);
        }

        public void Dispose()
        {
            // What a test leaves unsaved is dropped, so closing asks nothing.
            while (ViewService.ActiveDocumentView != null)
            {
                var editable = ViewService.ActiveDocumentView.Document as IEditableDocument;
                if (editable != null) editable.IsDirty = false;
                ViewService.CloseActiveDocument();
            }
            // Restores the OU after all documents are closed, so no open view is reloaded against
            // another school.
            StartTests.ContextService.ChangeOu(startOu);
        }

        /// <summary>
        /// Looked up by name in the context that StartTests.Start() returns, each time the property
        /// is read.
        /// </summary>
        private static IViewService ViewService
        {
            get { return (IViewService)StartTests.Start()["ViewService"]; }
        }

        private static IWorkerService WorkerService
        {
            get { return (IWorkerService)StartTests.Start()["WorkerService"]; }
        }

        /// <summary>Calls a control's protected On... method, as the user's click would.</summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            // Starts at the control's own type and climbs base types until a non-public instance
            // method with that name takes the event args' runtime type.
            Type type = control.GetType();
            while (type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] {e.GetType()}, null) == null)
                type = type.BaseType;
            // Invoking the On... method runs every handler attached to the matching event, just as
            // the control does when the user acts.
            type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] {e.GetType()}, null).Invoke(control, new object[] {e});
        }

        private static void DoubleClickRow(DataGridView grid, int row)
        {
            // Column 0 of the given row; the handlers read only the row index from the args.
            Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, row));
        }

        private static Button Button(Control view, string text)
        {
            // Matches the Text exactly, so a caption with an accelerator must be given with its
            // ampersand.
            return StartTests.Find<Button>(view, b => b.Text == text);
        }

        /// <summary>
        /// Runs an action that opens modal dialogs and answers each of them once, as soon as the
        /// answer finds what it looks for, however long the dialog takes to fill or to close.
        /// </summary>
        private static T Answering<T>(Func<T> run, Func<Form, bool> answer)
        {
            // Forms already answered; a dialog still open on a later tick is not answered twice.
            var answered = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread. A modal dialog pumps its own message loop,
            // so the tick still fires while run() is blocked in ShowDialog.
            var timer = new Timer {Interval = 200};
            timer.Tick += (sender, e) =>
                {
                    // OpenForms keeps opening order, so the last visible modal form is the
                    // innermost dialog.
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    // A false answer leaves the form unmarked, and it is tried again 200 ms later,
                    // e.g. while its controls are still being filled.
                    if (form != null && !answered.Contains(form) && answer(form)) answered.Add(form);
                };
            timer.Start();
            try
            {
                return run();
            }
            finally
            {
                // Disposing stops the timer even when run throws, so no tick answers a dialog in a
                // later test.
                timer.Dispose();
            }
        }

        /// <summary>Accepts the message box or dialog open last.</summary>
        private static bool Ok(Form form)
        {
            // Accepts both captions, with and without the accelerator ampersand.
            var ok = StartTests.Find<Button>(form, b => b.Text == "OK" || b.Text == "&OK");
            if (ok != null) ok.PerformClick();
            // Returns false when no OK button exists yet, which makes Answering retry on the next
            // tick.
            return ok != null;
        }

        [Fact]
        public void PadCountsThePostsAndOpensTheirWorkers()
        {
            StartTests.Command<ShowWorkersPadCommand>().Run();
            var pad = StartTests.Find<WorkersPadView>((Form)App.Instance.Form);
            var tree = StartTests.Find<TreeView>(pad);
            // Node texts carry the number of workers in parentheses; the root's first child lists
            // the posts.
            var teachers = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Учитель(О) (2)");

            Assert.Equal(new[] {"Директор(О) (1)", "Учитель(О) (2)"}, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.StartsWith("Уволенные работники (1)", tree.Nodes[2].Text);
            // Two clicks make it a double click; the handler opens the node's post as a worker
            // list document.
            Raise(tree, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(teachers, MouseButtons.Left, 2, 0, 0));

            Assert.Equal("Учитель(О)", ViewService.ActiveDocumentView.Document.Title);
            // The list's first column holds the family names, in the order the assertion expects.
            var list = StartTests.Find<DataGridView>(Active);
            Assert.Equal(new[] {"Волкова", "Сидоров"}, list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            // Row 1 is the second worker; double-clicking a row opens that worker's card.
            DoubleClickRow(list, 1);
            Assert.IsType<WorkerCardView>(ViewService.ActiveDocumentView);
        }

        [Fact]
        public void CardShowsTheWorkerAndKeepsWhatIsSaved()
        {
            ViewService.ShowWorker(Sidorov);
            var card = (WorkerCardView)ViewService.ActiveDocumentView;
            IWorkerGeneralDataView general = StartTests.Find<WorkerGeneralDataView>(card);

            // The card's tab control has 13 pages.
            Assert.Equal(13, StartTests.Find<TabControl>(card).TabPages.Count);
            Assert.Equal("Сидоров", general.FioFamily);
            general.BirthPlace = "Казань";
            general.InnNumber = "165000000001";
            // Setting a field through the view's interface marks the document dirty, before any
            // save.
            Assert.True(card.Document.IsDirty);
            StartTests.Command<SaveActiveViewCommand>().Run();

            Assert.False(card.Document.IsDirty);
            Assert.Equal("Казань", WorkerService.GetWorkerCard(Sidorov, DateTime.Now).GeneralData.BirthPlace);
            general.BirthPlace = "Уфа";
            // The refresh reloads the card from the service, so the unsaved value is dropped and
            // the saved values return.
            StartTests.Command<RefreshActiveViewCommand>().Run();
            Assert.Equal("Казань", general.BirthPlace);
            Assert.Equal("165000000001", general.InnNumber);
        }

        [Fact]
        public void CardListsTheLessonsTheWorkerTeaches()
        {
            ViewService.ShowWorker(7003);
            var lessons = StartTests.Find<BaseGridView<DtoLesson, LessonViewPresenter>>(Active);

            // The displayed hours and groups are compared as the texts the grid shows.
            Assert.Contains(lessons.DataList, l => l.Subject == "Английский язык" && l.HoursToDisplay == "3 (3/0/0)" && l.GroupToDisplay.Contains("5Б"));
            Assert.DoesNotContain(lessons.DataList, l => l.Subject == "Математика");
        }

        [Fact]
        public void QualificationUpgradeShowsItsReasonDocument()
        {
            // The worker is made and filled through the service, so the view only has to load and
            // show it.
            WorkerService.SaveNewWorkers(new[] {new DtoNewWorker {Family = "Зуев", Name = "Олег", Sex = Sex.Male}});
            var card = WorkerService.GetWorkerCard(WorkerService.GetNewWorkers().Single(w => w.Fio.Family == "Зуев").Id, DateTime.Now);
            card.QualificationUpgrades.Add(new DtoQualificationUpgrade
                {Reason = new QualificationUpgradeReason("15-к", new DateTime(2026, 2, 1), new ReasonDocumentType("приказ"))});
            WorkerService.SaveWorkerCard(card);
            ViewService.ShowWorker(card.Id);

            var grid = StartTests.Find<DataGridView>((Control)StartTests.Find<WorkerQualificationView>(Active).QualificationUpgradeView);
            // ToShortDateString follows the current culture, as the grid's formatting does, so
            // both sides print the date alike.
            Assert.Equal("приказ №15-к от " + new DateTime(2026, 2, 1).ToShortDateString(), grid.Rows[0].Cells["Reason"].FormattedValue);
            WorkerService.DeleteNewWorker(card.Id);
        }

        [Fact]
        public void CardWithAConscriptWithoutHisMilitaryOfficeIsNotSaved()
        {
            ViewService.ShowWorker(Sidorov);
            var card = (WorkerCardView)ViewService.ActiveDocumentView;
            var page = StartTests.Find<MilitaryRegistrationView>(card);
            IMilitaryRegistrationView military = page;
            military.AttitudeToMilitary = new AttitudeToMilitary("Военнообязанный");

            // The message box that the failed save shows is accepted, and Assert.Throws returns
            // once SaveDocument has thrown.
            Answering(() => Assert.Throws<IxmenexValidationException>(() => card.Document.SaveDocument()), Ok);

            Assert.Equal(new[] {"Поле должно быть заполнено"}, Errors(page));
            // The failed save leaves the stored record unchanged.
            Assert.Null(WorkerService.GetWorkerCard(Sidorov, DateTime.Now).MilitaryRegistration.AttitudeToMilitary);
            military.Voenkomat = "Военный комиссариат г. Казани";
            // Once the military office is filled in, the same document saves without a dialog.
            card.Document.SaveDocument();
            Assert.Equal("Военный комиссариат г. Казани", WorkerService.GetWorkerCard(Sidorov, DateTime.Now).MilitaryRegistration.Voenkomat);
        }

        [Fact]
        public void NewWorkerIsSavedAndAnEmptyNameIsRefused()
        {
            StartTests.Command<ShowNewWorkersViewCommand>().Run();
            var view = (NewWorkersView)ViewService.ActiveDocumentView;

            view.Family = "Орлов";
            view.Sex = Sex.Male;
            view.Birthdate = new DateTime(1995, 6, 1);
            Button(view, "Добавить").PerformClick();
            // Adding with no name is refused and marks the missing field.
            Assert.Equal(new[] {"Поле должно быть заполнено"}, Errors(view));

            view.Name = "Егор";
            view.Birthplace = "Казань";
            view.CitizenshipType = new CitizenshipType("иное");
            view.MaritalStatusType = new MaritalStatusType("женат (замужем)");
            view.EducationType = EducationType.High;
            view.YoungWorker = true;
            view.DocumentType = DocumentType.PassportRF;
            view.DocumentSeria = "4512";
            view.DocumentNumber = "654321";
            // All required fields are now set, so the row is added and no marks remain.
            Button(view, "Добавить").PerformClick();
            Assert.Empty(Errors(view));
            Button(view, "Сохранить").PerformClick();
            Assert.False(view.Document.IsDirty);

            var saved = WorkerService.GetNewWorkers().Single(w => w.Fio.Family == "Орлов");
            Assert.Equal("Егор", saved.Fio.Name);
            // The count includes the worker just saved and the data file's other new worker.
            Assert.Equal(2, WorkerService.GetWorkersSummary().NewWorkersCount);
            // The card shows what the list took.
            var general = WorkerService.GetWorkerCard(saved.Id, DateTime.Now).GeneralData;
            Assert.Equal(new object[] {"Казань", "иное", "женат (замужем)", EducationType.High, true, "4512", "654321"},
                new object[] {general.BirthPlace, general.Citizenship.Text, general.MaritalStatus.Text, general.Education, general.YoungSpecialist,
                    general.Passport.Seria, general.Passport.Number});
            WorkerService.DeleteNewWorker(saved.Id);
        }

        [Fact]
        public void FindsByTheNameAndOpensTheCard()
        {
            StartTests.Command<FindWorkerCommand>().Run();
            var view = (BaseFindView<FindWorkerViewPresenter>)ViewService.ActiveDocumentView;
            var grid = StartTests.Find<DataGridView>(view);

            ((IBaseFindView)view).Family = "сид";
            // The search is given the lowercase start of a family name.
            Button(view, "Искать").PerformClick();

            // A single row comes back, so the match ignores case and the start of the family is
            // enough.
            Assert.Equal(new object[] {"Сидоров"}, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            DoubleClickRow(grid, 0);
            Assert.Equal("Сидоров", StartTests.Find<WorkerGeneralDataView>(Active).FioFamily);
        }

        [Fact]
        public void ExportWritesTheStaffOfTheOu()
        {
            string file = Path.Combine(Path.GetTempPath(), "WorkersTests.xls");
            // Removes any file left over from an earlier run, so the read below only sees this
            // export.
            File.Delete(file);
            // The save dialog gets the file's name, then the closing message is accepted.
            Func<Form, bool> answer = form =>
                {
                    // The save dialog is recognised by its file name box, which proposes a name
                    // starting with WorkersExport; any other dialog is the closing message.
                    var name = StartTests.Find<ComboBox>(form, c => c.Text.StartsWith("WorkersExport"));
                    if (name == null)
                        return Ok(form);
                    name.Text = file;
                    StartTests.Find<Button>(form, b => b.Text == "Save" || b.Text == "&Save").PerformClick();
                    return true;
                };
            // Answering needs a result, so the command's run is wrapped to return 0.
            Answering(() => { StartTests.Command<ExportWorkersCommand>().Run(); return 0; }, answer);

            // The export is plain tab-separated text, read line by line despite its .xls name.
            var lines = File.ReadAllLines(file);
            File.Delete(file);
            Assert.Equal("Табельный номер\tФамилия\tИмя\tОтчество\tДата рождения\tДолжность", lines[0]);
            Assert.Contains("002\tСидоров\tМихаил\tИванович\t03.10.1982\tУчитель", lines);
            // Workers that belong outside the exported staff must not show up in it.
            Assert.DoesNotContain(lines, l => l.Contains("Морозов") || l.Contains("Козлов"));
        }

        [Fact]
        public void LengthOfServiceIsRecountedToTheDateAndSaved()
        {
            StartTests.Command<ShowStazhCalculateViewCommand>().Run();
            IStazhCalculateView view = (StazhCalculateView)ViewService.ActiveDocumentView;
            Func<DtoStazhCalculate> volkova = () => view.AllWorkerList.Single(w => w.Fio.Family == "Волкова");
            // Before the recount the worker has 7 whole years of general service.
            Assert.Equal(7, volkova().GeneralStazh.StazhYears);

            view.DateCalculate = new DateTime(2027, 3, 1);
            view.ExtraPaid = false;
            // The button recounts every worker's service to DateCalculate; the save command then
            // writes the results.
            Button((Control)view, "Рассчитать").PerformClick();
            StartTests.Command<SaveActiveViewCommand>().Run();

            // 7 years and 20 days on 1 September 2026 began on 12 August 2019.
            var saved = WorkerService.FillCalculateStazh(new DtoStazhCalculate {WorkerId = 7003});
            // Reads back what was saved for worker 7003, instead of what the view holds.
            Assert.Equal(new[] {7, 6, 17}, new[] {saved.GeneralStazh.StazhYears, saved.GeneralStazh.StazhMonths, saved.GeneralStazh.StazhDays});
            Assert.Equal(new DateTime(2027, 3, 1), saved.GeneralStazh.StazhDate);
            // The extra pay service is off for this recount, so it keeps its earlier date while
            // the general one moves to DateCalculate.
            Assert.Equal(new DateTime(2026, 9, 1), saved.ExtraPayStazh.StazhDate);
            Assert.True(saved.PedagogStazh.IsEmpty);
        }

        [Fact]
        public void ContextMenuOpensTheCardAndDeletesANewWorker()
        {
            WorkerService.SaveNewWorkers(new[] {new DtoNewWorker {Family = "Зайцев", Name = "Олег", Sex = Sex.Male}});
            // The loader lambda lets the list fill itself from the service's new workers.
            ViewService.ShowDocument(new WorkerListView("Новые работники"), () => WorkerService.GetNewWorkers());
            var grid = StartTests.Find<DataGridView>(Active);
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => "Зайцев".Equals(r.Cells[0].Value));
            grid.ClearSelection();
            row.Selected = true;
            var menu = grid.ContextMenuStrip;
            // The menu builds its items and sets their Enabled state while it opens, for the rows
            // selected at that moment.
            Raise(menu, "OnOpening", new CancelEventArgs());
            Func<string, ToolStripItem> item = text => menu.Items.Cast<ToolStripItem>().Single(i => i.Text == text);

            // The empty text is the separator.
            Assert.Equal(new[] {"Открыть", "", "Добавить в панель приказов", "Приказы", "Удалить"}, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.True(item("Удалить").Enabled);
            item("Открыть").PerformClick();
            Assert.Equal("Зайцев", StartTests.Find<WorkerGeneralDataView>(Active).FioFamily);
            ViewService.CloseActiveDocument();

            // The delete asks for confirmation, which is accepted; the worker is then gone from
            // the service.
            Answering(() => { item("Удалить").PerformClick(); return 0; }, Ok);
            Assert.DoesNotContain(WorkerService.GetNewWorkers(), w => w.Fio.Family == "Зайцев");
        }

        [Fact]
        public void CardWithAnEmptyFamilyIsNotSaved()
        {
            ViewService.ShowWorker(7001);
            var card = (WorkerCardView)ViewService.ActiveDocumentView;
            IWorkerGeneralDataView general = StartTests.Find<WorkerGeneralDataView>(card);
            general.FioFamily = "";
            general.BirthPlace = "Казань";

            // An empty family fails validation, and the message shown for it is accepted.
            Answering(() => Assert.Throws<IxmenexValidationException>(() => card.Document.SaveDocument()), Ok);

            var saved = WorkerService.GetWorkerCard(7001, DateTime.Now).GeneralData;
            Assert.Equal("Петрова", saved.Fio.Family);
            Assert.NotEqual("Казань", saved.BirthPlace);
            // Nothing reaches the store, not even the valid birthplace, and the document stays
            // dirty so the edits are not lost.
            Assert.True(card.Document.IsDirty);
        }

        [Fact]
        public void FirstProfessionIsTheMainOneAndTheMainOneIsNotRemoved()
        {
            ViewService.ShowWorker(7003);
            var page = StartTests.Find<WorkerEnlightenmentView>(Active);
            var occupations = page.OccupationView;
            var add = occupations.AddRecordToolStripItem;

            // The first occupation added becomes the main one, and the second one does not.
            add.PerformClick();
            add.PerformClick();
            Assert.Equal(new[] {true, false}, occupations.DataList.Select(o => o.IsMain));
            var grid = StartTests.Find<DataGridView>((Control)occupations);
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            bool warned = false;
            // Removing the main occupation shows a message; warned records that an OK button was
            // there to accept.
            Answering(() => { occupations.RemoveRecordToolStripItem.PerformClick(); return 0; }, form => warned = Ok(form));

            Assert.True(warned);
            Assert.Equal(new[] {true, false}, occupations.DataList.Select(o => o.IsMain));
        }

        [Fact]
        public void ALanguageGivenTwiceIsMarked()
        {
            ViewService.ShowWorker(7003);
            var languages = StartTests.Find<WorkerEnlightenmentView>(Active).ForeignLanguageView;
            int count = languages.DataList.Count;

            languages.AddRecordToolStripItem.PerformClick();
            languages.AddRecordToolStripItem.PerformClick();
            foreach (var language in languages.DataList.Skip(count))
                language.Language = new LanguageType("английский");
            var grid = StartTests.Find<DataGridView>((Control)languages);
            // Called on the DataGridView type itself, so no search through base types is needed.
            typeof(DataGridView).GetMethod("OnCellEndEdit", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] {new DataGridViewCellEventArgs(0, count + 1)});

            // Ending the edit on the second added row, index count + 1, checks it against the rows
            // above and marks the repeated language.
            Assert.Contains("Этот язык уже указан", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].ErrorText));
        }

        [Fact]
        public void DeleteIsEnabledForTheNewWorkerChosenAtEachOpening()
        {
            WorkerService.SaveNewWorkers(new[] {new DtoNewWorker {Family = "Гусев", Name = "Илья", Sex = Sex.Male}});
            long gusev = WorkerService.GetNewWorkers().Single(w => w.Fio.Family == "Гусев").Id;
            var card = WorkerService.GetWorkerCard(gusev, DateTime.Now);
            // A worker with an order attached cannot be deleted from the list.
            card.Orders.Add(new DtoOrderInfo {Date = new DateTime(2026, 9, 1)});
            WorkerService.SaveWorkerCard(card);
            try
            {
                ViewService.ShowDocument(new WorkerListView("Новые работники"), () => WorkerService.GetNewWorkers());
                var grid = StartTests.Find<DataGridView>(Active);
                // Selects one worker's row and opens the menu again, so Enabled is worked out anew
                // for each selection.
                Func<string, bool> deleteEnabledOn = family =>
                    {
                        grid.ClearSelection();
                        grid.Rows.Cast<DataGridViewRow>().Single(r => family.Equals(r.Cells[0].Value)).Selected = true;
                        Raise(grid.ContextMenuStrip, "OnOpening", new CancelEventArgs());
                        return grid.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Удалить").Enabled;
                    };

                // For the worker with an order the delete item is disabled; for the other new
                // worker it is enabled.
                Assert.False(deleteEnabledOn("Гусев"));
                Assert.True(deleteEnabledOn("Лебедева"));
            }
            finally
            {
                WorkerService.DeleteNewWorker(gusev);
            }
        }

        [Fact]
        public void UpgradeAndRetrainingWithoutADocumentKindOpenTheirEditorOnDoubleClick()
        {
            ViewService.ShowWorker(Lebedeva);
            IWorkerQualificationView page = StartTests.Find<WorkerQualificationView>(Active);
            // The editor dialog is filled and accepted; a null document kind must still be
            // allowed.
            Answering(() => { page.QualificationUpgradeView.AddRecordToolStripItem.PerformClick(); return 0; }, form =>
                {
                    var editor = StartTests.Find<EditQualificationUpgradeView>(form);
                    editor.UpgradeType = new UpgradeType("курсы повышения квалификации");
                    editor.Institution = null;
                    editor.DocumentType = null;
                    return Ok(form);
                });
            Answering(() => { page.RetrainingView.AddRecordToolStripItem.PerformClick(); return 0; }, form =>
                {
                    var editor = StartTests.Find<EditRetrainingView>(form);
                    editor.Specialization = "Логопедия";
                    editor.RetrainingDocumentType = null;
                    return Ok(form);
                });
            // Each list now holds just the one record added, with its document kind still empty.
            Assert.Null(page.QualificationUpgradeView.DataList.Single().DocumentType);
            Assert.Null(page.RetrainingView.DataList.Single().RetrainingDocumentType);

            var opened = new List<string>();
            // Double-clicking the first row of each list must open its editor again.
            foreach (var view in new[] {(Control)page.QualificationUpgradeView, (Control)page.RetrainingView})
                Answering(() => { DoubleClickRow(StartTests.Find<DataGridView>(view), 0); return 0; }, form =>
                    {
                        // Both editors are found as EditQualificationDocumentView, and the name of
                        // the concrete type tells which one opened.
                        opened.Add(StartTests.Find<EditQualificationDocumentView>(form).GetType().Name);
                        // Closed rather than accepted, so the records stay as they are.
                        form.Close();
                        return true;
                    });
            Assert.Equal(new[] {"EditQualificationUpgradeView", "EditRetrainingView"}, opened);
        }

        /// <summary>The texts the view's error marks show.</summary>
        internal static string[] Errors(EditableDocumentView view)
        {
            // The provider is a private field of the base view, so it is read by reflection.
            var provider = (ErrorProvider)typeof(EditableDocumentView)
                .GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            // Listed first: asking for a control's error adds the provider's own mark beside it.
            return Controls(view).ToList().Select(provider.GetError).Where(e => !string.IsNullOrEmpty(e)).Distinct().ToArray();
        }

        /// <summary>
        /// Depth first, and each parent comes before its children, so nested pages and their fields
        /// are all searched.
        /// </summary>
        private static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (var child in Controls(control)) yield return child;
            }
        }
    }
}
