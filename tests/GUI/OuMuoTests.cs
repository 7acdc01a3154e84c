/*
 * Drives the OU and MUO screens end to end. Each test runs a menu command, takes the view that the
 * ViewService made active, and changes it through its controls or view interfaces. It then checks
 * the result both in the view and by reading back through IOuService or IMuoService. Forms opened
 * during a step are answered by the handlers passed to WithDialogs after the action, in the order
 * the forms appear. Protected grid and tree mouse handlers and one private drop method are reached
 * by reflection. The constructor resets the shared context and closes open views, so the tests do
 * not rely on each other's order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.FilialHierarchy;
using Contracts.DTO.OuPassport;
using Contracts.Services;
using GUI.Core.Commands;
using GUI.Core.Services;
using GUI.Core.Views;
using GUI.Core.Views.CreateNewOu;
using GUI.Core.Views.FilialHierarchy;
using GUI.Core.Views.OuList;
using GUI.Core.Views.MuoPassport;
using GUI.Core.Views.MuoPassport.MuoMain;
using GUI.Core.Views.OuPassport;
using GUI.Core.Views.OuPassport.AdditionalInfo;
using GUI.Core.Views.OuPassport.Codes;
using GUI.Core.Views.OuPassport.OuDocument;
using GUI.Core.Views.OuPassport.OuMain;
using GUI.Core.Views.OuPassport.OuPassport;
using GUI.Core.Views.Vacancy;
using Xunit;
using static Tests.GUI.StartTests;

namespace Tests.GUI
{
    /// <summary>
    /// The OU and MUO jobs from their menu commands, as the program joins them from App.config,
    /// against the server stand-in's data.
    /// </summary>
    [Collection("Spring context")]
    public class OuMuoTests
    {
        /// <summary>
        /// Each test starts in the first MUO's first school at the machine's time with no view
        /// open (unsaved changes dropped): other tests of the collection may leave them changed.
        /// </summary>
        public OuMuoTests()
        {
            ContextService.ResetNow();
            // Every test begins on OU 101, which the hierarchy tests below also use as the school
            // that owns filials.
            ContextService.ChangeOu(101);
            // The four No answers cover up to four views that ask whether to save, so their edits
            // are dropped rather than written into the shared data.
            Action<Form> no = form => form.DialogResult = DialogResult.No;
            WithDialogs(() => ViewService.CloseAllViews(), no, no, no, no);
        }

        private static IViewService ViewService
        {
            // The service is looked up by name in the context that Start returns, on each access,
            // rather than held in a field.
            get { return (IViewService)Start()["ViewService"]; }
        }

        private static Button OkButton(Form form)
        {
            // The button is matched by its caption, so any dialog these tests confirm must have a
            // button reading exactly OK.
            return Find<Button>(form, b => b.Text == "OK");
        }

        /// <summary>A double click on a row of a grid view, as the grid raises it.</summary>
        private static void DoubleClickRow(Control view, int row)
        {
            // OnCellDoubleClick is protected, so it is invoked by reflection with column 1 and the
            // given row. This raises the grid's CellDoubleClick handlers as a real double click
            // does, without a shown window or mouse input.
            typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(Find<DataGridView>(view), new object[] {new DataGridViewCellEventArgs(1, row)});
        }

        [Fact]
        public void OuListShowsTheMuosOusAndAStatusChangeIsSaved()
        {
            Command<ShowOuListCommand>().Run();
            var list = (BaseGridView<DtoOu, OuListViewPresenter>)ViewService.ActiveDocumentView;
            // Comparing the two id sequences checks both which OUs the list holds and their order.
            Assert.Equal(Service<IOuService>("OuService").GetCurrentRegionOus().Select(o => o.Id), list.DataList.Select(o => o.Id));
            // The index in DataList is passed as the grid row below, which holds only while grid
            // rows follow DataList order.
            int row = list.DataList.ToList().FindIndex(o => o.Id == 102);

            // The double click opens the OU's status history as a form. The handler adds a row,
            // makes it a Closed status and confirms with OK.
            WithDialogs(() => { DoubleClickRow(list, row); return 0; }, form =>
                {
                    var statuses = Find<BaseGridView<DtoOuStatus, OuStatusViewPresenter>>(form);
                    statuses.AddRecordToolStripItem.PerformClick();
                    // AddRecord appends, so Last() is the row it has just made.
                    statuses.DataList.Last().ChangeDate = new DateTime(2026, 1, 10);
                    statuses.DataList.Last().Status = OuStatuses.Closed;
                    OkButton(form).PerformClick();
                });

            var saved = list.DataList.Single(o => o.Id == 102);
            Assert.Equal(OuStatuses.Closed, saved.Status);
            // Closing the status also clears IsActive on the record the list shows once the form
            // has closed.
            Assert.False(saved.IsActive);
            Command<CloseActiveDocumentCommand>().Run();
        }

        [Fact]
        public void FilialDocumentIsEditedFromTheHierarchy()
        {
            Command<ShowFilialsHierarchyCommand>().Run();
            var view = (FilialHierarchyView)ViewService.ActiveDocumentView;
            var tree = Find<TreeView>(view);
            // The first root node holds the schools. School 101 is found among its children, and
            // the school's first child is taken as its filial, which the next assert checks.
            var school = tree.Nodes[0].Nodes.Cast<FilialHierarchyTreeNode>().Single(n => n.Filial.Id == 101);
            var filial = (FilialHierarchyTreeNode)school.Nodes[0];
            Assert.Equal(OuFilialHierarchyType.Filial, filial.Filial.Type);

            WithDialogs(() =>
                {
                    // OnNodeMouseDoubleClick is protected. It is invoked with a left-button double
                    // click (clicks = 2) on the filial node, which opens that filial's document
                    // editor.
                    typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(tree, new object[] {new TreeNodeMouseClickEventArgs(filial, MouseButtons.Left, 2, 0, 0)});
                    return 0;
                }, form =>
                {
                    // GivenBy and NumberDoc in the editor come back from the service as WhoGaveIt
                    // and Number.
                    Find<EditOuDocumentView>(form).GivenBy = "Министерство образования";
                    Find<EditOuDocumentView>(form).NumberDoc = "77";
                    OkButton(form).PerformClick();
                });

            var document = Service<IMuoService>("MuoService").GetFilialDocument(filial.Filial.Id);
            Assert.Equal("Министерство образования", document.WhoGaveIt);
            Assert.Equal("77", document.Number);
            Command<CloseActiveDocumentCommand>().Run();
        }

        /// <summary>
        /// The data file's server type, switched for one test: the copy command takes the OU's or
        /// the MUO's service by it.
        /// </summary>
        private static void WithServerType(ApplicationServerType type, Action action)
        {
            // The property is set by reflection, so this works even though ServerType is not set
            // through ordinary code here. The old value is read first so it can be restored.
            var property = typeof(Server.ServerData).GetProperty("ServerType");
            var old = Server.ServerData.Instance.ServerType;
            property.SetValue(Server.ServerData.Instance, type);
            try
            {
                action();
            }
            finally
            {
                // Restoring in finally keeps a failing action from leaving the server type
                // switched for the tests that follow.
                property.SetValue(Server.ServerData.Instance, old);
            }
        }

        private static void CopyPropertiesConfirmed()
        {
            // The copy opens one form, answered with OK so that the copy goes ahead.
            WithDialogs(() => { Command<CopyPropertiesCommand>().Run(); return 0; },
                form => form.DialogResult = DialogResult.OK);
        }

        [Fact]
        public void CopyPropertiesOnAnOuServerGivesTheOuLastYearsProperties()
        {
            var ouService = Service<IOuService>("OuService");
            long ouId = ContextService.OuId;
            long current = ContextService.StudyYearId;
            long previous = Server.ServerData.Instance.PreviousStudyYear.Id;
            // Reads one study year's general property values in the service's order, so the two
            // years compare value by value.
            Func<long, string[]> values = year => ouService.GetPropertiesForFolder(ouId, OuPropertyFolder.GeneralProperties, year).Select(p => p.Data).ToArray();
            // The years must differ first, otherwise the final check could pass with no copy made.
            Assert.NotEqual(values(previous), values(current));

            WithServerType(ApplicationServerType.Ou, CopyPropertiesConfirmed);

            // After the copy, the current year holds exactly the previous year's values.
            Assert.Equal(values(previous), values(current));
        }

        [Fact]
        public void CopyPropertiesOnAMuoServerGivesTheMuoLastYearsProperties()
        {
            var muoService = Service<IMuoService>("MuoService");
            long muoId = ContextService.MuoId;
            long current = ContextService.StudyYearId;
            long previous = Server.ServerData.Instance.PreviousStudyYear.Id;
            // The MUO folder is searched only among the root folder's direct children; First
            // throws if it is not there.
            var folder = muoService.GetRootPropertyFolder().Children.First(f => f.Key == MuoPropertyFolder.Rik76Table4);
            Func<long, string[]> values = year => muoService.GetPropertiesForFolder(muoId, folder, year).Select(p => p.Data).ToArray();
            Assert.NotEqual(values(previous), values(current));

            WithServerType(ApplicationServerType.Muo, CopyPropertiesConfirmed);

            Assert.Equal(values(previous), values(current));
        }

        private static void Save()
        {
            // Save and Refresh act on whatever view is active, so the caller's view must be in
            // front.
            Command<SaveActiveViewCommand>().Run();
        }

        private static void Refresh()
        {
            Command<RefreshActiveViewCommand>().Run();
        }

        [Fact]
        public void OuPassportSavesItsSectionsAndAnEmptyNameIsRefused()
        {
            Command<ShowOuPassportCommand>().Run();
            var view = (OuPassportView)ViewService.ActiveDocumentView;
            IOuMainView main = Find<OuMainView>(view);
            IAdditioanlInfoView info = Find<AdditionalInfoView>(view);
            // The original short name is kept so the finally block can save it back, since this
            // test writes data that other tests read.
            string name = main.OuShortName;
            try
            {
                main.OuShortName = name + " им. А. С. Пушкина";
                info.Phone = "8 (800) 100-20-30";
                Save();
                // Blanking the name without saving and then refreshing shows that Refresh reloads
                // the stored values instead of keeping the edit.
                main.OuShortName = "";
                Refresh();

                Assert.Equal(name + " им. А. С. Пушкина", main.OuShortName);
                Assert.Equal("8 (800) 100-20-30", info.Phone);
                Assert.Equal(main.OuShortName, Service<IOuService>("OuService").GetCurrent().ShortName);

                // A name of one space is refused on save. The message is answered with OK, the
                // document stays dirty, and the stored name stays the one saved above.
                main.OuShortName = " ";
                WithDialogs(() => { Save(); return 0; }, form => form.DialogResult = DialogResult.OK);
                Assert.True(view.Document.IsDirty);
                Assert.Equal(name + " им. А. С. Пушкина", Service<IOuService>("OuService").GetPassport(ContextService.OuId).GeneralData.ShortName);
            }
            finally
            {
                main.OuShortName = name;
                Save();
                Command<CloseActiveDocumentCommand>().Run();
            }
        }

        [Fact]
        public void OuDescriptionMarksAWrongValueAndSavesARightOne()
        {
            Command<ShowDescriptionViewCommand>().Run();
            var view = (OuDescriptionView)ViewService.ActiveDocumentView;
            var tree = Find<TreeView>(view);
            var grid = Find<DataGridView>(view);
            // The general properties node is found by the folder kept in its Tag. Selecting it
            // loads that folder's properties into CurrentProperties and the grid.
            var general = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => ((DtoPropertyFolder)n.Tag).Key == OuPropertyFolder.GeneralProperties);
            tree.SelectedNode = general;
            // The same index serves as the grid row here and as the position in the service's list
            // at the end, so all three are taken to share one order.
            int row = view.CurrentProperties.ToList().FindIndex(p => p.OuPropertyType.Key == OuPropertyType.BuildingCount);

            // A non-numeric building count marks the folder's node red; entering a number clears
            // the mark.
            grid.Rows[row].Cells[1].Value = "много";
            Assert.Equal(System.Drawing.Color.Red, general.ForeColor);
            grid.Rows[row].Cells[1].Value = "4";
            Assert.NotEqual(System.Drawing.Color.Red, general.ForeColor);
            Save();

            var saved = Service<IOuService>("OuService").GetPropertiesForFolder(ContextService.OuId, OuPropertyFolder.GeneralProperties, ContextService.StudyYearId);
            Assert.Equal("4", saved[row].Data);
            Command<CloseActiveDocumentCommand>().Run();
        }

        [Fact]
        public void VacancyIsAddedEditedAndSaved()
        {
            Command<ShowOuVacancyCommand>().Run();
            var view = (OuVacancyView)ViewService.ActiveDocumentView;
            // The new vacancy is appended, so count is its row index for the double click below.
            int count = view.DataList.Count;

            WithDialogs(() => { view.AddRecordToolStripItem.PerformClick(); return 0; }, form =>
                {
                    IEditVacancyView editor = Find<EditVacancyView>(form);
                    editor.VacancyType = "Русский язык";
                    editor.BaseHours = 18;
                    editor.BeginDate = ContextService.Now.Date;
                    OkButton(form).PerformClick();
                });
            // A double click on row count reopens the record just added, to edit its extra hours.
            WithDialogs(() => { DoubleClickRow(view, count); return 0; }, form =>
                {
                    IEditVacancyView editor = Find<EditVacancyView>(form);
                    editor.AdvHours = 2;
                    OkButton(form).PerformClick();
                });
            Save();
            // Refresh after Save reloads from the store, so the asserts below check saved values,
            // not the edits still held in the view.
            Refresh();

            // Single also fails if a vacancy with this subject already existed before the test.
            var vacancy = view.DataList.Single(v => v.SubjectVacancyType.Text == "Русский язык");
            Assert.Equal(count + 1, view.DataList.Count);
            Assert.Equal(18, vacancy.BaseHours);
            Assert.Equal(2, vacancy.AdvHours);
            Command<CloseActiveDocumentCommand>().Run();
        }

        /// <summary>
        /// Numbers typed over a box's text in one change, as a user types over the selected text.
        /// </summary>
        [Fact]
        public void TypedVacancyNumbersAreKept()
        {
            Command<ShowOuVacancyCommand>().Run();
            var view = (OuVacancyView)ViewService.ActiveDocumentView;

            WithDialogs(() => { view.AddRecordToolStripItem.PerformClick(); return 0; }, form =>
                {
                    var editor = Find<EditVacancyView>(form);
                    ((IEditVacancyView)editor).VacancyType = "Физика";
                    // The Text of the NumericUpDown's inner TextBox is written instead of Value,
                    // as typing does. The check is that typed text reaches the record when OK is
                    // pressed.
                    Find<TextBox>(Find<NumericUpDown>(editor, b => b.Name == "advHoursNumericUpDown")).Text = "3";
                    Find<TextBox>(Find<NumericUpDown>(editor, b => b.Name == "roomsNumericUpDown")).Text = "10";
                    OkButton(form).PerformClick();
                });

            var vacancy = view.DataList.Last();
            // The literal array is double[], so 10 is compared as 10.0.
            Assert.Equal(new[] {3.0, 10}, new[] {vacancy.AdvHours, vacancy.Rooms});
            // The new vacancy was never saved, so closing asks; No discards it.
            WithDialogs(() => { Command<CloseActiveDocumentCommand>().Run(); return 0; }, form => form.DialogResult = DialogResult.No);
        }

        [Fact]
        public void NewVacancyWithoutItsSubjectIsRefused()
        {
            Command<ShowOuVacancyCommand>().Run();
            var view = (OuVacancyView)ViewService.ActiveDocumentView;
            int count = view.DataList.Count;
            bool stayed = false;

            // The first handler presses OK with no subject chosen. The second takes the next form,
            // records whether it is still visible, and cancels it. If stayed ends up true, OK did
            // not close the editor.
            WithDialogs(() => { view.AddRecordToolStripItem.PerformClick(); return 0; },
                form => OkButton(form).PerformClick(),
                form => { stayed = form.Visible; form.DialogResult = DialogResult.Cancel; });

            Assert.True(stayed);
            // The refused record must not reach the list either.
            Assert.Equal(count, view.DataList.Count);
            Command<CloseActiveDocumentCommand>().Run();
        }

        [Fact]
        public void MuoPassportIsEditedAndSaved()
        {
            Command<ShowMuoPassportCommand>().Run();
            var view = (MuoPassportView)ViewService.ActiveDocumentView;
            IMuoMainView main = Find<MuoMainView>(view);

            main.BossFio = "Кузнецова Ирина Владимировна";
            Save();
            // Clearing the field and refreshing shows that the value shown comes from storage.
            main.BossFio = "";
            Refresh();

            Assert.Equal("Кузнецова Ирина Владимировна", main.BossFio);
            Assert.Equal("Кузнецова Ирина Владимировна", Service<IMuoService>("MuoService").GetPassport(ContextService.MuoId).Main.BossFio);
            Command<CloseActiveDocumentCommand>().Run();
        }

        [Fact]
        public void NewOuIsInTheOuComboBoxAndAnEmptyNameIsRefused()
        {
            // The command is fetched before the OU is created, so the combo box checked at the end
            // is that existing command's, which must pick up the new OU.
            var ouCommand = Command<OuCommand>();
            int count = Service<IOuService>("OuService").GetCurrentRegionOus().Count;
            bool stayed = false;

            WithDialogs(() => { Command<CreateNewOuCommand>().Run(); return 0; },
                form => OkButton(form).PerformClick(),
                form =>
                {
                    // The first OK with empty names must leave the form open; the same form is
                    // then filled and confirmed.
                    stayed = form.Visible;
                    var view = Find<CreateNewOuView>(form);
                    Find<TextBox>(view).Text = "Муниципальное общеобразовательное учреждение \"Средняя общеобразовательная школа № 5\"";
                    // The short name's box is told apart by lying below Y = 20.
                    Find<TextBox>(view, t => t.Location.Y > 20).Text = "Школа № 5";
                    OkButton(form).PerformClick();
                });

            Assert.True(stayed);
            Assert.Equal(count + 1, Service<IOuService>("OuService").GetCurrentRegionOus().Count);
            Assert.Contains(ouCommand.Combobox.Items.Cast<DtoOu>(), o => o.ShortName == "Школа № 5");
        }

        [Fact]
        public void StatusWithoutItsStatusKeepsTheHistoryUnsaved()
        {
            var ou = Service<IOuService>("OuService").GetCurrentRegionOus().First();
            int count = Service<IOuService>("OuService").GetStatuses(ou.Id).Count;
            bool stayed = false;

            // ShowModal is given the OU directly, so the status history opens without the list.
            // Its result is what WithDialogs returns.
            WithDialogs(() => ViewService.ShowModal(new BaseGridView<DtoOuStatus, OuStatusViewPresenter>(), ou),
                form =>
                {
                    var statuses = Find<BaseGridView<DtoOuStatus, OuStatusViewPresenter>>(form);
                    statuses.AddRecordToolStripItem.PerformClick();
                    // The new row has a date but no Status, so OK is refused and a second form
                    // appears.
                    statuses.DataList.Last().ChangeDate = new DateTime(2026, 2, 1);
                    OkButton(form).PerformClick();
                },
                form => { stayed = form.Visible; form.DialogResult = DialogResult.Cancel; });

            Assert.True(stayed);
            // Cancelling after the refusal leaves the stored history at its old size.
            Assert.Equal(count, Service<IOuService>("OuService").GetStatuses(ou.Id).Count);
        }

        /// <summary>A drop of one node of the filials' tree on another, as the tree raises it.</summary>
        private static void Drop(FilialHierarchyView view, long what, long where)
        {
            var nodes = new System.Collections.Generic.List<FilialHierarchyTreeNode>();
            Action<TreeNodeCollection> walk = null;
            // walk descends every level, so nodes holds the whole tree depth first. Every node
            // must be a FilialHierarchyTreeNode, or the foreach cast throws.
            walk = collection => { foreach (FilialHierarchyTreeNode node in collection) { nodes.Add(node); walk(node.Nodes); } };
            walk(Find<TreeView>(view).Nodes);
            // tryDrop is private and takes the dragged and the target filial, not their nodes; the
            // first node with each id is used.
            typeof(FilialHierarchyView).GetMethod("tryDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(view, new object[] {nodes.First(n => n.Filial.Id == what).Filial, nodes.First(n => n.Filial.Id == where).Filial});
        }

        private static DtoFilialsHierarchy OuNode(long id)
        {
            // Looks only at the hierarchy's top-level OUs, so a filial's id gives null.
            return Service<IMuoService>("MuoService").GetFilialsHierarchy().Ous.SingleOrDefault(o => o.Id == id);
        }

        [Fact]
        public void FilialBecomesAnOuAndAgainAFilialButAnOuWithFilialsDoesNot()
        {
            Command<ShowFilialsHierarchyCommand>().Run();
            var view = (FilialHierarchyView)ViewService.ActiveDocumentView;
            long muo = ContextService.MuoId;
            Action<Form> ok = form => form.DialogResult = DialogResult.OK;

            // OU 101 has filials, so dropping it on 102 is refused: 101 stays at the top level and
            // 102 is not moved under it.
            WithDialogs(() => { Drop(view, 101, 102); return 0; }, ok);
            Assert.Null(OuNode(101).Ous.SingleOrDefault(o => o.Id == 102));
            Assert.NotNull(OuNode(101));

            // Dropping filial 104 on the MUO's own id makes it a top-level OU.
            WithDialogs(() => { Drop(view, 104, muo); return 0; }, ok);
            Assert.Equal(OuFilialHierarchyType.Ou, OuNode(104).Type);

            // Dropping 104 back on 101 opens a document editor; the number typed there becomes the
            // new filial's document number.
            WithDialogs(() => { Drop(view, 104, 101); return 0; }, form =>
                {
                    Find<EditOuDocumentView>(form).NumberDoc = "12";
                    OkButton(form).PerformClick();
                });
            Assert.Null(OuNode(104));
            Assert.Equal(OuFilialHierarchyType.Filial, OuNode(101).Ous.Single(o => o.Id == 104).Type);
            Assert.Equal("12", Service<IMuoService>("MuoService").GetFilialDocument(104).Number);
            Command<CloseActiveDocumentCommand>().Run();
        }

        [Fact]
        public void ClosedVacanciesShowOnlyWhenAsked()
        {
            Command<ShowOuVacancyCommand>().Run();
            var view = (OuVacancyView)ViewService.ActiveDocumentView;
            var now = ContextService.Now;
            // A vacancy counts as open when it has no period, no end date, or an end no earlier
            // than now.
            Assert.All(view.DataList, v => Assert.True(v.Period == null || v.Period.EndDate == null || v.Period.EndDate >= now));

            // The button toggles: the first click adds ended vacancies, and the second hides them
            // again.
            view.ShowCloseVacancyButton.PerformClick();
            Assert.Contains(view.DataList, v => v.Period != null && v.Period.EndDate < now);
            view.ShowCloseVacancyButton.PerformClick();
            Assert.DoesNotContain(view.DataList, v => v.Period != null && v.Period.EndDate < now);
            Command<CloseActiveDocumentCommand>().Run();
        }

        [Fact]
        public void WrongInnKeepsTheOuPassportUnsaved()
        {
            Command<ShowOuPassportCommand>().Run();
            var view = (OuPassportView)ViewService.ActiveDocumentView;
            var codes = Find<BaseGridView<DtoCode, CodesViewPresenter>>(view);
            var inn = codes.DataList.Single(c => c.Code == OuPassportCode.Inn);
            try
            {
                // These INN and KPP values are refused on save. The message is answered with OK,
                // and the stored INN stays null.
                inn.Value = "1234567890";
                codes.DataList.Single(c => c.Code == OuPassportCode.Kpp).Value = "123456789";
                WithDialogs(() => { Save(); return 0; }, form => form.DialogResult = DialogResult.OK);

                Assert.Null(Service<IOuService>("OuService").GetPassport(ContextService.OuId).Codes.INN);
            }
            finally
            {
                Command<CloseActiveDocumentCommand>().Run();
            }
        }
    }
}
