/*
 * Lays out the general data as a scrolling two-column table of captions and controls, with the
 * personal card link under the last row. It binds error names to the validated fields and sends
 * every field change to FireValidate and link clicks to OnShowLKarta. The properties convert
 * between controls and values: text boxes as strings, pickers as nullable dates through
 * FormFields, combos as selected items or, for education, the Key of the chosen item.
 * PersonalDataReadOnly locks or unlocks every editable field at once. The presenter is created
 * last, once all controls and handlers exist.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.GeneralData
{
    /// <summary>
    /// The general data page of the worker card: name, birth, citizenship, education, marital
    /// status, the numbers of the worker's papers, the identity documents (each edited in its own
    /// dialog) and the link to the printed personal card.
    /// </summary>
    public class WorkerGeneralDataView : EditableDocumentView, IWorkerGeneralDataView
    {
        /// <summary>
        /// RowCount starts at the default and grows by one in each row call. AutoScroll lets the
        /// long form scroll inside the page.
        /// </summary>
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        private readonly ComboBox citizenshipComboBox = FormFields.Combo(200);
        private readonly ComboBox educationComboBox = FormFields.Combo(200);
        private readonly ComboBox maritalStatusComboBox = FormFields.Combo(200);
        private readonly ComboBox sexComboBox = FormFields.Combo(200);
        /// <summary>
        /// The code box is always read-only. It is neither watched for changes nor touched by
        /// PersonalDataReadOnly.
        /// </summary>
        private readonly TextBox ixmenexCodeTextBox = new TextBox { ReadOnly = true, Width = 200 };
        private readonly TextBox lkNumberTextBox = new TextBox { Width = 200 };
        private readonly TextBox familyTextBox = new TextBox { Width = 200 };
        private readonly TextBox nameTextBox = new TextBox { Width = 200 };
        private readonly TextBox surnameTextBox = new TextBox { Width = 200 };
        private readonly TextBox birthPlaceTextBox = new TextBox { Width = 300 };
        private readonly TextBox innTextBox = new TextBox { Width = 200 };
        private readonly TextBox pensionnoeTextBox = new TextBox { Width = 200 };
        /// <summary>
        /// Field initializers can call only static methods, which is why the date and document
        /// helpers below are static.
        /// </summary>
        private readonly DateTimePicker birthDatePicker = date();
        private readonly DateTimePicker registrationDatePicker = date();
        private readonly CheckBox youngSpecialistCheckBox = new CheckBox { AutoSize = true };
        private readonly AdvancedTextBox passport = document();
        private readonly AdvancedTextBox birthCertificate = document();
        private readonly AdvancedTextBox residencePermit = document();
        private readonly AdvancedTextBox tempIdDocument = document();
        private readonly AdvancedTextBox otherDocument = document();
        private readonly AdvancedTextBox medicalInsurance = document();
        private readonly LinkLabel showLKartaLink = new LinkLabel { Text = "Личная карточка (Т-2)", AutoSize = true };

        public WorkerGeneralDataView()
        {
            Size = new Size(650, 680);
            // Both columns size to their widest cell, the captions on the left and the controls on
            // the right.
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            // The sex combo gets its items from FormFields.SexItems instead of a DataSource list
            // like the other combos.
            FormFields.SexItems(sexComboBox);
            // Each row call adds one line in the order written here, so this order is the display
            // order.
            row("Код", ixmenexCodeTextBox);
            row("Номер личного дела", lkNumberTextBox);
            row("Фамилия", familyTextBox);
            row("Имя", nameTextBox);
            row("Отчество", surnameTextBox);
            row("Пол", sexComboBox);
            row("Дата рождения", birthDatePicker);
            row("Место рождения", birthPlaceTextBox);
            row("Дата регистрации по месту жительства", registrationDatePicker);
            row("Гражданство", citizenshipComboBox);
            row("Образование", educationComboBox);
            row("Семейное положение", maritalStatusComboBox);
            row("Молодой специалист", youngSpecialistCheckBox);
            row("ИНН", innTextBox);
            row("Страховое свидетельство", pensionnoeTextBox);
            row("Паспорт РФ", passport);
            row("Свидетельство о рождении", birthCertificate);
            row("Вид на жительство", residencePermit);
            row("Временное удостоверение", tempIdDocument);
            row("Другой документ", otherDocument);
            row("Медицинский полис", medicalInsurance);
            // The link takes column 1 of the row after the last one. RowCount is not increased, so
            // the link sits beside an empty caption cell. After the 21 rows above it goes into row
            // 21.
            table.Controls.Add(showLKartaLink, 1, table.RowCount);
            Controls.Add(table);

            // The names are the keys validation reports errors under, with dotted paths such as
            // "Fio.Family" for nested values. Patronymic, registration date, the young-specialist
            // box and the document boxes have no binding.
            errorProvider.BindControl("LkNumber", lkNumberTextBox);
            errorProvider.BindControl("Fio.Family", familyTextBox);
            errorProvider.BindControl("Fio.Name", nameTextBox);
            errorProvider.BindControl("Sex", sexComboBox);
            errorProvider.BindControl("BirthDate", birthDatePicker);
            errorProvider.BindControl("BirthPlace", birthPlaceTextBox);
            errorProvider.BindControl("Citizenship", citizenshipComboBox);
            errorProvider.BindControl("Education", educationComboBox);
            errorProvider.BindControl("MaritalStatus", maritalStatusComboBox);
            errorProvider.BindControl("InnNumber", innTextBox);
            errorProvider.BindControl("Pensionnoe", pensionnoeTextBox);
            // The change of any of these thirteen fields calls FireValidate, including the ones
            // that have no error binding.
            FormFields.OnChange(FireValidate, citizenshipComboBox, educationComboBox, maritalStatusComboBox, sexComboBox, lkNumberTextBox, familyTextBox,
                                nameTextBox, surnameTextBox, birthPlaceTextBox, innTextBox, pensionnoeTextBox, birthDatePicker, registrationDatePicker);
            // The check box is hooked to FireValidate directly through CheckedChanged.
            youngSpecialistCheckBox.CheckedChanged += (sender, e) => FireValidate();
            // The null check skips the raise when nobody subscribed to OnShowLKarta.
            showLKartaLink.LinkClicked += (sender, e) => { if (OnShowLKarta != null) OnShowLKarta(this, e); };
            Presenter = new WorkerGeneralDataViewPresenter(this);
        }

        private static DateTimePicker date()
        {
            // ShowCheckBox adds a check box to the picker, so a date can be left unset; the
            // nullable date properties read and write it through FormFields.
            return new DateTimePicker { ShowCheckBox = true, Format = DateTimePickerFormat.Short, Width = 200 };
        }

        private static AdvancedTextBox document()
        {
            return new AdvancedTextBox { Width = 400 };
        }

        /// <summary>
        /// Puts the caption in column 0 and the control in column 1 of row RowCount, then moves
        /// RowCount on. Example: the first call fills row 0 and leaves RowCount at 1.
        /// </summary>
        private void row(string caption, Control control)
        {
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
            table.Controls.Add(control, 1, table.RowCount);
            table.RowCount++;
        }

        /// <summary>
        /// Text and document boxes become ReadOnly, so their text can still be selected. Combos,
        /// pickers and the check box are disabled, since they have no read-only mode. The code box
        /// is left as it is.
        /// </summary>
        public bool PersonalDataReadOnly
        {
            set
            {
                foreach (var textBox in new[] { lkNumberTextBox, familyTextBox, nameTextBox, surnameTextBox, birthPlaceTextBox, innTextBox, pensionnoeTextBox })
                {
                    textBox.ReadOnly = value;
                }
                foreach (var control in new Control[] { citizenshipComboBox, educationComboBox, maritalStatusComboBox, sexComboBox, birthDatePicker, registrationDatePicker, youngSpecialistCheckBox })
                {
                    control.Enabled = !value;
                }
                foreach (var box in new[] { passport, birthCertificate, residencePermit, tempIdDocument, otherDocument, medicalInsurance })
                {
                    box.ReadOnly = value;
                }
            }
        }

        public bool ShowLKartaVisible
        {
            set { showLKartaLink.Visible = value; }
        }

        public string IxmenexCode
        {
            get { return ixmenexCodeTextBox.Text; }
            set { ixmenexCodeTextBox.Text = value; }
        }

        public string LkNumber
        {
            get { return lkNumberTextBox.Text; }
            set { lkNumberTextBox.Text = value; }
        }

        public string FioFamily
        {
            get { return familyTextBox.Text; }
            set { familyTextBox.Text = value; }
        }

        public string FioName
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }

        public string FioSurname
        {
            get { return surnameTextBox.Text; }
            set { surnameTextBox.Text = value; }
        }

        public Sex? Sex
        {
            // The item is cast to a nullable Sex, so an empty selection gives null.
            get { return (Sex?) sexComboBox.SelectedItem; }
            set { sexComboBox.SelectedItem = value; }
        }

        public string BirthPlace
        {
            get { return birthPlaceTextBox.Text; }
            set { birthPlaceTextBox.Text = value; }
        }

        public DateTime? BirthDate
        {
            get { return FormFields.GetDate(birthDatePicker); }
            set { FormFields.SetDate(birthDatePicker, value); }
        }

        public DateTime? LivingPlaceRegistrationDate
        {
            get { return FormFields.GetDate(registrationDatePicker); }
            set { FormFields.SetDate(registrationDatePicker, value); }
        }

        public CitizenshipType Citizenship
        {
            get { return (CitizenshipType) citizenshipComboBox.SelectedItem; }
            set { citizenshipComboBox.SelectedItem = value; }
        }

        public IList<CitizenshipType> CitizenshipsList
        {
            set { citizenshipComboBox.DataSource = value; }
        }

        public EducationType? Education
        {
            // SelectedValue is the Key of the chosen EducationTypeEx, because ValueMember is
            // "Key".
            get { return (EducationType?) educationComboBox.SelectedValue; }
            set
            {
                // Null clears the selection by index instead of looking for a null value.
                if (value == null)
                    educationComboBox.SelectedIndex = -1;
                else
                    educationComboBox.SelectedValue = value;
            }
        }

        public IList<EducationTypeEx> EducationsList
        {
            set
            {
                // ValueMember is set before DataSource, so SelectedValue yields the Key from the
                // first binding on.
                educationComboBox.ValueMember = "Key";
                educationComboBox.DataSource = value;
            }
        }

        public MaritalStatusType MaritalStatus
        {
            get { return (MaritalStatusType) maritalStatusComboBox.SelectedItem; }
            set { maritalStatusComboBox.SelectedItem = value; }
        }

        public IList<MaritalStatusType> MaritalStatusesList
        {
            set { maritalStatusComboBox.DataSource = value; }
        }

        public bool YoungSpecialist
        {
            get { return youngSpecialistCheckBox.Checked; }
            set { youngSpecialistCheckBox.Checked = value; }
        }

        public string InnNumber
        {
            get { return innTextBox.Text; }
            set { innTextBox.Text = value; }
        }

        public string Pensionnoe
        {
            get { return pensionnoeTextBox.Text; }
            set { pensionnoeTextBox.Text = value; }
        }

        /// <summary>
        /// The six document boxes are handed out as IAdvancedTextBox, so a presenter can hook them
        /// without the concrete control.
        /// </summary>
        public IAdvancedTextBox PassportAdvancedTextBox
        {
            get { return passport; }
        }

        public IAdvancedTextBox BirthCertificateAdvancedTextBox
        {
            get { return birthCertificate; }
        }

        public IAdvancedTextBox ResidencePermitAdvancedTextBox
        {
            get { return residencePermit; }
        }

        public IAdvancedTextBox TempIdDocumentAdvancedTextBox
        {
            get { return tempIdDocument; }
        }

        public IAdvancedTextBox OtherDocumentAdvancedTextBox
        {
            get { return otherDocument; }
        }

        public IAdvancedTextBox MedicalInsuranceAdvancedTextBox
        {
            get { return medicalInsurance; }
        }

        public event EventHandler OnShowLKarta;
    }
}
