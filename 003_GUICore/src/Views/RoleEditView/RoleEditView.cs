/*
 * Form for a role's name, its description and a checked list of privileges. The whole list is
 * filled first through AllPrivilegeDescriptions, and CheckedPrivileges then ticks entries by their
 * Privilege value. Ticks therefore only reach items that are already listed. ReadOnly locks both
 * text boxes and disables the list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts;
using GUI.Core.Documents;

namespace GUI.Core.Views.RoleEditView
{
    /// <summary>
    /// A role's name and description, and its privileges ticked in the list of all of them.
    /// </summary>
    public class RoleEditView : EditableDocumentView, IRoleEditView
    {
        private readonly TextBox nameTextBox = new TextBox { Location = new Point(110, 10), Width = 370 };
        private readonly TextBox descriptionTextBox = new TextBox { Location = new Point(110, 40), Width = 370 };
        private readonly CheckedListBox privilegesListBox = new CheckedListBox { Location = new Point(10, 70), Size = new Size(470, 320), CheckOnClick = true, IntegralHeight = false };

        public RoleEditView()
        {
            Size = new Size(490, 400);
            Controls.AddRange(new Control[]
                              {
                                  new Label { Text = "Название", Location = new Point(10, 13), AutoSize = true }, nameTextBox,
                                  new Label { Text = "Описание", Location = new Point(10, 43), AutoSize = true }, descriptionTextBox,
                                  privilegesListBox
                              });
            // "RoleName" is the key the presenter uses when the name is empty, so that error shows
            // beside this box.
            errorProvider.BindControl("RoleName", nameTextBox);
            Presenter = new RoleEditViewPresenter(this);
        }

        public string RoleName
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }

        public string RoleDescription
        {
            get { return descriptionTextBox.Text; }
            set { descriptionTextBox.Text = value; }
        }

        public IList<DtoPrivilegeDescription> CheckedPrivileges
        {
            // Returns the ticked description objects that the list was filled with.
            get { return privilegesListBox.CheckedItems.Cast<DtoPrivilegeDescription>().ToList(); }
            set
            {
                for (int i = 0; i < privilegesListBox.Items.Count; i++)
                {
                    var privilege = ((DtoPrivilegeDescription) privilegesListBox.Items[i]).Privilege;
                    // Items are matched by Privilege value, not by object, so descriptions from
                    // another service call still tick the right rows. Every item missing from
                    // value is unticked, so an empty value clears all ticks.
                    privilegesListBox.SetItemChecked(i, value.Any(p => p.Privilege == privilege));
                }
            }
        }

        public IList<DtoPrivilegeDescription> AllPrivilegeDescriptions
        {
            set
            {
                privilegesListBox.Items.Clear();
                privilegesListBox.Items.AddRange(value.Cast<object>().ToArray());
            }
        }

        public new bool ReadOnly
        {
            get { return readOnly; }
            // Reads the inherited readOnly field and writes through the base property.
            set { base.ReadOnly = value; }
        }

        protected override void ReadOnlyChanged()
        {
            // The text boxes become read-only and the list is disabled, so no tick can change.
            nameTextBox.ReadOnly = descriptionTextBox.ReadOnly = readOnly;
            privilegesListBox.Enabled = !readOnly;
        }
    }
}
