/*
 * Windows Forms control that shows one military registration record. Its eight string properties
 * read and write the Text of matching nullable text boxes, AttitudeToMilitary reads and writes the
 * combo's selected item, and AttitudeToMilitaryList fills the combo. Choosing an attitude runs
 * CheckEnableStatus, which enables the detail boxes only for the two unlocking attitudes. Every
 * text change and every combo value change calls FireValidate. Validation errors reach the boxes
 * through the keys bound in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.MilitaryRegistration
{
    public partial class MilitaryRegistrationView : EditableDocumentView, IMilitaryRegistrationView
    {

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private VelneLin.NullableControls.Windows.NullableComboBox
            attitudeToMilitaryComboBox;

        private Label labelMilitary;
        private VelneLin.NullableControls.Windows.NullableTextBox unregisteredTextBox;
        private Label labelUnregistered;
        private VelneLin.NullableControls.Windows.NullableTextBox registeredTextBox;
        private Label registeredLabel;
        private VelneLin.NullableControls.Windows.NullableTextBox voenkomatTextBox;
        private Label voenkomatLabel;
        private VelneLin.NullableControls.Windows.NullableTextBox healthCategoryTextBox;
        private Label healthCategoryLabel;
        private VelneLin.NullableControls.Windows.NullableTextBox vusCodeTextBox;
        private Label vusCodeLabel;
        private VelneLin.NullableControls.Windows.NullableTextBox profileTextBox;
        private Label profileLabel;
        private VelneLin.NullableControls.Windows.NullableTextBox rankTextBox;
        private Label rankLabel;
        private VelneLin.NullableControls.Windows.NullableTextBox categoryTextBox;
        private Label categoryLabel;

        /// <summary>
        /// Only the combo follows read-only mode; the detail boxes' Enabled state is set by
        /// SetEnableForControls from the chosen attitude.
        /// </summary>
        protected override void ReadOnlyChanged()
        {
            attitudeToMilitaryComboBox.Enabled = !readOnly;
        }

        public MilitaryRegistrationView()
        {
            InitializeComponent();
            // Each key routes validation errors to one box; the VusCode box is bound under "Vus",
            // so only an error with that key appears on it.
            errorProvider.BindControl("Category", categoryTextBox);
            errorProvider.BindControl("Rank", rankTextBox);
            errorProvider.BindControl("Profile", profileTextBox);
            errorProvider.BindControl("Vus", vusCodeTextBox);
            errorProvider.BindControl("HealthCategory", healthCategoryTextBox);
            errorProvider.BindControl("Voenkomat", voenkomatTextBox);
            errorProvider.BindControl("Registered", registeredTextBox);
            errorProvider.BindControl("Unregistered", unregisteredTextBox);
            // The presenter is created last, once every control exists and is bound, and it is
            // given this view.
            Presenter = new MilitaryRegistrationPresenter(this);
        }

        #endregion //Designer

        #region IBaseView

        public string Category
        {
            get { return categoryTextBox.Text; }
            set { categoryTextBox.Text = value; }
        }

        public string Rank
        {
            get { return rankTextBox.Text; }
            set { rankTextBox.Text = value; }
        }

        public string Profile
        {
            get { return profileTextBox.Text; }
            set { profileTextBox.Text = value; }
        }

        public string VusCode
        {
            get { return vusCodeTextBox.Text; }
            set { vusCodeTextBox.Text = value; }
        }

        public string HealthCategory
        {
            get { return healthCategoryTextBox.Text; }
            set { healthCategoryTextBox.Text = value; }
        }

        public string Voenkomat
        {
            get { return voenkomatTextBox.Text; }
            set { voenkomatTextBox.Text = value; }
        }

        public string Registered
        {
            get { return registeredTextBox.Text; }
            set { registeredTextBox.Text = value; }
        }

        public AttitudeToMilitary AttitudeToMilitary
        {
            // Null when nothing is selected, which the combo allows because it is nullable.
            get { return (AttitudeToMilitary) attitudeToMilitaryComboBox.SelectedItem; }

            set
            {
                attitudeToMilitaryComboBox.SelectedItem = value;
                // Для учета кейса, когда AttitudeToMilitary не изменяется событием SelectedValueChanged,
                // поэтому сотояния контролов могут не синхронизироваться с состоянием отношения к воинской службе,
                // например, при вызове view.AttitudeToMilitary = null
                CheckEnableStatus(this, EventArgs.Empty);
            }
        }

        public IList<AttitudeToMilitary> AttitudeToMilitaryList
        {
            // Replaces the combo's items; it is set before AttitudeToMilitary so that the item to
            // select is in the list.
            set { this.attitudeToMilitaryComboBox.DataSource = value; }
        }

        public string Unregistered
        {
            get { return unregisteredTextBox.Text; }
            set { unregisteredTextBox.Text = value; }
        }

        #endregion //IBaseView

        #region private
        /// <summary>
        /// Runs when the selection changes and from the AttitudeToMilitary setter. The test mirrors
        /// the presenter's IsToBeValidated, so the boxes enabled here are exactly the fields the
        /// presenter copies and validates; choosing any other attitude, or none, disables all eight
        /// boxes while their text stays.
        /// </summary>
        private void CheckEnableStatus(object sender, EventArgs e)
        {
            AttitudeToMilitary attitude =
                (AttitudeToMilitary)attitudeToMilitaryComboBox.SelectedItem;
            bool b = attitude != null &&
                     (attitude.Text == AttitudeToMilitary.Pryzivnik ||
                      attitude.Text == AttitudeToMilitary.Voennoobyazanniy);
            SetEnableForControls(b);
            // Validation is requested after the enabled state changes, so it sees the new
            // attitude.
            FireValidate();
        }

        private void SetEnableForControls(bool enabled)
        {
            categoryTextBox.Enabled = enabled;
            healthCategoryTextBox.Enabled = enabled;
            profileTextBox.Enabled = enabled;
            rankTextBox.Enabled = enabled;
            registeredTextBox.Enabled = enabled;
            unregisteredTextBox.Enabled = enabled;
            voenkomatTextBox.Enabled = enabled;
            vusCodeTextBox.Enabled = enabled;
        }

        /// <summary>
        /// Shared handler for the TextChanged event of each text box and for the combo's
        /// ValueMemberChanged.
        /// </summary>
        private void Validate(object sender, EventArgs e)
        {
            FireValidate();
        }


        #endregion
    }
}
