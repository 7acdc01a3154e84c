/*
 * Shows all tests for the current application server in a grid and opens modal views through
 * ViewService for adding, editing and deleting tests and for the per-subject participant,
 * mark-editing and mark-import screens. The current user's privileges decide whether the grid is
 * read-only and which context-menu items are enabled. Each time the context menu opens, it
 * rebuilds the subject dropdowns for the single selected test. Each subject item carries a
 * DtoTestSubject tag, and the click handlers pass that tag to the modal view. TestColorer greys
 * out the text of tests that are no longer editable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Test;
using Contracts.Services;
using Contracts.Utils;
using VelneLin;
using System.Linq;
using Client;

namespace GUI.Core.Views.Test
{
    /// <summary>
    /// Grid presenter for DtoTest rows. The base class owns the view field and calls the overridden
    /// load, click and double-click hooks below.
    /// </summary>
    public class TestsViewPresenter : BaseGridViewPresenter<DtoTest>
    {
        /// <summary>
        /// Injected service. Its getter is private, and it is read only in ReallyLoadDocument to
        /// pick the application server id.
        /// </summary>
        public IContextService ContextService { private get; set; }
        /// <summary>
        /// Injected service that supplies the full test list for loading and performs deletion.
        /// </summary>
        public ITestService TestService { private get; set; }

        public TestsViewPresenter()
        {
            // Each descriptor names a DtoTest property path, its caption and options, plus the
            // colorer type given by assembly-qualified name, so every column is tinted through
            // TestColorer.
            Style = new ClassDisplayStyle(
                "Code:Caption=Код;Color=GUI.Core.Views.Test.TestColorer, GUI.Core",
                "ShortText:Caption=Краткое наименование;Color=GUI.Core.Views.Test.TestColorer, GUI.Core",
                "Text:Caption=Полное наименование;Color=GUI.Core.Views.Test.TestColorer, GUI.Core",
                "ParticipantsType.Text:Caption=Тип классов-участников;Color=GUI.Core.Views.Test.TestColorer, GUI.Core",
                "Period.BeginDate:Caption=Начало;Date;Color=GUI.Core.Views.Test.TestColorer, GUI.Core",
                "Period.EndDate:Caption=Окончание;Date;Color=GUI.Core.Views.Test.TestColorer, GUI.Core",
                "SubjectsText:Caption=Предметы;Color=GUI.Core.Views.Test.TestColorer, GUI.Core"                
                );
        }


        protected override void ReallyLoadDocument(object obj)
        {
            // The presenter takes no document argument; the data always comes from TestService
            // instead.
            KAssert.IsNull(obj);
            base.ReallyLoadDocument(TestService.GetAll(ContextService.GetAppServerId()));
            // Applied after the base load, so a reload resets read-only mode from the current
            // privileges.
            view.ReadOnly = !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.TestEdit);
        }

        public override IBaseGridView<DtoTest> View
        {
            set
            {
                // The base setter stores the view. A null view is allowed and skips all wiring
                // below.
                base.View = value;

                if (view != null)
                {
                    view.AddRecordToolStripItem.Image = IconService.GetBitmap("UserCommentAddIcon");
                    view.AddRecordToolStripItem.ToolTipText = "Добавление тестирования";

                    view.RemoveRecordToolStripItem.Image = IconService.GetBitmap("UserCommentRemoveIcon");
                    view.RemoveRecordToolStripItem.ToolTipText = "Удаление выбранного тестирования";

                    // Single selection matters because every handler below acts only when exactly
                    // one row is selected and uses selection[0].
                    view.MultiSelect = false;
                    view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                    var contextMenu = new ContextMenuStrip();
                    contextMenu.Opening += gridContextMenu_Opening;

                    var icon = IconService.GetBitmap("UserCommentIcon");

                    // Items are added in a fixed order, and gridContextMenu_Opening and the Click
                    // wiring address them by index 0 to 3. Inserting or reordering items would
                    // attach dropdowns or handlers to the wrong entries.
                    contextMenu.Items.Add(new ToolStripMenuItem
                    {
                        Text=  "Редактировать участников",
                        Image = icon,
                        Enabled = RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.TestParticipantsEdit)
                    });

                    contextMenu.Items.Add(new ToolStripMenuItem
                    {
                        Text = "Редактировать оценки",
                        Image = icon,
                        Enabled = RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.TestMarksEdit)
                    });

                    contextMenu.Items.Add(new ToolStripMenuItem
                    {
                        Text = "Редактировать тестирование",
                        Image = icon,
                        Enabled = RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.TestEdit)
                    });
                    // Only the test-edit item opens a view directly. The other three get subject
                    // submenus instead.
                    contextMenu.Items[2].Click += OnTestEditClick;

                    contextMenu.Items.Add(new ToolStripMenuItem
                    {
                        Text = "Импортировать оценки",
                        Image = icon,
                        Enabled = RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.TestMarksImport)
                    });

                    view.GridContextMenu = contextMenu;
                }
            }
        }


        /// <summary>
        /// Dropdowns are regenerated on every opening, so the subjects listed match the row
        /// selected at that moment.
        /// </summary>
        private void gridContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var selection = view.Selection;
            if (selection.Count == 1)
            {
                var testId = selection[0].Id;
                var subjects = selection[0].Subjects;

                // The privilege is checked again so that a disabled item never receives a
                // dropdown.
                if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.TestParticipantsEdit))
                {
                    var mi = (ToolStripMenuItem)((ContextMenuStrip)sender).Items[0];
                    mi.DropDown = GenDropDown(testId, subjects, editParticipantsClick);
                }

                if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.TestMarksEdit))
                {
                    var mi = (ToolStripMenuItem)((ContextMenuStrip)sender).Items[1];
                    mi.DropDown = GenDropDown(testId, subjects, editMarksClick);
                }

                if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.TestMarksImport))
                {
                    var mi = (ToolStripMenuItem)((ContextMenuStrip)sender).Items[3];
                    mi.DropDown = GenDropDown(testId, subjects, importMarksClick);
                }
            }
        }

        /// <summary>
        /// Builds one menu item per subject, each tagged with a new DtoTestSubject. For example,
        /// test 7 with subjects 3 and 5 yields two items tagged {7,3} and {7,5}. An empty subject
        /// list gives an empty dropdown.
        /// </summary>
        private static ToolStripDropDownMenu GenDropDown(long testId, IList<DtoEgeSubject> subjects, Action<object, EventArgs> onClick)
        {
            var ret = new ToolStripDropDownMenu();
            foreach (var subject in subjects)
            {
                var tsmi = new ToolStripMenuItem(subject.Text);
                // Wraps the Action in an EventHandler delegate because Click expects that delegate
                // type.
                tsmi.Click += new EventHandler(onClick);
                tsmi.Tag = new DtoTestSubject()
                               {
                                   TestId = testId,
                                   SubjectId = subject.Id
                               };
                ret.Items.Add(tsmi);
            }

            return ret;
        }

        /// <summary>
        /// The selected subject comes from the clicked item's Tag rather than from the grid, which
        /// only guards that one row is selected.
        /// </summary>
        private void editParticipantsClick(object sender, EventArgs e)
        {
            var selection = view.Selection;
            if (selection.Count == 1)
            {
                var mi = (ToolStripMenuItem)sender;
                var testSubj = (DtoTestSubject)mi.Tag;

                ViewService.ShowModal("TestParticipantsView", testSubj, "Редактирование участников");
                // Reloads whatever the dialog returns, unlike the mark-editing and import
                // handlers, which never reload.
                ReloadDocument();
            }
        }

        private void editMarksClick(object sender, EventArgs e)
        {
            var selection = view.Selection;
            if (selection.Count == 1)
            {
                var mi = (ToolStripMenuItem)sender;
                var testSubj = (DtoTestSubject)mi.Tag;
                
                // The grid is not reloaded after the marks dialog closes.
                ViewService.ShowModal("TestMarksView", testSubj, "Редактирование оценок");
            }
        }

        private void importMarksClick(object sender, EventArgs e)
        {
            var selection = view.Selection;
            if (selection.Count == 1)
            {
                var mi = (ToolStripMenuItem)sender;
                var testSubj = (DtoTestSubject)mi.Tag;

                // Import opens with the same test/subject pair; the grid is not refreshed
                // afterwards.
                ViewService.ShowModal("ImportTestMarksView", testSubj, "Импорт оценок");
            }
    
        }

        /// <summary>
        /// Same behaviour as a double-click: edit the selected test, then reload only if the dialog
        /// returns OK.
        /// </summary>
        private void OnTestEditClick(object sender, EventArgs e)
        {
            var selection = view.Selection;
            if (selection.Count == 1)
            {
                var dr = ViewService.ShowModal("TestView", selection[0].Id, "Редактирование тестирования");
                if (dr == DialogResult.OK)
                {
                    ReloadDocument();
                }
            }
        }

        protected override void ViewAddRecordClick(object sender, EventArgs e)
        {
            // Passes -1 as the test id to TestView for creation. The grid reloads even if the
            // dialog is cancelled.
            ViewService.ShowModal("TestView", -1L, "Добавление тестирования");
            ReloadDocument();
        }

        protected override void ViewRemoveRecordClick(object sender, Spring.WinForms.Events.EventArgs<System.Collections.Generic.ICollection<DtoTest>> e)
        {
            // An empty removal request does nothing. Otherwise only the first test in the
            // collection is considered.
            if(e.Data.Count==0)
                return;
            var data = e.Data.First();
            // Deletion is allowed only for editable tests. Because Button2 is the default button,
            // pressing Enter leaves the delete unconfirmed.
            if (data.Editable)
            {
                if (view.MessageBox("Удаление тестирования", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    TestService.Delete(data.Id);
                    // Reloads after the service delete so the removed row disappears from the
                    // grid.
                    ReloadDocument();
                }
            }
            else
            {
                view.MessageBox("Выбранное тестирование уже невозможно удалить", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Ignores the event payload and works on the current single selection instead.
        /// </summary>
        protected override void ViewDoubleClickReactionNeeded(object sender, Spring.WinForms.Events.EventArgs<Contracts.DTO.Test.DtoTest> e)
        {
            var selection = view.Selection;
            if (selection.Count == 1)
            {
                var dr = ViewService.ShowModal("TestView", selection[0].Id, "Редактирование тестирования");
                if (dr == DialogResult.OK)
                {
                    ReloadDocument();
                }
            }
        }

        public override string Title
        {
            get { return "Тестирования"; }
        }
    }

    /// <summary>
    /// Colour provider named in the Style descriptors of TestsViewPresenter.
    /// </summary>
    public class TestColorer : IBOColorer
    {
        /// <summary>
        /// The property name is ignored, so all cells of a row get the same colours. An object that
        /// is not a DtoTest, including null, gets grey text. New brushes are created on every call.
        /// </summary>
        public BOBrushes GetBrushes(object obj, string property)
        {
            var test = obj as DtoTest;
            return new BOBrushes
            {
                BackBrush = new SolidBrush(Color.FromKnownColor(KnownColor.Window)),
                ForeBrush = new SolidBrush(Color.FromKnownColor(test != null && test.Editable
                                                                    ? KnownColor.ControlText
                                                                    : KnownColor.GrayText))
            };
        }
    }
}
