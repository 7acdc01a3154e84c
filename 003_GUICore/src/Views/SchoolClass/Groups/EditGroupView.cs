/*
 * Group editing control that exposes class choice, group name and default flag to
 * EditGroupViewPresenter, which it creates itself. Edits to the name box and class combo call
 * FireValidate. Validation errors keyed "SchoolClass" and "GroupName" are shown next to the
 * matching control.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;
using GUI.Core.Documents;

namespace GUI.Core.Views.SchoolClass.Groups
{
    public partial class EditGroupView : EditableDocumentView, IEditGroupView, ICanBeValidated
    {
        public EditGroupView()
        {
            InitializeComponent();
            // These keys must match the error keys the validators add, such as the "GroupName" key
            // the presenter uses for duplicate names.
            errorProvider.BindControl("SchoolClass", classesComboBox);
            errorProvider.BindControl("GroupName", groupNameTextBox);
            Presenter = new EditGroupViewPresenter(this);
        }

        #region IEditGroupView Members

        /// <summary>
        /// The combo's value and display members are set after the data source is assigned, so they
        /// are the last ones in effect.
        /// </summary>
        public IList<DtoSchoolClass> SchoolClasses
        {
            set
            {
                classesComboBox.DataSource = value;
                classesComboBox.ValueMember = "SchoolClassId";
                classesComboBox.DisplayMember = "Title";
            }
        }

        public DtoSchoolClass SchoolClass
        {
            get { return (DtoSchoolClass) classesComboBox.SelectedItem; }
            set { classesComboBox.SelectedItem = value; }
        }

        public string GroupName
        {
            get { return groupNameTextBox.Text; }
            set { groupNameTextBox.Text = value; }
        }

        /// <summary>
        /// For a default group the caption label appears and the name box becomes read-only, so its
        /// name can't be edited.
        /// </summary>
        public bool IsDefault
        {
            set
            {
                isDefaultLabel.Visible = value;
                groupNameTextBox.ReadOnly = value;
            }
        }

        #endregion

        /// <summary>
        /// Designer code wires this to the name box's TextChanged and the combo's
        /// SelectedValueChanged events.
        /// </summary>
        private void Validate(object sender, System.EventArgs e)
        {
            FireValidate();
        }
    }
}
