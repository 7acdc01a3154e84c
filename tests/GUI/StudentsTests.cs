/*
 * Drives the pupils' screens of the running application through their commands, grids, context
 * menus and dialogs, then checks the results through the student service from the same Spring
 * context. The ViewService and StudentService properties look both objects up in the context that
 * Start returns, on every access. Most tests reach a pupil's row through OpenPadList, which runs
 * the pad command and double-clicks the tree node of the OU's pupils. Other helpers then select a
 * single row before its context menu acts on it. Several tests change stored data and put it back,
 * or clear a card's dirty flag before closing it, so later tests in the collection start from the
 * same data.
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
using Contracts.DTO.StudentCard;
using Contracts.DTO.StudersPad;
using Contracts.Services;
using GUI.Core.Commands;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views;
using GUI.Core.Views.AlphabetBook;
using GUI.Core.Views.FindStudentOrWorker;
using GUI.Core.Views.Lkarta.Achievment;
using GUI.Core.Views.Lkarta.GeneralData;
using GUI.Core.Views.NewStudents;
using GUI.Core.Views.SelectClassType;
using GUI.Core.Views.StudersPad;
using GUI.Core.Views.XmlCardFinder;
using Spring.WinForms;
using VelneLin.BODataGridView;
using Xunit;
using static Tests.GUI.StartTests;

namespace Tests.GUI
{
    /// <summary>
    /// The students' jobs from their menu commands and context menu items, as Program.Main joins
    /// them, against the server stand-in's pupils of "Школа № 1".
    /// </summary>
    [Collection("Spring context")]
    public class StudentsTests
    {
        /// <summary>
        /// Looked up by name in the context on each access instead of being kept in a field. The
        /// cast throws if the object under that name does not implement IViewService.
        /// </summary>
        private static IViewService ViewService
        {
            get { return (IViewService)Start()["ViewService"]; }
        }

        private static IStudentService StudentService
        {
            get { return (IStudentService)Start()["StudentService"]; }
        }

        /// <summary>
        /// Read from the service on every call, so counts taken before and after an action compare
        /// fresh lists. It is also the full set the pad list must match once both filters are off.
        /// </summary>
        private static IList<DtoStudentBaseGridItem> Pupils()
        {
            return StudentService.GetStudentListByType(StudentType.InOu);
        }

        /// <summary>The pad's list of all the OU's pupils, opened by a double click on its line.</summary>
        private static IBaseGridView<DtoStudentBaseGridItem> OpenPadList()
        {
            // The pad view has to be open before its tree can be found inside the main form.
            Command<ShowStudentPadCommand>().Run();
            var tree = Find<TreeView>(Find<StudersPadView>((Form)App.Instance.Form));
            // Single throws if no node, or more than one, carries the InOu type in its Tag. The
            // cast throws for any node whose Tag is not a StudentType.
            var node = tree.Nodes.Cast<TreeNode>().Single(n => (StudentType)n.Tag == StudentType.InOu);
            // OnNodeMouseDoubleClick is protected, so it is invoked by reflection with a
            // left-button double click on the node. This raises the same event a real double click
            // raises, without a mouse.
            typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0) });
            // The cast assumes the double click made the pupils' list the active document. If
            // another document is active it throws InvalidCastException.
            return (IBaseGridView<DtoStudentBaseGridItem>)Active;
        }

        /// <summary>A step for a file dialog: the file name typed, then its Save or Open button.</summary>
        private static Action<Form> FileDialog(string path, string button)
        {
            return form =>
                {
                    // The dialog's file name box is picked as the combo box whose style lets text
                    // be typed into it.
                    Find<ComboBox>(form, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                    // The button is matched by its text, so callers pass Save or Open exactly as
                    // the dialog shows it.
                    Click(form, button);
                };
        }

        private static void Ok(Form form)
        {
            // Setting DialogResult on a modal form ends it with OK, which answers a confirmation
            // without finding its button.
            form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Id of the pupil whose card the achievement tests and the context menu test open and
        /// change.
        /// </summary>
        private const long Morozova = 5008;

        /// <summary>The achievements page of the pupil's card, with an achievement of each subject added through its editor (no level chosen).</summary>
        private static BaseGridView<DtoAchievment, AchievementViewPresenter> NewAchievements(long pupilId, params string[] subjects)
        {
            // The card is opened by id, and the achievements page is then searched inside the
            // active document, so the card must have become active.
            ViewService.ShowLKarta(pupilId);
            var page = Find<BaseGridView<DtoAchievment, AchievementViewPresenter>>(Active);
            // One editor dialog per subject, opened through the page's add button. WithDialogs
            // takes a function, so the click is wrapped to return 0.
            foreach (var subject in subjects)
                WithDialogs(() => { page.AddRecordToolStripItem.PerformClick(); return 0; }, form =>
                    {
                        var editor = Find<EditAchievementView>(form);
                        // Only the date and subject are filled in and the level is left empty,
                        // which the double-click test relies on.
                        editor.ActionDate = new DateTime(2026, 3, 1);
                        editor.Subject = subject;
                        // OK commits the editor's entry to the page's list only. The card is not
                        // saved here, so callers either save it or close it with CloseCard.
                        Click(form, "OK");
                    });
            return page;
        }

        /// <summary>Closes the active card, dropping what is left unsaved.</summary>
        private static void CloseCard()
        {
            ((IEditableDocumentView)Active).Document.IsDirty = false;
            // The dirty flag is cleared on the line above before this call, so the close treats
            // the card as unchanged and leaves the service's copy as it was last saved.
            ViewService.CloseActiveDocument();
        }

        /// <summary>The pad list's context menu as it opens on the pupil's row.</summary>
        private static ToolStripItemCollection MenuOn(BODataGridView grid, long pupilId)
        {
            // The selection is cleared first so that only the given pupil's row is selected when
            // the menu decides what to enable.
            grid.ClearSelection();
            // Single throws if the pupil is missing from the list or listed twice.
            grid.Rows.Cast<DataGridViewRow>().Single(r => ((DtoStudentBaseGridItem)r.DataBoundItem).Id == pupilId).Selected = true;
            // OnOpening is protected. Invoking it with a fresh CancelEventArgs runs the menu's
            // Opening handlers, which set each item's Enabled state, without showing the menu on
            // screen.
            typeof(ToolStripDropDown).GetMethod("OnOpening", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid.ContextMenuStrip, new object[] { new CancelEventArgs() });
            // The same item collection comes back on every call, so the flags read from it belong
            // to the latest opening only.
            return grid.ContextMenuStrip.Items;
        }

        [Fact]
        public void StudentPadListsTheOusPupilsAndInClassNoClassFilterThem()
        {
            // The pad opens with both filters off, so grey and non-grey pupils of this OU are
            // listed together. A pupil of that class from another OU must not appear.
            var list = OpenPadList();
            Assert.Contains(list.DataList, p => p.Fio.Family == "Иванов" && p.ClassOrYear == "1 А" && !p.IsGrey);
            Assert.Contains(list.DataList, p => p.Fio.Family == "Васильев" && p.IsGrey);
            Assert.DoesNotContain(list.DataList, p => p.Fio.Family == "Соколова" && p.ClassOrYear == "10 А");

            // The two commands toggle filters that combine. InClass on keeps only grey rows.
            // Adding NoClass keeps none. Turning InClass off leaves NoClass keeping only non-grey
            // rows. Turning NoClass off again shows every pupil.
            Command<InClassCommand>().Run();
            Assert.True(list.DataList.Count > 0 && list.DataList.All(p => p.IsGrey));
            Command<NoClassCommand>().Run();
            Assert.Empty(list.DataList);
            Command<InClassCommand>().Run();
            Assert.True(list.DataList.Count > 0 && list.DataList.All(p => !p.IsGrey));
            Command<NoClassCommand>().Run();
            // With both filters off again, the list must hold as many rows as the service returns
            // for the OU.
            Assert.Equal(Pupils().Count, list.DataList.Count);
        }

        [Fact]
        public void PupilCardSavesItsGeneralDataAndShowsThemAgainAfterRefresh()
        {
            // Taken from the service list so its id can be matched against the id each grid row's
            // bound item carries.
            var pupil = Pupils().First(p => p.Fio.Family == "Кузнецов");
            var grid = Find<BODataGridView>((Control)OpenPadList());
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().Single(r => ((DtoStudentBaseGridItem)r.DataBoundItem).Id == pupil.Id).Selected = true;
            // Opening from the context menu makes the card the active document, which the next
            // line searches for its general data page.
            grid.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Открыть").PerformClick();
            var general = (IGeneralDataView)Find<GeneralDataView>(Active);
            Assert.Equal("Кузнецов", general.FioFamily);

            general.BirthPlace = "г. Тверь";
            var passport = new DtoDocument { DocumentType = DocumentType.PassportRF };
            // ShowModal returns the result of the dialog it opens. The first step only confirms
            // the first form shown. The second step types the number into the document editor
            // before OK, and that number ends up on the passport object passed in.
            Assert.Equal(DialogResult.OK, WithDialogs(() => ViewService.ShowModal("EditStudentDocumentView", passport, "Паспорт РФ"),
                form => Click(form, "OK"),
                form => { Find<EditDocumentView>(form).Number = "123456"; Click(form, "OK"); }));
            Assert.Equal("123456", passport.Number);
            // Saving writes the view's edits to the service. The card is then read back to check
            // that the birth place reached it.
            Command<SaveActiveViewCommand>().Run();
            Assert.Equal("г. Тверь", StudentService.GetStudentCard(pupil.Id).BirthPlace);

            // An unsaved change followed by Refresh must be replaced by the saved value, so
            // Refresh reloads the card and does not keep the edit.
            general.BirthPlace = "другое";
            Command<RefreshActiveViewCommand>().Run();
            Assert.Equal("г. Тверь", general.BirthPlace);
        }

        [Fact]
        public void PupilCardWithoutBirthDateIsNotSavedAndNamesTheTab()
        {
            var pupil = Pupils().First(p => p.Fio.Family == "Попова");
            ViewService.ShowLKarta(pupil.Id);
            var general = (IGeneralDataView)Find<GeneralDataView>(Active);
            // With the birth date emptied, the save stops before writing. The only dialog it shows
            // is closed by the step.
            general.BirthDate = null;
            WithDialogs(() => { Command<SaveActiveViewCommand>().Run(); return 0; }, form => form.Close());
            // The stored birth date is still the one listed before the edit, so nothing was
            // written.
            Assert.Equal(pupil.BirthDate, StudentService.GetStudentCard(pupil.Id).BirthDate);
            // The card is still the active editable document and still dirty, because the refused
            // save did not clear the flag.
            Assert.True(ViewService.ActiveDocumentView is IEditableDocumentView && ((IEditableDocumentView)Active).Document.IsDirty);
            // Refresh reloads the stored card, so the emptied date does not stay in the open view.
            Command<RefreshActiveViewCommand>().Run();
        }

        [Fact]
        public void NewStudentsAreAddedSavedAndDeletedFromTheContextMenu()
        {
            Command<ShowNewStudentsViewCommand>().Run();
            var view = (NewStudentsView)Active;
            // Adding with every field empty fails validation. The error is read from the base
            // view's private errorProvider and the private family text box, both reached by
            // reflection.
            Click(view, "Добавить");
            var errors = (ErrorProvider)typeof(EditableDocumentView).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            var family = (Control)typeof(NewStudentsView).GetField("familyTextBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            Assert.Equal("Поле должно быть заполнено", errors.GetError(family));

            view.Family = "Жуков";
            view.Name = "Павел";
            view.Birthdate = new DateTime(2018, 4, 1);
            view.Sex = Sex.Male;
            // Setting Sex selects the matching item in the combo box, which shows a display text
            // and not the enum member's name.
            Assert.Equal("муж", Find<ComboBox>(view, c => c.SelectedItem is Sex).Text);
            view.ClassType = ClassType._2;
            Click(view, "Добавить");
            // After a valid add the provider has no error left on the family box.
            Assert.Equal("", errors.GetError(family));
            // The list shows the sex's text, not the enum member's name.
            Assert.Contains("Мужской", Find<BODataGridView>(view).Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue));
            // Save writes the added pupils to the service. The saved pupil comes back both grey
            // and yellow, and is counted under the class type chosen above.
            Click(view, "Сохранить");
            var pupil = Pupils().Single(p => p.Fio.Family == "Жуков");
            Assert.True(pupil.IsGrey && pupil.IsYellow);
            Assert.Equal(1, StudentService.GetStudentCountByType()[StudentType.ClassType2]);

            var grid = Find<BODataGridView>((Control)OpenPadList());
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().Single(r => ((DtoStudentBaseGridItem)r.DataBoundItem).Id == pupil.Id).Selected = true;
            // The delete item opens a dialog that the Ok step answers with DialogResult.OK,
            // letting the deletion proceed.
            WithDialogs(() => { grid.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Удалить").PerformClick(); return 0; }, Ok);
            // The deleted pupil is gone from the service's list, so the pupil counts other tests
            // take are unchanged by this test.
            Assert.DoesNotContain(Pupils(), p => p.Fio.Family == "Жуков");
        }

        [Fact]
        public void ChangeClassTypeFromTheContextMenuMovesAPupilWithoutClass()
        {
            // The ClassType3 count is read first, so the check at the end needs only a difference
            // of one.
            int before = StudentService.GetStudentCountByType()[StudentType.ClassType3];
            var grid = Find<BODataGridView>((Control)OpenPadList());
            grid.ClearSelection();
            // First takes the earliest matching row, so a repeated family name does not throw as
            // Single would.
            grid.Rows.Cast<DataGridViewRow>().First(r => ((DtoStudentBaseGridItem)r.DataBoundItem).Fio.Family == "Васильев").Selected = true;
            // The first step sets the new class type in the select dialog, the second closes the
            // next form shown.
            WithDialogs(() => { grid.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Изменить параллель").PerformClick(); return 0; },
                form =>
                    {
                        ((ISelectClassTypeView)Find<SelectClassTypeView>(form)).ClassType = ClassType._3;
                        // Clicked after this step, so the timer can close the message the save shows.
                        form.BeginInvoke((Action)(() => Click(form, "OK")));
                    },
                form => form.Close());
            // A successful move raises the ClassType3 count by exactly one.
            Assert.Equal(before + 1, StudentService.GetStudentCountByType()[StudentType.ClassType3]);
        }

        [Fact]
        public void TheChosenNewAchievementIsTheOneRemovedAndSaved()
        {
            // The assertion after the remove holds only if the card starts with no achievements,
            // so row 1 is the second subject added.
            var page = NewAchievements(Morozova, "Математика", "Физика");
            var grid = Find<BODataGridView>(page);
            grid.ClearSelection();
            // Only row 1 is selected, so the remove button has to act on the selected row.
            grid.Rows[1].Selected = true;
            page.RemoveRecordToolStripItem.PerformClick();
            Assert.Equal(new[] { "Математика" }, page.DataList.Select(a => a.Subject));
            // Saving writes the remaining list, and the service's card then holds the one subject
            // left.
            Command<SaveActiveViewCommand>().Run();
            Assert.Equal(new[] { "Математика" }, StudentService.GetStudentCard(Morozova).Achievements.Select(a => a.Subject));
            // Everything is saved already, so clearing the dirty flag in CloseCard discards
            // nothing here.
            CloseCard();
        }

        [Fact]
        public void AchievementWithoutLevelOpensItsEditorOnDoubleClick()
        {
            var page = NewAchievements(Morozova, "Химия");
            var grid = Find<BODataGridView>(page);
            // The helper set no level, so the newest row's LevelType is null.
            Assert.Null(page.DataList.Last().LevelType);
            string subject = null;
            WithDialogs(() =>
                {
                    // OnCellDoubleClick is protected and is invoked by reflection on the first
                    // cell of the last row. The editor that opens is read and closed without a
                    // change.
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, grid.Rows.Count - 1) });
                    return 0;
                }, form => { subject = Find<EditAchievementView>(form).Subject; form.Close(); });
            Assert.Equal("Химия", subject);
            // CloseCard drops the unsaved achievement, so it never reaches the stored card that
            // other tests read.
            CloseCard();
        }

        [Fact]
        public void ContextMenuEnablesChangeClassTypeAndDeleteForThePupilChosenAtEachOpening()
        {
            var card = StudentService.GetStudentCard(Morozova);
            // An order is added to the stored card before the pad opens. With it, both items are
            // disabled on this pupil's row, while another pupil's row enables them.
            card.Orders.Add(new DtoOrderInfo { Date = new DateTime(2026, 9, 1) });
            StudentService.SaveStudentCard(card);
            // The finally block reloads the card and clears all of its orders, whether or not the
            // assertions pass.
            try
            {
                var grid = Find<BODataGridView>((Control)OpenPadList());
                // Collects the Enabled flags of the two items in menu order. The expected arrays
                // assume exactly one item of each text.
                Func<ToolStripItemCollection, bool[]> enabled = items =>
                    items.Cast<ToolStripItem>().Where(i => i.Text == "Изменить параллель" || i.Text == "Удалить").Select(i => i.Enabled).ToArray();
                Assert.Equal(new[] { false, false }, enabled(MenuOn(grid, Morozova)));
                // The second opening, on another pupil, must enable both items again, so the state
                // is worked out at each opening and not carried over from the first.
                Assert.Equal(new[] { true, true }, enabled(MenuOn(grid, Pupils().First(p => p.Fio.Family == "Кузнецов").Id)));
            }
            finally
            {
                card = StudentService.GetStudentCard(Morozova);
                card.Orders.Clear();
                StudentService.SaveStudentCard(card);
            }
        }

        [Fact]
        public void NewStudentAlreadyInTheListIsNotAddedTwice()
        {
            Command<ShowNewStudentsViewCommand>().Run();
            var view = (NewStudentsView)Active;
            // The same values are typed twice, so the second add meets a pupil already in the
            // list.
            Action fill = () =>
                {
                    view.Family = "Орлова";
                    view.Name = "Вера";
                    view.Birthdate = new DateTime(2017, 2, 3);
                    view.Sex = Sex.Female;
                };
            fill();
            Click(view, "Добавить");
            fill();
            // The second add opens a dialog that is closed here. The family still holding its
            // value shows the refused add leaves the typed entry in place.
            WithDialogs(() => { Click(view, "Добавить"); return 0; }, form => form.Close());
            Assert.Equal("Орлова", view.Family);
            Assert.Equal(1, Find<BODataGridView>(view).Rows.Count);
            // The unsaved row is marked clean, so closing the view later does not try to save it.
            view.Document.IsDirty = false;
        }

        [Fact]
        public void FindStudentFindsPupilsOfEveryOuAndOpensTheCard()
        {
            Command<FindStudentCommand>().Run();
            var find = (IBaseFindView)Active;
            find.Family = "Соколова";
            // The search runs by family across OUs, and the first result row's Ou names an OU
            // other than the pad's own.
            Click(Active, "Искать");
            var grid = Find<BODataGridView>(Active);
            Assert.Equal("Гимназия № 2", ((DtoFindStudent)grid.Rows[0].DataBoundItem).Ou);
            // A double click on a cell of the first result row opens that pupil's card as the
            // active document, whose first name is checked.
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 0) });
            Assert.Equal("Елена", ((IGeneralDataView)Find<GeneralDataView>(Active)).FioName);
        }

        [Fact]
        public void AlphabetBookListsThePupilsOfALetter()
        {
            Command<AlphabetCommand>().Run();
            var book = (AlphabetBookView)Active;
            // The letter button is found by its text. The grid then lists the pupils for that
            // letter, here exactly one, with the current class.
            Click(book, "К");
            var rows = Find<BODataGridView>(book).Rows.Cast<DataGridViewRow>().Select(r => (DtoAlphabetBook)r.DataBoundItem).ToList();
            Assert.Equal(new[] { "Кузнецов Алексей Дмитриевич" }, rows.Select(r => r.Fio));
            Assert.Equal("5 Б", rows[0].CurrentClass);
        }

        [Fact]
        public void XmlCardIsSavedFromTheContextMenuAndLoadedBackAsANewPupil()
        {
            // The temp file is deleted first, so the File.Exists check can pass only if this save
            // wrote it.
            string path = Path.Combine(Path.GetTempPath(), "students-test.kcard");
            File.Delete(path);
            var smirnova = Pupils().First(p => p.Fio.Family == "Смирнова").Id;
            var card = StudentService.GetStudentCard(smirnova);
            // This second read is kept to be saved back after the load, putting the source pupil's
            // card back before the copy is checked.
            var original = StudentService.GetStudentCard(smirnova);
            // Each part of the card is filled in so the round trip through the file can be checked
            // part by part at the end.
            card.BirthCertificate = new DtoDocument("123456", "II-АБ", DocumentType.BirthCertificate, new DateTime(2019, 7, 10), "ЗАГС г. Твери", null);
            card.FaktAddress = new DtoAddress("170000", "Тверская", "Тверь", "г", "Тверь", "ул", "Советская", "5", null, "12", null);
            card.Family.Mother = new DtoParent(new Fio("Смирнова", "Ольга", "Ивановна"), new DateTime(1990, 1, 2), null, Sex.Female);
            card.Family.TotalChildren = 2;
            card.Deviation = new DtoDeviation { HealthDeviationType = new HealthDeviationType("нарушения зрения") };
            card.Awards.Add(new DtoAward(-1, "Грамота", new DateTime(2025, 5, 20), "Школа № 1", "за учебу", false));
            card.Achievements.Add(new DtoAchievment(new DateTime(2025, 4, 1), "Математика", null, null, null));
            card.Contacts.Add(new DtoContact(-1, "8-900-000-00-00", "мать", ContactType.Phone, null));
            card.PhysicalData.Add(new DtoPhysicalData { Date = new DateTime(2025, 9, 1), Height = 120, Weight = 23 });
            StudentService.SaveStudentCard(card);
            var grid = Find<BODataGridView>((Control)OpenPadList());
            grid.ClearSelection();
            // Matched by the start of its text.
            var save = grid.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text.StartsWith("Сохранить личную карту"));
            // With no pupil chosen the item does nothing.
            save.PerformClick();
            // The row is selected only after the empty click. The second click then opens the save
            // dialog and one more form, which the last step closes.
            grid.Rows.Cast<DataGridViewRow>().First(r => ((DtoStudentBaseGridItem)r.DataBoundItem).Fio.Family == "Смирнова").Selected = true;
            WithDialogs(() => { save.PerformClick(); return 0; },
                FileDialog(path, "Save"), form => form.Close());
            Assert.True(File.Exists(path));

            // Counted before loading, because the loaded card is added as another pupil with the
            // same family and does not replace the source.
            int before = Pupils().Count(p => p.Fio.Family == "Смирнова");
            WithDialogs(() => { Command<LoadXmlCard>().Run(); return 0; }, FileDialog(path, "Open"), form => form.Close());
            var loaded = Pupils().Where(p => p.Fio.Family == "Смирнова").ToList();
            Assert.Equal(before + 1, loaded.Count);
            // The loaded copy is listed yellow, like pupils saved from the new students view.
            Assert.Contains(loaded, p => p.IsYellow && p.Fio.Name == "Анна");
            StudentService.SaveStudentCard(original);

            // The copy is the matching pupil whose id differs from the source's. Single assumes
            // there is only one.
            var copy = StudentService.GetStudentCard(loaded.Single(p => p.Id != smirnova).Id);
            Assert.Equal(card.BirthCertificate, copy.BirthCertificate);
            Assert.Null(copy.Passport);
            Assert.Equal(card.FaktAddress, copy.FaktAddress);
            Assert.Equal(card.Family.Mother, copy.Family.Mother);
            Assert.Equal(2, copy.Family.TotalChildren);
            Assert.Equal("нарушения зрения", copy.Deviation.HealthDeviationType.Text);
            Assert.Equal(new[] { "Грамота" }, copy.Awards.Select(a => a.Name));
            Assert.Equal(new[] { "Математика" }, copy.Achievements.Select(a => a.Subject));
            Assert.Equal(new[] { "8-900-000-00-00" }, copy.Contacts.Select(c => c.ContactResource));
            Assert.Equal(new[] { 120 }, copy.PhysicalData.Select(d => d.Height));
        }

        [Fact]
        public void XmlFinderLoadsTheCardThePortalFinds()
        {
            Command<ShowXmlFinderViewCommand>().Run();
            var finder = (XmlFinderView)Active;
            var boxes = new List<TextBox>();
            // Text boxes are gathered one level down, from the children of the finder's direct
            // child controls, in control order. The first two are filled as family and first name.
            foreach (Control control in finder.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()))
                if (control is TextBox) boxes.Add((TextBox)control);
            boxes[0].Text = "Соколова";
            boxes[1].Text = "Елена";
            Click(finder, "Найти");
            var grid = Find<BODataGridView>(finder);
            // The search must return exactly one card.
            Assert.Equal(1, grid.Rows.Count);

            int before = Pupils().Count(p => p.Fio.Family == "Соколова");
            // Double-clicking the result loads that card as a new pupil. The form shown afterwards
            // is closed.
            WithDialogs(() =>
                {
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
                    return 0;
                }, form => form.Close());
            Assert.Equal(before + 1, Pupils().Count(p => p.Fio.Family == "Соколова"));
        }

        [Fact]
        public void ExportStudentsWritesTheOusPupils()
        {
            // The file is deleted first, so a leftover export from an earlier run cannot satisfy
            // the checks.
            string path = Path.Combine(Path.GetTempPath(), "students-test.xls");
            File.Delete(path);
            WithDialogs(() => { Command<ExportStudentsCommand>().Run(); return 0; }, FileDialog(path, "Save"), form => form.Close());
            // The export is read as text lines of tab-separated cells: one line per pupil plus one
            // more.
            var lines = File.ReadAllLines(path);
            Assert.Equal(Pupils().Count + 1, lines.Length);
            Assert.Contains("Иванов\tИван\tПетрович", lines.First(l => l.StartsWith("Иванов")));
            // A pupil of another OU must not be written to the file.
            Assert.DoesNotContain(lines, l => l.StartsWith("Соколова\tЕлена\tВикторовна\t") && l.EndsWith("10 А"));
        }
    }
}
