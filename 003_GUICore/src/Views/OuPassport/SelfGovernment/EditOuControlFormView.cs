/*
 * Edits one self-government record: its form, managing body, founding date, head and
 * founding-document details. Each input is exposed as an IEditOuControlFormView property for the
 * presenter created in the constructor. Every input change goes through Validate to the base
 * class's FireValidate. The managing body is shown in a combo box, or in a plain text box when its
 * dictionary list is empty, and a flag records which one is read back.
 */
using System;
using System.Collections.Generic;
using GUI.Core.Documents;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.OuPassport.SelfGovernment
{
    public partial class EditOuControlFormView : EditableDocumentView, IEditOuControlFormView
    {
        /// <summary>
        /// True when the last ControlOrgans list was empty, so ControlOrgan is read from the text
        /// box; false until a list is set.
        /// </summary>
        private bool useTextBoxForControlOrgan;

        public EditOuControlFormView()
        {
            InitializeComponent();

            // Докинуть возможность редактирования для внешних форм самоуправления
            controlFormComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            controlOrganComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;

            // Keys tie validation errors for these property names to the controls they appear next
            // to; the managing-body text box has no binding here.
            errorProvider.BindControl("Boss", bossTextBox);
            errorProvider.BindControl("ControlForm", controlFormComboBox);
            errorProvider.BindControl("ControlOrgan", controlOrganComboBox);

            Presenter = new EditOuControlFormViewPresenter(this);
        }

        #region Implementation of IEditOuControlFormView

        public string ControlForm
        {
            set { controlFormComboBox.Text = value; }
            get { return controlFormComboBox.Text; }
        }

        public string ControlOrgan
        {
            set
            {
                // Both controls get the value, so it is in place whichever one ControlOrgans
                // leaves visible.
                controlOrganComboBox.Text = value;
                controlOrganTextBox.Text = value;
            }
            get
            {
                return useTextBoxForControlOrgan ?
                    controlOrganTextBox.Text :
                    controlOrganComboBox.Text;
            }
        }

        public DateTime? FoundationDate
        {
            set { foundationDatePicker.Value = value; }
            get { return foundationDatePicker.Value; }
        }

        public string Boss
        {
            set { bossTextBox.Text = value; }
            get { return bossTextBox.Text; }
        }

        public string Props
        {
            set { propsTextBox.Text = value; }
            get { return propsTextBox.Text; }
        }

        public IList<BaseDtoDictionaryItem> ControlForms
        {
            set { controlFormComboBox.DataSource = value; }
        }

        public IList<BaseDtoDictionaryItem> ControlOrgans
        {
            set
            {
                // For example, an empty list (Count 0) shows the text box and hides the combo box;
                // any non-empty list does the reverse.
                useTextBoxForControlOrgan = (value.Count == 0);

                controlOrganTextBox.Visible = useTextBoxForControlOrgan;
                this.controlOrganComboBox.Visible = !useTextBoxForControlOrgan;

                controlOrganComboBox.DataSource = value;
            }
        }

        #endregion

        /// <summary>
        /// Wired in the designer to the text or value change of every input, so each edit triggers
        /// the base validation.
        /// </summary>
        public void Validate(object sender, EventArgs e)
        {
            FireValidate();
        }
    }
}
