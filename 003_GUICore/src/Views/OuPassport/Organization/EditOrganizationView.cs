/*
 * A WinForms control for editing one organization: each property reads or writes a text box or the
 * legal-form combo box, and the presenter created in the constructor moves data through them. Text
 * changes in the name box and the three head-name boxes call FireValidate. The errorProvider ties
 * those four boxes to the OrgName, BossFamily, BossName and BossSurName error keys, so validation
 * messages appear beside them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.OuPassport.Organization
{
    public partial class EditOrganizationView : EditableDocumentView, IEditOrganizationView, ICanBeValidated
    {
        public EditOrganizationView()
        {
            InitializeComponent();
            errorProvider.BindControl("OrgName", nameTextBox);
            errorProvider.BindControl("BossFamily", bossFamilyTextBox);
            errorProvider.BindControl("BossName", bossNameTextBox);
            errorProvider.BindControl("BossSurName", bossSurNameTextBox);
            // The controller is created only for its effect on the combo box, and no reference to
            // it is kept.
            new AutoCompletionController(juridicalTypeComboBox);
            // The presenter is created last, after the controls and error bindings exist.
            Presenter = new EditOrganizationViewPresenter(this);
        }

        #region IEditOrganizationView Members

        public JuridicalFormType SelectedJuridicType
        {
            // With no item selected, the cast gives null.
            get { return (JuridicalFormType) juridicalTypeComboBox.SelectedItem; }
            set { juridicalTypeComboBox.SelectedItem = value; }
        }

        public IList<JuridicalFormType> JuridicTypeList
        {
            // Setting DataSource replaces the combo's items, so the list must be set before
            // SelectedJuridicType can find a value in it.
            set { juridicalTypeComboBox.DataSource = value; }
        }

        public string NameOrganization
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }

        public string Organ
        {
            get { return organTextBox.Text; }
            set { organTextBox.Text = value; }
        }

        public string BossFamily
        {
            get { return bossFamilyTextBox.Text; }
            set { bossFamilyTextBox.Text = value; }
        }

        public string BossName
        {
            get { return bossNameTextBox.Text; }
            set { bossNameTextBox.Text = value; }
        }

        public string BossSurName
        {
            get { return bossSurNameTextBox.Text; }
            set { bossSurNameTextBox.Text = value; }
        }

        public string Comment
        {
            get { return commentTextBox.Text; }
            set { commentTextBox.Text = value; }
        }

        #endregion

        private void Validate(object sender, EventArgs args)
        {
            FireValidate();
        }
    }
}
