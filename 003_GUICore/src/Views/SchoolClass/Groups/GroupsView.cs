/*
 * Lays out a toolbar over a split pane. On the left, the class's groups sit in a single-select
 * grid; on the right, pupils are listed with check boxes under a tick box that widens the list to
 * all pupils of the class. Every button and grid action becomes a parameterless event for the
 * presenter, which answers by setting Groups, Students and SelectedStudents. The settingUp flag is
 * raised around each of those setters, so the selection and check changes they cause raise no
 * events back to the presenter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.Services;
using GUI.Core.Documents;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;

namespace GUI.Core.Views.SchoolClass.Groups
{
    /// <summary>
    /// The groups page of the school class card: the class's groups on the left, the pupils on the
    /// right, ticked when they belong to the chosen group.
    /// </summary>
    public class GroupsView : EditableDocumentView, IGroupsView
    {
        private readonly BODataGridView groupsGrid = new BODataGridView { Dock = DockStyle.Fill, ReadOnly = true, MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AllowUserToAddRows = false };
        private readonly BODataGridView studentsGrid = new BODataGridView { Dock = DockStyle.Fill, CheckBoxes = true, AllowUserToAddRows = false };
        private readonly CheckBox showAll = new CheckBox { Text = "Все ученики класса", AutoSize = true };
        private readonly ToolStripButton createButton = new ToolStripButton("Создать");
        private readonly ToolStripButton complementButton = new ToolStripButton("Создать дополнение");
        private readonly ToolStripButton removeButton = new ToolStripButton("Удалить");
        private readonly ToolStripButton propertiesButton = new ToolStripButton("Свойства");
        /// <summary>
        /// Both styles are read only when a list is bound, so they must be set before Groups or
        /// Students to take effect.
        /// </summary>
        private ClassDisplayStyle groupsStyle;
        private ClassDisplayStyle studentsStyle;
        /// <summary>
        /// Holds the ticks to show, kept apart from the grid so they survive rebinding. Students
        /// re-applies them to each new pupil list.
        /// </summary>
        private IList<DtoStudent> selectedStudents = new List<DtoStudent>();
        /// <summary>
        /// True while the view itself changes the grids or the tick box. Handlers that check it
        /// stay silent then.
        /// </summary>
        private bool settingUp;

        public GroupsView()
        {
            var toolStrip = new ToolStrip();
            toolStrip.Items.AddRange(new ToolStripItem[] { createButton, complementButton, removeButton, propertiesButton });
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(groupsGrid);
            split.Panel2.Controls.Add(studentsGrid);
            split.Panel2.Controls.Add(showAll);
            showAll.Dock = DockStyle.Top;
            Controls.Add(split);
            // The fill split is added before the toolbar, so the toolbar docks first and keeps its
            // own strip at the top.
            Controls.Add(toolStrip);
            createButton.Click += (s, e) => raise(OnCreateGroup);
            complementButton.Click += (s, e) => raise(OnCreateComplementGroup);
            removeButton.Click += (s, e) => raise(OnRemoveGroup);
            propertiesButton.Click += (s, e) => raise(OnEditGroupProperties);
            // RowIndex -1 is the header row, so a header double-click opens nothing.
            groupsGrid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) raise(OnEditGroupProperties); };
            groupsGrid.SelectionChanged += (s, e) => { if (!settingUp) raise(OnGroupSelected); };
            showAll.CheckedChanged += (s, e) => { if (!settingUp) raise(OnShowAllClassStudentsChanged); };
            studentsGrid.CheckStateChanged += studentsGridCheckStateChanged;
            Presenter = new GroupsViewPresenter(this);
        }

        private void raise(EventHandler handler)
        {
            // Skips events that have no subscribers.
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void studentsGridCheckStateChanged(object sender, ButtonStateEventArgs args)
        {
            if (!settingUp && OnStudentCheckChanged != null)
                OnStudentCheckChanged(this, args);
        }

        public IList<DtoStudentGroupWithStudents> Groups
        {
            set
            {
                settingUp = true;
                // The list is copied, so later changes to the caller's list don't reach the grid.
                // ClearSelection leaves no group chosen after loading, and OnGroupSelected is not
                // raised for this because settingUp is still true.
                groupsGrid.DataSource = value == null ? null : new BODataSource<DtoStudentGroupWithStudents>(new List<DtoStudentGroupWithStudents>(value), groupsStyle);
                groupsGrid.ClearSelection();
                settingUp = false;
            }
        }

        public DtoStudentGroupWithStudents SelectedGroup
        {
            get { return groupsGrid.SelectedItem<DtoStudentGroupWithStudents>(); }
        }

        public bool ShowAllClassStudents
        {
            get { return showAll.Checked; }
            set
            {
                settingUp = true;
                showAll.Checked = value;
                settingUp = false;
            }
        }

        public bool AllowCreateComplementGroup { set { complementButton.Enabled = value; } }
        public bool AllowDeleteGroup { set { removeButton.Enabled = value; } }
        public bool AllowEditStudents { set { studentsGrid.ReadOnly = !value; } }

        public IList<DtoStudent> Students
        {
            set
            {
                settingUp = true;
                studentsGrid.DataSource = value == null ? null : new BODataSource<DtoStudent>(new List<DtoStudent>(value), studentsStyle);
                // After rebinding, the remembered selectedStudents are ticked again in the new
                // list.
                studentsGrid.SetCheckState(selectedStudents, ButtonState.Checked);
                settingUp = false;
            }
        }

        public IList<DtoStudent> SelectedStudents
        {
            set
            {
                // Null counts as no pupils ticked. If no pupil list is bound yet, the set is only
                // stored and Students ticks it later, so the two setters may be called in either
                // order.
                selectedStudents = value ?? new List<DtoStudent>();
                settingUp = true;
                if (studentsGrid.DataSource != null)
                {
                    // All current ticks are cleared first, so pupils missing from the new set end
                    // up unticked rather than kept.
                    studentsGrid.SetCheckState(studentsGrid.GetCheckedObjects<DtoStudent>(), ButtonState.Normal);
                    studentsGrid.SetCheckState(selectedStudents, ButtonState.Checked);
                }
                settingUp = false;
            }
        }

        public event EventHandler OnGroupSelected;
        public event EventHandler OnShowAllClassStudentsChanged;
        public event EventHandler OnCreateGroup;
        public event EventHandler OnCreateComplementGroup;
        public event EventHandler OnRemoveGroup;
        public event EventHandler OnEditGroupProperties;
        public event EventHandler<ButtonStateEventArgs> OnStudentCheckChanged;

        public void InvalidateGroupsGrid()
        {
            groupsGrid.Invalidate();
        }

        public ClassDisplayStyle GroupsStyle { set { groupsStyle = value; } }
        public ClassDisplayStyle StudentsStyle { set { studentsStyle = value; } }

        public IIconService IconService
        {
            set
            {
                // The complement button is given no image.
                createButton.Image = value.GetBitmap("AddIcon");
                removeButton.Image = value.GetBitmap("DeleteIcon");
                propertiesButton.Image = value.GetBitmap("PencilIcon");
            }
        }

        public DialogResult ShowMessageBox(string message, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon,
            MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(message, "КИАСУО", messageBoxButtons, messageBoxIcon, defaultButton);
        }
    }
}
