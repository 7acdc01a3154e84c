/*
 * Provides the WinForms edit screen for a profile group: a name box, class type and profile combo
 * boxes, and a student selector with two lists. The constructor configures the selector, binds
 * error-provider keys to the controls and creates the presenter. The properties convert between
 * typed values and the controls, and control change events call FireValidate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Profile;
using GUI.Core.Documents;
using VelneLin;
using GUI.Core.Controls;

namespace GUI.Core.Views.ProfileGroup
{
    public partial class EditProfileGroupView : EditableDocumentView, IEditProfileGroupView
    {
        /// <summary>
        /// Backing delegate for the explicit ClassTypeChanged accessors; it stays null until the
        /// presenter subscribes.
        /// </summary>
        private Action classTypeChanged;

        public EditProfileGroupView()
        {
            InitializeComponent();
            sipSelector.AllObjectsTitle = "Все ученики выбранной параллели";
            sipSelector.SelectedObjectsTitle = "Выбранные ученики";
            sipSelector.AllObjectsDisplayStyle = new ClassDisplayStyle("Fio.ShortFio:Caption=ФИО;r", @"SchoolClass:Caption=Класс;r");
            sipSelector.SelectedObjectsDisplayStyle = new ClassDisplayStyle("Fio.ShortFio:Caption=ФИО;r", @"SchoolClass:Caption=Класс;r");


            // Example: students with the same long FIO are ordered by their SchoolClass.
            sipSelector.Sort = s => s.OrderBy(t => t.Fio.LongFio).ThenBy(t => t.SchoolClass);

            // The keys match the names used for validation errors; the presenter reports a
            // duplicate name under "Text", which marks nameTextBox.
            errorProvider.BindControl("ClassType", classTypeComboBox);
            errorProvider.BindControl("ProfileType", profileComboBox);
            errorProvider.BindControl("Text", nameTextBox);

            // Created last, because the presenter's constructor subscribes to ClassTypeChanged on
            // this fully set-up view.
            Presenter = new EditProfileGroupViewPresenter(this);
        }

        public ClassProfileType Profile
        {
            get { return (ClassProfileType)profileComboBox.SelectedItem; }
            set { profileComboBox.SelectedItem = value; }
        }

        public IList<ClassProfileType> Profiles
        {
            set { profileComboBox.DataSource = value; }
        }

        public ClassType? ClassType
        {
            // ValueMember is "Key" once ClassTypes is set, so SelectedValue is a ClassTypeEx key;
            // with no selection the nullable cast gives null.
            get { return (ClassType?)classTypeComboBox.SelectedValue; }
            set
            {
                classTypeComboBox.SelectedValue = value;
            }
        }

        public IList<ClassTypeEx> ClassTypes
        {
            set
            {
                // The members are set after the data source, replacing the designer's
                // "DisplayMember" and "ValueMember" with the ClassTypeEx properties Text and Key.
                classTypeComboBox.DataSource = value;
                classTypeComboBox.DisplayMember = "Text";
                classTypeComboBox.ValueMember = "Key";
            }
        }

        public IList<DtoStudentInProfile> AllStudents
        {
            set { sipSelector.AllObjects = value; }
        }

        public IList<DtoStudentInProfile> SelectedStudents
        {
            get { return sipSelector.SelectedObjects; }
            set { sipSelector.SelectedObjects = value; }
        }

        public string GroupName
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }

        public bool AllowEditClassType
        {
            set { classTypeComboBox.Enabled = value; }
        }

        public event Action ClassTypeChanged
        {
            add { classTypeChanged += value; }
            remove { classTypeChanged -= value; }
        }

        private void classTypeComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Without a subscriber, neither the notification nor FireValidate runs for a class
            // type change.
            if (classTypeChanged != null)
            {
                classTypeChanged();
                FireValidate();
            }
        }

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            FireValidate();
        }

        private void profileComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            FireValidate();
        }
    }
}
