/*
 * Users are listed on the left and roles on the right. Buttons and double-clicks raise events that
 * RoleManagerViewPresenter handles. Picking a user raises UserSelected, and the presenter answers
 * through AllRoles, MarkedRoles and SelectedUser. Ticking a role raises MarkedRoleChangedStatus
 * unless marks are off or the click landed on the name. While the setters write into the lists,
 * the filling flag stops those changes from being reported as user actions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts;
using GUI.Core.Documents;

namespace GUI.Core.Views.RoleManager
{
    /// <summary>
    /// The users on the left, the roles on the right: a ticked role is one the selected user has.
    /// </summary>
    public class RoleManagerView : EditableDocumentView, IRoleManagerView
    {
        private readonly ListBox usersListBox = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name", IntegralHeight = false };
        private readonly CheckedListBox rolesListBox = new CheckedListBox { Dock = DockStyle.Fill, DisplayMember = "Name", IntegralHeight = false, CheckOnClick = true };
        private readonly Button addUserButton = new Button { Text = "Добавить", AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText };
        private readonly Button editUserButton = new Button { Text = "Изменить", AutoSize = true };
        private readonly Button removeUserButton = new Button { Text = "Удалить", AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText };
        private readonly Button addRoleButton = new Button { Text = "Добавить", AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText };
        private readonly Button editRoleButton = new Button { Text = "Изменить", AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText };
        private readonly Button removeRoleButton = new Button { Text = "Удалить", AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText };
        /// <summary>
        /// Returned by the AllRoles getter. It is empty until the presenter sets it.
        /// </summary>
        private IList<DtoRole> allRoles = new List<DtoRole>();
        /// <summary>
        /// Updated by the user's selection and by the SelectedUser setter. It is null when no user
        /// is chosen.
        /// </summary>
        private DtoUser selectedUser;
        /// <summary>
        /// False until RoleViewEnabled turns marks on. While false, the ItemCheck handler undoes
        /// every tick.
        /// </summary>
        private bool rolesMarkable;
        // Set while the lists are filled by the presenter, so that no change is reported back.
        private bool filling;
        // Set while a click on a role's name picks the role, so that the click leaves its box as it is.
        private bool namePicked;

        public RoleManagerView()
        {
            Size = new Size(700, 450);
            var split = new SplitContainer { Size = Size, Dock = DockStyle.Fill };
            var userButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            userButtons.Controls.AddRange(new Control[] { addUserButton, editUserButton, removeUserButton });
            split.Panel1.Controls.Add(usersListBox);
            split.Panel1.Controls.Add(userButtons);
            split.Panel1.Controls.Add(new Label { Text = "Пользователи", Dock = DockStyle.Top });
            var roleButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            roleButtons.Controls.AddRange(new Control[] { addRoleButton, editRoleButton, removeRoleButton });
            split.Panel2.Controls.Add(rolesListBox);
            split.Panel2.Controls.Add(roleButtons);
            split.Panel2.Controls.Add(new Label { Text = "Роли пользователя", Dock = DockStyle.Top });
            Controls.Add(split);
            split.SplitterDistance = Width / 2;

            usersListBox.SelectedIndexChanged += (sender, e) =>
            {
                if (filling) return;
                // Anything that is not a DtoUser, or no selection, gives null.
                selectedUser = usersListBox.SelectedItem as DtoUser;
                Raise(UserSelected);
            };
            usersListBox.DoubleClick += (sender, e) => Raise(EditUser);
            // The first ItemHeight pixels count as the check box. For example, with ItemHeight 16,
            // a press at x 40 picks the name and leaves the box alone, while a press at x 5
            // toggles it.
            rolesListBox.MouseDown += (sender, e) => namePicked = e.X >= rolesListBox.ItemHeight;
            // Cleared on release, so a later keyboard toggle is not blocked.
            rolesListBox.MouseUp += (sender, e) => namePicked = false;
            rolesListBox.ItemCheck += (sender, e) =>
            {
                if (filling) return;
                // Setting NewValue to CurrentValue cancels the toggle that CheckOnClick would
                // otherwise make.
                if (!rolesMarkable || namePicked)
                    e.NewValue = e.CurrentValue;
                else if (MarkedRoleChangedStatus != null)
                    MarkedRoleChangedStatus(this, (DtoRole) rolesListBox.Items[e.Index], e.NewValue == CheckState.Checked);
            };
            rolesListBox.DoubleClick += (sender, e) => OnEditRole();
            addUserButton.Click += (sender, e) => Raise(CreateNewUser);
            editUserButton.Click += (sender, e) => Raise(EditUser);
            removeUserButton.Click += (sender, e) => Raise(DeleteUser);
            addRoleButton.Click += (sender, e) => Raise(CreateNewRole);
            editRoleButton.Click += (sender, e) => OnEditRole();
            removeRoleButton.Click += (sender, e) => Raise(DeleteRole);
            // Marks stay off until the presenter enables them.
            RoleViewEnabled = false;
            Presenter = new RoleManagerViewPresenter(this);
        }

        private void Raise(EventHandler handler)
        {
            // Does nothing when there are no subscribers.
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void OnEditRole()
        {
            var role = rolesListBox.SelectedItem as DtoRole;
            // Raised only while a role is selected.
            if (role != null && EditRole != null) EditRole(role);
        }

        /// <summary>
        /// A user the service hands back replaces the listed one with the same id.
        /// </summary>
        public DtoUser SelectedUser
        {
            get { return selectedUser; }
            set
            {
                // The field is set first, and the list is then changed under filling, so this does
                // not raise UserSelected.
                selectedUser = value;
                filling = true;
                try
                {
                    // The user is matched by Id. The matching item is replaced by the new object
                    // so its shown name is refreshed. No match gives -1, which clears the
                    // selection.
                    int index = value == null ? -1 : usersListBox.Items.Cast<DtoUser>().ToList().FindIndex(u => u.Id == value.Id);
                    if (index >= 0) usersListBox.Items[index] = value;
                    usersListBox.SelectedIndex = index;
                }
                finally
                {
                    filling = false;
                }
            }
        }

        public IList<DtoRole> AllRoles
        {
            get { return allRoles; }
            set
            {
                allRoles = value;
                // Marks are read before clearing so they can carry over. For example, if A and B
                // are ticked and the new list holds B and C, then B stays ticked.
                var marked = MarkedRoles;
                filling = true;
                try
                {
                    rolesListBox.Items.Clear();
                    rolesListBox.Items.AddRange(value.Cast<object>().ToArray());
                }
                finally
                {
                    filling = false;
                }
                // MarkedRoles matches by Id, so new objects of the same roles are found.
                MarkedRoles = marked;
            }
        }

        /// <summary>
        /// The selection is lost with the old list: the presenter hears of it as of any selection.
        /// </summary>
        public IList<DtoUser> AllUsers
        {
            get { return usersListBox.Items.Cast<DtoUser>().ToList(); }
            set
            {
                usersListBox.Items.Clear();
                usersListBox.Items.AddRange(value.Cast<object>().ToArray());
                // The selection goes with the old items, so the field is reset and UserSelected is
                // raised explicitly.
                selectedUser = null;
                Raise(UserSelected);
            }
        }

        public IList<DtoRole> MarkedRoles
        {
            get { return rolesListBox.CheckedItems.Cast<DtoRole>().ToList(); }
            set
            {
                filling = true;
                try
                {
                    for (int i = 0; i < rolesListBox.Items.Count; i++)
                        rolesListBox.SetItemChecked(i, value.Any(r => r.Id == ((DtoRole) rolesListBox.Items[i]).Id));
                }
                finally
                {
                    filling = false;
                }
            }
        }

        public IList<DtoRole> SelectedRoles
        {
            // These are the highlighted roles, which can differ from the ticked ones.
            get { return rolesListBox.SelectedItems.Cast<DtoRole>().ToList(); }
        }

        public event RoleStatusChangedEvent MarkedRoleChangedStatus;
        public event EventHandler CreateNewRole;
        public event Action<DtoRole> EditRole;
        public event EventHandler DeleteRole;
        public event EventHandler CreateNewUser;
        public event EventHandler UserSelected;
        public event EventHandler EditUser;
        public event EventHandler DeleteUser;

        public void ShowErrorMessage(string error)
        {
            MessageBox.Show(error, "Роли и пользователи", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public Bitmap AddUserButtonIcon
        {
            set { addUserButton.Image = value; }
        }

        public Bitmap RemoveUserButtonIcon
        {
            set { removeUserButton.Image = value; }
        }

        public Bitmap AddRoleButtonIcon
        {
            set { addRoleButton.Image = value; }
        }

        public Bitmap RemoveRoleButtonIcon
        {
            set { removeRoleButton.Image = value; }
        }

        public Bitmap EditRoleButtonIcon
        {
            set { editRoleButton.Image = value; }
        }

        /// <summary>
        /// The roles take marks only while a user other than the administrator is chosen; they can
        /// still be chosen to edit or delete.
        /// </summary>
        public bool RoleViewEnabled
        {
            set
            {
                // The grey text only signals the state. The list stays enabled, so roles can still
                // be selected to edit or delete.
                rolesMarkable = value;
                rolesListBox.ForeColor = value ? SystemColors.WindowText : SystemColors.GrayText;
            }
        }
    }
}
