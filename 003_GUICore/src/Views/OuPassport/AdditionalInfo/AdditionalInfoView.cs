/*
 * Binds the additional-info fields of a document to the view interface IAdditioanlInfoView and
 * creates AdditionalInfoPresenter over it. Text boxes, nullable date pickers and nullable combo
 * boxes are exposed as properties that read and write the controls directly. Every edit ends in
 * Validate, which calls FireValidate on the base EditableDocumentView. Selecting an ownership form
 * or a juridical form copies its Okfs or Okopf code into a label. Changing the type raises
 * OuClassChanged and then writes the subtype selection back. ReadOnlyChanged switches all fields
 * between editable and locked.
 */
using System;
using System.Windows.Forms;

using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.OuPassport.AdditionalInfo
{
    /// <summary>
    /// Вьюшка допсведений
    /// </summary>
    public partial class AdditionalInfoView : EditableDocumentView, IAdditioanlInfoView
    {
        /// <summary>
        /// Конструктор формы
        /// </summary>
        public AdditionalInfoView()
            : base()
        {
            // This must run first: until it does, every control field is null, so the BindControl
            // calls below would be handed null.
            InitializeComponent();
            // Each key is a plain string, not a property name, and several differ from their
            // property: Fax pairs with Faks, WebSite with Webpage, JuridicalForm with
            // JuridicalFormType, OuSubclass with OuSubClass. Renaming a property therefore leaves
            // its error key unchanged.
            errorProvider.BindControl("Phone", this.phoneTextBox);
            errorProvider.BindControl("Email", this.emailTextBox);
            errorProvider.BindControl("Fax", this.faksTextBox);
            errorProvider.BindControl("WebSite", this.webTextBox);
            errorProvider.BindControl("OrganOpenOu", this.organOpenOuTextBox);
            errorProvider.BindControl("OrganUstavOu", this.organUstavOutextBox);
            errorProvider.BindControl("NumberUstavOu", this.nubmerUstavOuTextBox);
            errorProvider.BindControl("OpenOuDate", this.openOuDatePicker);

            errorProvider.BindControl("UstavOuDate", this.ustavDateTimePicker);
            errorProvider.BindControl("AttestationOuDate", this.attestationDateTimePicker);
            errorProvider.BindControl("JuridicalForm", this.organizationComboBox);
            errorProvider.BindControl("PropertyType", this.sobctvTypeComboBox);
            errorProvider.BindControl("Vedomstvo", this.vedomstvoComboBox);
            errorProvider.BindControl("OuClass", this.ouTypeComboBox);
            errorProvider.BindControl("OuSubclass", this.subTypeOuComboBox);

            // The presenter is created last, so it receives a view whose controls already exist
            // and are bound to their error keys.
            Presenter = new AdditionalInfoPresenter(this);
        }

        /// <summary>
        /// Обработчик изменения значения поля
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private  void Validate(object sender, EventArgs e)
        {
            // The designer wires the TextChanged, ValueChanged and SelectedIndexChanged events of
            // the fields here, and the three selection handlers below also call it as their last
            // step.
            this.FireValidate();
        }

        #region Члены IAdditioanlInfoView

        /// <summary>
        /// No copy of the value is kept. Getter and setter go straight to the text box, and a
        /// setter that changes the text raises TextChanged, which runs Validate.
        /// </summary>
        public String Phone
        {
            get
            {
                return this.phoneTextBox.Text;
            }
            set
            {
                this.phoneTextBox.Text = value;
            }
        }

        public String Faks
        {
            get
            {
                return this.faksTextBox.Text;
            }
            set
            {
                this.faksTextBox.Text = value;
            }
        }

        /// <summary>
        /// Email
        /// </summary>
        public String Email
        {
            get
            {
                return this.emailTextBox.Text;
            }
            set
            {
                this.emailTextBox.Text = value;
            }
        }

        /// <summary>
        /// Web-страница
        /// </summary>
        public String Webpage
        {
            get
            {
                return this.webTextBox.Text;
            }
            set
            {
                this.webTextBox.Text = value;
            }
        }

        /// <summary>
        /// Дата открытия как муниципального ОУ
        /// </summary>
        public DateTime? OpenOuDate
        {
            // The nullable value passes straight through to the picker, so a null date is handed
            // to the control as it is and is not replaced by a default date.
            get
            {
                return this.openOuDatePicker.Value;
            }
            set
            {
                this.openOuDatePicker.Value = value;
            }
        }

        /// <summary>
        /// Орган, принявший документ о создании ОУ
        /// </summary>
        public String OrganOpenOu
        {
            get
            {
                return this.organOpenOuTextBox.Text;
            }

            set
            {
                this.organOpenOuTextBox.Text = value;
            }
        }

        /// <summary>
        /// Орган, принявший документ об утверждении Устава
        /// </summary>
        public String OrganUstavOu
        {
            get
            {
                return this.organUstavOutextBox.Text;
            }
            set
            {
                this.organUstavOutextBox.Text = value;
            }
        }

        /// <summary>
        /// Номер протокола об утверждении Устава
        /// </summary>
        public String NumberUstavOu
        {
            get
            {
                return this.nubmerUstavOuTextBox.Text;
            }
            set
            {
                this.nubmerUstavOuTextBox.Text = value;
            }
        }

        /// <summary>
        /// Код Общероссийского классификатора форм собственности (ОКФС)
        /// </summary>
        public String OkfsCode
        {
            // Write-only. sobctvTypeComboBox_SelectedIndexChanged also rewrites this label
            // whenever the selection changes, so whichever write comes last is what is shown.
            set
            {
                this.okfsCodeLabel.Text = value;
            }
        }

        /// <summary>
        /// Код Общероссийского классификатора организационно-правовых форм юридических лиц (ОКОПФ)
        /// </summary>
        public String OkopfCode
        {
            set
            {
                this.okopfCodeLabel.Text = value;
            }
        }

        /// <summary>
        /// Дата принятия Устава
        /// </summary>
        public DateTime? UstavOuDate
        {
            get
            {
                return this.ustavDateTimePicker.Value;
            }
            set
            {
                this.ustavDateTimePicker.Value = value;
            }
        }

        /// <summary>
        /// Дата аттестации ОУ
        /// </summary>
        public DateTime? AttestationOuDate
        {
            get
            {
                return this.attestationDateTimePicker.Value;
            }
            set
            {
                this.attestationDateTimePicker.Value = value;
            }
        }
        /// <summary>
        /// Ведомственная подчиненность
        /// </summary>
        public BossInstitutionType Vedomstvo
        {
            get
            {
                // The combo's items come from VedomstvoList, so the selected item is cast back to
                // BossInstitutionType.
                return (BossInstitutionType)this.vedomstvoComboBox.SelectedItem;
            }
            set
            {
                this.vedomstvoComboBox.SelectedItem = value;
            }
        }

        /// <summary>
        /// Список для выбора ведомственной подчиненности
        /// </summary>
        public System.Collections.Generic.IList<BossInstitutionType> VedomstvoList
        {
            set
            {
                // Unlike the other list setters, this one leaves DisplayMember and ValueMember at
                // the designer's names, "DisplayMember" and "ValueMember".
                this.vedomstvoComboBox.DataSource = value;
            }
        }

        /// <summary>
        /// Форма собственности
        /// </summary>
        public PropertyType PropertyType
        {
            get
            {
                return (PropertyType)this.sobctvTypeComboBox.SelectedItem;
            }
            set
            {
                this.sobctvTypeComboBox.SelectedItem = value;
            }
        }

        /// <summary>
        /// Список для выбора Формы собственности
        /// </summary>
        public System.Collections.Generic.IList<PropertyType> PropertyTypeList
        {
            set
            {
                // The data source is assigned before the members are set. "Text" and "Key" then
                // replace the designer's member names, so SelectedValue yields the Key of the
                // selected item.
                this.sobctvTypeComboBox.DataSource = value;
                this.sobctvTypeComboBox.DisplayMember = "Text";
                this.sobctvTypeComboBox.ValueMember = "Key";
            }
        }

        /// <summary>
        /// Организационно-правовая форма
        /// </summary>
        public JuridicalFormType JuridicalFormType
        {
            get
            {
                return (JuridicalFormType)this.organizationComboBox.SelectedItem;
            }
            set
            {
                this.organizationComboBox.SelectedItem = value;
            }
        }

        /// <summary>
        /// Список для выбора организационно-правовой формы
        /// </summary>
        public System.Collections.Generic.IList<JuridicalFormType> JuridicalFormTypeList
        {
            set
            {
                this.organizationComboBox.DataSource = value;
                this.organizationComboBox.DisplayMember = "Text";
                this.organizationComboBox.ValueMember = "Key";
            }
        }

        /// <summary>
        /// Тип ОУ
        /// </summary>
        public OuClass? OuClass
        {
            get
            {
                // ValueMember is "Key", so SelectedValue is the Key of the selected OuClassEx. The
                // cast to a nullable type turns no selection into null.
                return (OuClass?)this.ouTypeComboBox.SelectedValue;
            }
            set
            {
                // The order matters. First the type is selected, then OuClassChanged is raised so
                // its handlers run, then the subtype is read as it stands after those handlers and
                // written back.
                this.ouTypeComboBox.SelectedValue = value;
                this.OuClassChanged(this, EventArgs.Empty);
                this.RefreshOuSubClass(this.OuSubClass);
            }
        }



        /// <summary>
        /// Список типов ОУ для выбора
        /// </summary>
        public System.Collections.Generic.IList<OuClassEx> OuClassList
        {
            set
            {
                this.ouTypeComboBox.DataSource = value;
                this.ouTypeComboBox.DisplayMember = "Text";
                this.ouTypeComboBox.ValueMember = "Key";
            }
        }

        /// <summary>
        /// Вид ОУ
        /// </summary>
        public OuSubclass? OuSubClass
        {
            get
            {
                // ValueMember "Key" is set by OuSubClassList, so this returns the Key of the
                // selected OuSubclassEx, or null when nothing is selected.
                return (OuSubclass?)this.subTypeOuComboBox.SelectedValue;
            }
            set
            {
                this.RefreshOuSubClass(value);                
            }
        }


        /// <summary>
        /// This is the one place that writes the subtype selection. The OuSubClass setter, the
        /// OuClass setter and the type-change handler all go through it.
        /// </summary>
        private void RefreshOuSubClass(OuSubclass? value)
        {
            this.subTypeOuComboBox.SelectedValue = value;            
        }

        /// <summary>
        /// Список видов ОУ для выбора
        /// </summary>
        public System.Collections.Generic.IList<OuSubclassEx> OuSubClassList
        {
            set
            {
                // Assigning a new list changes which subtype values exist, so a selection written
                // back afterwards through RefreshOuSubClass only matches items in this list.
                this.subTypeOuComboBox.DataSource = value;
                this.subTypeOuComboBox.DisplayMember = "Text";
                this.subTypeOuComboBox.ValueMember = "Key";
            }
        }       

        /// <summary>
        /// Событие - смена типа ОУ
        /// </summary>
        public event EventHandler OuClassChanged;
        #endregion

        private void label9_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to SelectedValueChanged of ouTypeComboBox. It runs the same sequence as the
        /// OuClass setter: raise OuClassChanged, then write the current subtype back, then
        /// validate.
        /// </summary>
        private void ouTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OuClassChanged(this, EventArgs.Empty);
            this.RefreshOuSubClass(this.OuSubClass);
            this.Validate(sender, e);
        }

        private void organizationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The label is cleared first, so that when nothing is selected it shows empty text
            // instead of the code of the previous choice. For example, choosing an item shows its
            // Okopf, and clearing the selection afterwards leaves the label blank.
            this.okopfCodeLabel.Text = string.Empty;
            if (this.organizationComboBox.SelectedItem != null)
            {
                this.okopfCodeLabel.Text = ((JuridicalFormType)this.organizationComboBox.SelectedItem).Okopf;
            }
            this.Validate(sender, e);
        }

        private void sobctvTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This follows the same pattern for the ownership form: clear the label, copy the
            // selected item's Okfs if there is a selection, then validate.
            this.okfsCodeLabel.Text = string.Empty;
            if (this.sobctvTypeComboBox.SelectedItem != null)
            {
                this.okfsCodeLabel.Text = ((PropertyType)this.sobctvTypeComboBox.SelectedItem).Okfs;
            }
            this.Validate(sender, e);
        }



        /// <summary>
        /// readOnly comes from the base class. Text boxes and combo boxes are switched through
        /// their ReadOnly property, while the three date pickers are switched through Enabled, so
        /// locking the view disables the pickers.
        /// </summary>
        protected override void ReadOnlyChanged()
        {
            this.phoneTextBox.ReadOnly = this.readOnly;
            this.faksTextBox.ReadOnly = this.readOnly;
            this.emailTextBox.ReadOnly = this.readOnly;
            this.webTextBox.ReadOnly = this.readOnly;
            this.vedomstvoComboBox.ReadOnly = this.readOnly;
            this.ouTypeComboBox.ReadOnly = this.readOnly;

            this.organUstavOutextBox.ReadOnly = this.readOnly;
            this.nubmerUstavOuTextBox.ReadOnly = this.readOnly;
            this.attestationDateTimePicker.Enabled = !this.readOnly;
            this.openOuDatePicker.Enabled = !this.readOnly;
            this.organizationComboBox.ReadOnly = this.readOnly;
            this.vedomstvoComboBox.ReadOnly = this.readOnly;
            this.ustavDateTimePicker.Enabled = !this.readOnly;
            this.subTypeOuComboBox.ReadOnly = this.readOnly;
            this.organOpenOuTextBox.ReadOnly = this.readOnly;
            this.sobctvTypeComboBox.ReadOnly = this.readOnly;
        }
    }
}
