/*
 * Opens the tests and EGE, school preparation, school bus and cabinet screens through their
 * commands or ShowModal, drives their dialogs and grids, and checks what reached the services from
 * the shared Spring context. The service properties look their objects up by name on every access.
 * Dialog work goes through Dialogs, which wraps each step so that an exception closes the form and
 * is rethrown once WithDialogs has returned. Most tests that change stored data read it first and
 * write it back in a finally block. Tests that open a document close it there as well, so the next
 * test starts without it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolBus;
using Contracts.DTO.SchoolPreparation;
using Contracts.DTO.Test;
using Contracts.Services;
using GUI.Core.Commands;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views;
using GUI.Core.Views.SchoolPreparation;
using GUI.Core.Views.Test;
using Spring.Validation;
using VelneLin.BODataGridView;
using Xunit;
using static Tests.GUI.StartTests;

namespace Tests.GUI
{
    /// <summary>
    /// Tests and EGE, school preparation, school bus and cabinet security, each opened from its
    /// command as the menu runs it, against the application server stand-in.
    /// </summary>
    [Collection("Spring context")]
    public class TestsAndEgeTests
    {
        /// <summary>
        /// The test and subject id pair that the participants, marks and import tests all work on.
        /// The same object is also passed as the dialogs' argument.
        /// </summary>
        private static readonly DtoTestSubject TrialMaths = new DtoTestSubject {TestId = 3, SubjectId = 2};

        private static IViewService ViewService
        {
            get { return (IViewService)Start()["ViewService"]; }
        }

        private static ITestService TestService
        {
            get { return (ITestService)Start()["TestService"]; }
        }

        private static IOuService OuService
        {
            get { return (IOuService)Start()["OuService"]; }
        }

        /// <summary>The active document's grid view, as the command opened it.</summary>
        private static IBaseGridView<T> OpenGrid<T>(Action run)
        {
            run();
            // The command must have made its grid the active document. The cast throws if another
            // kind of view is active.
            return (IBaseGridView<T>)ViewService.ActiveDocumentView;
        }

        private static void Close()
        {
            // Closes whatever document is active, through the same command the menu runs.
            Command<CloseActiveDocumentCommand>().Run();
        }

        private static void Ok(Form form)
        {
            // Clicks the form's OK button instead of setting DialogResult, so the dialog's own OK
            // handling, including its validation, runs. The refusal tests depend on this.
            Find<Button>(form, b => b.Text == "OK").PerformClick();
        }

        private static DialogResult ShowModal(string viewId, object obj, params Action<Form>[] steps)
        {
            // The title is left empty. Only the view id and the argument matter to these tests.
            return Dialogs(() => ViewService.ShowModal(viewId, obj, ""), steps);
        }

        /// <summary>
        /// WithDialogs, where a step that fails closes its dialog, so the test fails with the
        /// step's exception instead of waiting for the dialog.
        /// </summary>
        private static T Dialogs<T>(Func<T> run, params Action<Form>[] steps)
        {
            Exception failure = null;
            var result = WithDialogs(run, steps.Select(step => (Action<Form>)(form =>
                {
                    try
                    {
                        step(form);
                    }
                    catch (Exception e)
                    {
                        // If more than one step throws, the coalescing keeps the first exception.
                        failure = failure ?? e;
                        // Closing the form lets the modal call return, so WithDialogs can finish
                        // and is not left waiting on a dialog nobody will answer.
                        form.Close();
                    }
                })).ToArray());
            // The step's exception is raised here, after the dialogs are gone, so the test reports
            // the step's failure.
            if (failure != null)
                throw failure;
            return result;
        }

        [Fact]
        public void TestsListAndTheTestDialogSaveAChangedTest()
        {
            var grid = OpenGrid<DtoTest>(() => Command<ShowTestsViewCommand>().Run());
            // The stored test is read before the edit so that the finally block can save it back.
            var test = TestService.Get(2);
            try
            {
                // Take(3) checks the order of the leading rows only. The first listed test must
                // not be editable.
                Assert.Equal(new[] {"ЕГЭ-2027", "ГИА-9-2027", "ПР-11-2026"}, grid.DataList.Select(t => t.Code).Take(3));
                Assert.False(grid.DataList[0].Editable);

                var result = ShowModal("TestView", 2L, form =>
                    {
                        var view = Find<TestView>(form);
                        view.ShortText = "ГИА-9 (основная)";
                        // A subject is appended by id alone. The saved SubjectsText then names it
                        // after the subjects the test already had, in that order.
                        view.Subjects = view.Subjects.Concat(new[] {new DtoEgeSubject {Id = 3}}).ToList();
                        Ok(form);
                    });

                Assert.Equal(DialogResult.OK, result);
                var saved = TestService.Get(2);
                Assert.Equal("ГИА-9 (основная)", saved.ShortText);
                Assert.Equal("Русский язык, Математика, Физика", saved.SubjectsText);
            }
            finally
            {
                // Restores the earlier read of the test and closes the grid even when an assertion
                // fails.
                TestService.Save(test);
                Close();
            }
        }

        [Fact]
        public void ANewTestIsRefusedUntilItsPeriodAndSubjectsAreRight()
        {
            // Counted for the application server's id, the same list that must be unchanged after
            // the refused dialog.
            int count = TestService.GetAll(ContextService.GetAppServerId()).Count;
            bool refused = false;

            ShowModal("TestView", -1L, form =>
                {
                    var view = Find<TestView>(form);
                    view.Code = "ПР-9";
                    view.Text = "Пробный экзамен 9 классов";
                    view.ShortText = "Пробный";
                    view.ParticipantsType = new TestParticipantsTypeEx {Key = TestParticipantsType.Class9};
                    view.BeginDate = new DateTime(2027, 3, 10);
                    // The end date comes before the begin date, so the period is wrong and OK must
                    // be refused.
                    view.EndDate = new DateTime(2027, 3, 1);
                    Ok(form);
                    // After a refused OK the form is still visible. Its visibility is read before
                    // DialogResult is set, because setting it closes the dialog without validating
                    // again.
                    refused = form.Visible;
                    form.DialogResult = DialogResult.Cancel;
                });

            Assert.True(refused);
            Assert.Equal(count, TestService.GetAll(ContextService.GetAppServerId()).Count);
        }

        [Fact]
        public void ATestOfAnotherServerIsNotDeleted()
        {
            var grid = OpenGrid<DtoTest>(() => Command<ShowTestsViewCommand>().Run());
            string message = null;
            try
            {
                var dataGrid = Find<BODataGridView>((Control)grid);
                // Both the current cell and the selection are set on row 0, so the remove acts on
                // that row whichever of the two it reads.
                dataGrid.CurrentCell = dataGrid.Rows[0].Cells[0];
                dataGrid.Rows[0].Selected = true;

                // The only dialog expected is the refusal message. Its text is recorded and the
                // form closed.
                Dialogs(() => { grid.RemoveRecordToolStripItem.PerformClick(); return 0; }, form =>
                    {
                        message = MessageText(form);
                        form.Close();
                    });

                Assert.Equal("Выбранное тестирование уже невозможно удалить", message);
                // The test is still in the server's list afterwards, so the refusal did not delete
                // it.
                Assert.Contains(TestService.GetAll(ContextService.GetAppServerId()), t => t.Code == "ЕГЭ-2027");
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void ParticipantsAddedAndTheirMarksAreSaved()
        {
            // The participants are read first and saved back in finally, whatever the dialogs did.
            var participants = TestService.GetTestParticipants(TrialMaths.TestId, TrialMaths.SubjectId);
            try
            {
                ShowModal("TestParticipantsView", TrialMaths, form =>
                    {
                        // Of the form's list views, the one left of X 100 holds the pupils who can
                        // be added. It must hold just one.
                        var students = Find<ListView>(form, l => l.Location.X < 100);
                        Assert.Equal(new[] {"Лебедев Артем Игоревич"}, students.Items.Cast<ListViewItem>().Select(i => i.Text));
                        students.Items[0].Selected = true;
                        // Moves the selected pupil into the participants, and OK then saves them.
                        Find<Button>(form, b => b.Text == "Добавить >").PerformClick();
                        Ok(form);
                    });
                ShowModal("TestMarksView", TrialMaths, form =>
                    {
                        var grid = Find<DataGridView>(form);
                        // Rows are matched by the Fio cell's formatted text, which shows initials
                        // after the family.
                        var row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Fio"].FormattedValue.ToString() == "Лебедев А.И.");
                        row.Cells["Mark5"].Value = 4;
                        row.Cells["Mark100"].Value = 72;
                        Ok(form);
                    });

                var marks = TestService.GetTestMarks(TrialMaths.TestId, TrialMaths.SubjectId).Marks;
                Assert.Equal(3, marks.Count);
                Assert.Contains(marks, m => m.Fio.Family == "Лебедев" && m.Mark5 == 4 && m.Mark100 == 72);
            }
            finally
            {
                TestService.SaveParticipants(participants);
            }
        }

        [Fact]
        public void AMarkOutOfItsScaleKeepsTheMarksDialogOpen()
        {
            // Only the five-point marks are kept, to be compared after the refused dialog.
            var before = TestService.GetTestMarks(TrialMaths.TestId, TrialMaths.SubjectId).Marks.Select(m => m.Mark5).ToList();
            string refused = null;

            ShowModal("TestMarksView", TrialMaths, form =>
                {
                    var grid = Find<DataGridView>(form);
                    // A mark of 6 must be refused, so OK has to leave the dialog open with an
                    // error on that cell.
                    grid.Rows[0].Cells["Mark5"].Value = 6;
                    Ok(form);
                    // The cell's ErrorText is read only while the form is still open. A closed
                    // form leaves null, and the assertion fails.
                    refused = form.Visible ? grid.Rows[0].Cells["Mark5"].ErrorText : null;
                    form.DialogResult = DialogResult.Cancel;
                });

            Assert.Equal("Оценка вне шкалы", refused);
            Assert.Equal(before, TestService.GetTestMarks(TrialMaths.TestId, TrialMaths.SubjectId).Marks.Select(m => m.Mark5));
        }

        /// <summary>
        /// Pasted rows, each column given its type from the header's menu; a row naming no
        /// participant is refused with the rest, the corrected table is imported.
        /// </summary>
        [Fact]
        public void ImportedMarksReachTheParticipants()
        {
            // The whole marks object is kept and saved back in finally, which removes the imported
            // values.
            var marks = TestService.GetTestMarks(TrialMaths.TestId, TrialMaths.SubjectId);
            var seen = new List<string>();
            try
            {
                // Two tab-separated lines of seven cells each. Only the first line's participant
                // exists, so the first import must be refused.
                Clipboard.SetText("Новиков\tДмитрий\tСергеевич\t0409\t123456\t3\t55\r\n"
                                  + "Петров\tПетр\tПетрович\t0409\t999999\t3\t40\r\n");
                ShowModal("ImportTestMarksView", TrialMaths, form =>
                    {
                        var view = Find<ImportTestMarksView>(form);
                        var grid = Find<DataGridView>(view);
                        var import = Find<Button>(view, b => b.Text == "Импорт");
                        // ProcessCmdKey is protected. Calling it with Ctrl+V pastes the clipboard
                        // into the grid as the key press would.
                        var press = typeof(ImportTestMarksView).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
                        press.Invoke(view, new object[] {new Message(), Keys.Control | Keys.V});
                        // The column type menu and the column it applies to are private fields.
                        // choose stores the column index, then clicks the menu item at the type's
                        // index.
                        var menu = (ContextMenuStrip)typeof(ImportTestMarksView).GetField("columnTypesMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                        var column = typeof(ImportTestMarksView).GetField("menuColumn", BindingFlags.NonPublic | BindingFlags.Instance);
                        Action<int, int> choose = (col, type) => { column.SetValue(view, col); menu.Items[type].PerformClick(); };

                        // Type 0 is given to column 1 and then to column 0. The header check shows
                        // the type moved to column 0 and column 1 went back to its default name.
                        choose(1, 0);
                        choose(0, 0);
                        seen.AddRange(grid.Columns.Cast<DataGridViewColumn>().Take(2).Select(c => c.HeaderText));
                        // Columns 1 to 5 each take the type of the same index, while column 0
                        // keeps type 0. With column 6 still untyped, Import stays disabled and
                        // False is recorded.
                        for (int i = 1; i < 6; i++) choose(i, i);
                        seen.Add(import.Enabled.ToString());
                        choose(6, 6);
                        import.PerformClick();
                        // After the refused import the label shows the presenter's instruction
                        // text, and the row errors are read in row order: none on the first row,
                        // the not-found error on the second. The second row is then removed from
                        // the underlying DataTable and Import is pressed again with the first row
                        // alone.
                        seen.Add(Find<Label>(view).Text);
                        seen.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].ErrorText));

                        ((System.Data.DataTable)grid.DataSource).Rows.RemoveAt(1);
                        import.PerformClick();
                    });

                // The seen list is compared in the order the step filled it.
                Assert.Equal(new[] {"Фамилия", "данные1", "False", ImportTestMarksViewPresenter.InstructionAfterErrors, "", "Участник не найден"}, seen);
                var novikov = TestService.GetTestMarks(TrialMaths.TestId, TrialMaths.SubjectId).Marks.Single(m => m.Fio.Family == "Новиков");
                Assert.Equal(new[] {3, 55}, new[] {novikov.Mark5, novikov.Mark100});
            }
            finally
            {
                TestService.SaveMarks(marks);
            }
        }

        /// <summary>
        /// The test's dates: another day picked in the drop-down of an empty picker sets it (Mono
        /// closes the drop-down without CloseUp), clearing it keeps it empty.
        /// </summary>
        [Fact]
        public void AnEmptyDatePickerTakesThePickedDay()
        {
            // A picker on its own, outside any form, starting empty.
            var picker = new global::VelneLin.NullableControls.Windows.NullableDateTimePicker {Value = null};
            int changes = 0;
            picker.ValueChanged += delegate { changes++; };

            ((DateTimePicker)picker).Value = new DateTime(2027, 5, 20);
            // A value set through the base DateTimePicker's property must show on the nullable
            // Value.
            Assert.Equal(new DateTime(2027, 5, 20), picker.Value);
            picker.Value = null;

            Assert.Null(picker.Value);
            // Two ValueChanged events fire, one for the day set and one for the clear.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void PastedMarksTakeTheirColumnsFromTheFirstLine()
        {
            // The blank line between the rows is skipped, giving two rows. The second row is
            // shorter than the first, so its third cell is DBNull.
            var table = TestMarksDataParser.Parse("Новиков\tДмитрий\t5\r\n\r\nЛебедев\tАртем\r\n");

            // Column names come from the first line's cell count, numbered from zero.
            Assert.Equal(new[] {"данные0", "данные1", "данные2"}, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(DBNull.Value, table.Rows[1][2]);
            // A later line with more cells than the first throws ArgumentException. Here the first
            // line has one cell and the second has two.
            Assert.Throws<ArgumentException>(() => TestMarksDataParser.Parse("Новиков\r\nЛебедев\tАртем"));
        }

        /// <summary>
        /// The exam days file: a subject code that is no number is the code's own message; the
        /// shipped file is read and the export made, up to the choice of its folder.
        /// </summary>
        [Fact]
        public void EgeExportReadsTheExamDaysFile()
        {
            // A temp file whose second line holds a subject code that is not a number.
            var bad = Path.GetTempFileName();
            File.WriteAllLines(bad, new[] {"0525 1", "0528 X"});
            // The shipped file is reached from the test's base directory, three levels up, in the
            // 003_GUICore folder.
            var good = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "003_GUICore", "ExamDays.txt");
            Func<string, Action<Form>> openFile = path => form =>
                {
                    // The open dialog's name box is found by the default file name it already
                    // shows.
                    Find<ComboBox>(form, c => c.Text == "ExamDays.txt").Text = path;
                    Find<Button>(form, b => b.Text == "Open").PerformClick();
                };
            var seen = new List<string>();
            try
            {
                // The bad file leads to a message, whose text is recorded before the form is
                // closed.
                Dialogs(() => { Command<EgeExportCommand>().Run(); return 0; }, openFile(bad), form =>
                    {
                        seen.Add(MessageText(form));
                        form.Close();
                    });
                // The good file reaches the folder choice. Its label text is recorded and the
                // dialog cancelled, so nothing is exported.
                Dialogs(() => { Command<EgeExportCommand>().Run(); return 0; }, openFile(Path.GetFullPath(good)), form =>
                    {
                        seen.Add(Find<Label>(form).Text);
                        form.DialogResult = DialogResult.Cancel;
                    });

                Assert.Equal(new[] {"Неверный формат файла", "Укажите папку для сохранения файлов."}, seen);
            }
            finally
            {
                File.Delete(bad);
            }
        }

        [Fact]
        public void EgeStatisticIsEditedAndSaved()
        {
            // Read before the command, so finally can save it back after the edited values are
            // checked.
            var statistic = OuService.GetEgeStatistic();
            var grid = OpenGrid<DtoEgeStatistic>(() => Command<ShowEgeStatisticCommand>().Run());
            try
            {
                Assert.Equal("Русский язык", grid.DataList[0].Subject);
                var physics = grid.DataList.Single(s => s.Subject == "Физика");
                // The changes are made on the grid's data objects directly, and the save command
                // writes them.
                physics.Participants = 12;
                physics.Passed = 10;
                Command<SaveActiveViewCommand>().Run();
                Close();

                // The grid is closed and reopened, so the values checked come from the service and
                // not from the view that was edited.
                grid = OpenGrid<DtoEgeStatistic>(() => Command<ShowEgeStatisticCommand>().Run());
                Assert.Contains(grid.DataList, s => s.Subject == "Физика" && s.Participants == 12 && s.Passed == 10);
            }
            finally
            {
                // The document is closed before the stored statistic is restored.
                Close();
                OuService.SaveEgeStatistic(statistic);
            }
        }

        [Fact]
        public void ASchoolBusAddedGetsItsNumber()
        {
            // The OU's bus list is read first. Finally passes it to the update with an empty
            // second list.
            var buses = OuService.GetSchoolBusList(ContextService.OuId);
            var grid = OpenGrid<DtoSchoolBus>(() => Command<ShowSchoolBusCommand>().Run());
            try
            {
                Assert.Equal(buses.Count, grid.DataList.Count);
                // A blank row is added and saved without setting any field.
                grid.AddRecordToolStripItem.PerformClick();
                Command<SaveActiveViewCommand>().Run();
                Command<RefreshActiveViewCommand>().Run();

                Assert.Equal(buses.Count + 1, grid.DataList.Count);
                // After the refresh no row still has id 0, so the saved bus got an id from the
                // service.
                Assert.DoesNotContain(grid.DataList, b => b.Id == 0);
            }
            finally
            {
                Close();
                OuService.UpdateSchoolBusList(buses, new List<DtoSchoolBus>());
            }
        }

        [Fact]
        public void ACabinetChosenFromTheSubjectsIsSaved()
        {
            var cabinets = OuService.GetCabinetSecurityList(ContextService.OuId);
            var grid = OpenGrid<DtoCabinetSecurity>(() => Command<ShowCabinetSecurityViewCommand>().Run());
            try
            {
                grid.AddRecordToolStripItem.PerformClick();
                var dataGrid = Find<BODataGridView>((Control)grid);
                // The new row sits at index cabinets.Count, after the rows read from the service.
                var cell = dataGrid.Rows[cabinets.Count].Cells["CabinetSecuritySubject"];
                // ParseFormattedValue turns the shown text into the cell's stored value, as typing
                // into the cell would.
                cell.Value = cell.ParseFormattedValue("Информатика", cell.InheritedStyle, null, null);
                dataGrid.Rows[cabinets.Count].Cells["CabinetQuantity"].Value = 2;
                Command<SaveActiveViewCommand>().Run();
                Command<RefreshActiveViewCommand>().Run();

                Assert.Contains(grid.DataList, c => c.CabinetSecuritySubject.Text == "Информатика" && c.CabinetQuantity == 2);
            }
            finally
            {
                Close();
                OuService.UpdateCabinetSecurityList(cabinets, new List<DtoCabinetSecurity>());
            }
        }

        /// <summary>
        /// The validators the configuration gives the cabinet and repair grids and the school
        /// preparation.
        /// </summary>
        [Fact]
        public void ValidatorsRefuseWrongCountsAndDates()
        {
            // The validators are taken from the same context by their names.
            var context = Start();
            Func<string, object, IList> errors = (validator, obj) =>
                {
                    var result = new ValidationErrors();
                    ((IValidator)context[validator]).Validate(obj, result);
                    // Only the sorted names of the failing properties are compared, so the
                    // validator's own order does not matter.
                    return result.Providers.Cast<string>().OrderBy(p => p).ToList();
                };

            // A missing subject, a special count above the total, and LaborEquipment of 120 each
            // fail. A filled subject with equal counts passes.
            Assert.Equal(new[] {"CabinetSecuritySubject", "LaborEquipment", "SpecCabinetQuantity"},
                         errors("CabinetSecurityValidator", new DtoCabinetSecurity {CabinetQuantity = 1, SpecCabinetQuantity = 2, LaborEquipment = 120}));
            Assert.Empty(errors("CabinetSecurityValidator", new DtoCabinetSecurity {CabinetSecuritySubject = "Физика", CabinetQuantity = 2, SpecCabinetQuantity = 2}));
            // An end date before the begin date and a negative finance amount each fail.
            Assert.Equal(new[] {"EndDate", "MuoFinance"},
                         errors("SchoolPreparationRepairValidator", new DtoSchoolPreparationRepair
                         {
                             SchoolPreparationName = "Замена окон", MuoFinance = -1,
                             BeginDate = new DateTime(2026, 7, 1), EndDate = new DateTime(2026, 6, 1)
                         }));
            // Done above the total, and acceptance set with no acceptance date, each fail.
            Assert.Equal(new[] {"DateAccept", "OgpnDone"},
                         errors("SchoolPreparationValidator", new DtoSchoolPreparation
                         {
                             DateRecord = new DateTime(2026, 6, 1), OgpnTotal = 2, OgpnDone = 3, AcceptComission = true
                         }));
        }

        [Fact]
        public void SchoolPreparationIsSavedWithItsRepairs()
        {
            // Read first and saved back in finally, then refreshed so the open view shows the
            // restored data before it closes.
            var preparation = OuService.GetSchoolPreparation(ContextService.OuId, ContextService.StudyYearId);
            Command<ShowSchoolPreparationCommand>().Run();
            var view = (ISchoolPreparationView)ViewService.ActiveDocumentView;
            try
            {
                Assert.Equal(5, view.OgpnTotal);
                Assert.True(view.OuAccepted);
                // 6 is above the total of 5 the view shows, so the save is refused and the stored
                // value stays at 3.
                view.OgpnDone = 6;
                Command<SaveActiveViewCommand>().Run();
                Assert.Equal(3, OuService.GetSchoolPreparation(ContextService.OuId, ContextService.StudyYearId).OgpnDone);

                // Brought back within the total. A repair row is added through the grid and named,
                // and one save writes both changes.
                view.OgpnDone = 5;
                view.GridView.AddRecordToolStripItem.PerformClick();
                view.GridView.DataList.Last().SchoolPreparationName = "Ремонт спортзала";
                Command<SaveActiveViewCommand>().Run();

                var saved = OuService.GetSchoolPreparation(ContextService.OuId, ContextService.StudyYearId);
                Assert.Equal(5, saved.OgpnDone);
                // The new repair is listed after the existing ones.
                Assert.Equal(new[] {"Ремонт кровли", "Замена окон", "Ремонт спортзала"}, saved.JobList.Select(j => j.SchoolPreparationName.Text));
            }
            finally
            {
                OuService.SaveSchoolPreparation(preparation);
                Command<RefreshActiveViewCommand>().Run();
                Close();
            }
        }
    }
}
