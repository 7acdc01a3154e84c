/*
 * WinForms control that implements IAddNewSubjectView and creates its own presenter. Control
 * events become interface events: a group change raises GroupSubjectChanged, the add button raises
 * AddSubjectPressed, and the delete button raises DeleteSubjectPressed with the selected grid
 * rows. Text edits and group changes re-run validation, and the add button is enabled only when
 * the error provider holds no errors. The properties copy values between the presenter and the
 * text boxes, combo box and grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Spring.WinForms.Events;
using VelneLin;
using VelneLin.Generic;

namespace GUI.Core.Views.AddSubject
{
    public partial class AddNewSubjectView : AddNewSubjectViewPrototype, IAddNewSubjectView
    {
        public AddNewSubjectView()
        {
            InitializeComponent();
            // These keys match the error names used in validation ("ShortText", "Subject",
            // "GroupSubject"), so each error appears next to its input.
            errorProvider.BindControl("ShortText", shortTextTextBox);
            errorProvider.BindControl("Subject", textTextBox);
            errorProvider.BindControl("GroupSubject", subjectGroupComboBox);
            // The presenter is created last, after the error bindings exist; its constructor
            // subscribes to this view's events.
            Presenter = new AddNewSubjectPresenter(this);
        }


        /// <summary>
        /// Copies the selected grid rows into a list; with nothing selected an empty list is sent,
        /// and the presenter deletes nothing but still reloads the grid.
        /// </summary>
        private void buttonDel_Click(object sender, EventArgs e)
        {
            var deleteList = new List<DtoSubject>();
            foreach (DtoSubject dto in subjectsGrid.SelectedItems())
            {
                deleteList.Add(dto);
            }
            DeleteSubjectPressed(sender, new EventArgs<IList<DtoSubject>>(deleteList));
        }

        #region Implementation of IAddNewSubjectView

        public GroupSubject? GroupSubject
        {
            // A null SelectedValue gives a null group, which the presenter treats as no group
            // selected.
            get { return (GroupSubject?)subjectGroupComboBox.SelectedValue; }
            set { subjectGroupComboBox.SelectedValue = value; }
        }

        public EnumDict<GroupSubject, GroupSubjectEx> GroupSubjectList
        {
            set
            {
                subjectGroupComboBox.DataSource = value;
                // Replaces the designer's member names with "Key" and "Text", the names used for
                // entries of the assigned dictionary.
                subjectGroupComboBox.ValueMember = "Key";
                subjectGroupComboBox.DisplayMember = "Text";
            }
        }

        public IList<DtoSubject> SubjectsForGroup
        {
            set
            {
                if (value != null)
                {
                    // Only the Subject column is given a caption; the columns are then sized to
                    // their cells, with the last one filling the remaining width.
                    subjectsGrid.DataSource = new BODataSource<DtoSubject>(value, new ClassDisplayStyle("Subject:caption=Предмет"));
                    subjectsGrid.AutoResizeColumnsLastColumnFill(DataGridViewAutoSizeColumnsMode.AllCells);
                }
                else
                {
                    subjectsGrid.DataSource = null;
                }
            }
        }

        public string SubjectName
        {
            get { return textTextBox.Text; }
            set { textTextBox.Text = value; }
        }

        public string ShortText
        {
            get { return shortTextTextBox.Text; }
            set { shortTextTextBox.Text = value; }
        }


        public event EventHandler GroupSubjectChanged;
        public event EventHandler AddSubjectPressed;
        public event EventHandler<EventArgs<IList<DtoSubject>>> DeleteSubjectPressed;

        public void ShowError(string msg)
        {
            System.Windows.Forms.MessageBox.Show(msg);
        }

        #endregion

        private void OnSelectedValueChange(object sender, EventArgs e)
        {
            // The presenter reloads the grid for the new group first, then the form is validated
            // again.
            GroupSubjectChanged(this, System.EventArgs.Empty);
            Validate(this, System.EventArgs.Empty);
        }

        private void Validate(object sender, EventArgs e)
        {
            // The button is disabled while validation runs and re-enabled only if the error
            // provider holds no errors afterwards.
            this.buttonAdd.Enabled = false;
            this.FireValidate();
            this.buttonAdd.Enabled = !this.errorProvider.HasErrors;
        }

        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            this.AddSubjectPressed(this, EventArgs.Empty);
        }
    }
}
