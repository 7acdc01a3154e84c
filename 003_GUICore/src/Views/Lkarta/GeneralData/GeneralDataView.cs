/*
 * Lays out the general data tab by hand on one scrolling panel and exposes each field as a
 * property that its presenter reads and writes. Controls come from field initializers, are placed
 * top to bottom by the row calls in the constructor, then are bound to error keys and change
 * handlers. The presenter is made last, with the view. The six identity boxes are handed out so
 * the presenter can wire their editing, and the two links are passed on as events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.GeneralData
{
    /// <summary>
    /// The general data tab of the pupil card: name, birth, language and citizenship, the identity
    /// documents (each edited in its own dialog) and the links to the printed card and the marks.
    /// </summary>
    public class GeneralDataView : EditableDocumentView, IGeneralDataView
    {
        // A plain panel: the error marks are put beside their controls in it, where a layout panel
        // would take them for cells of its own.
        private readonly Panel table = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        /// <summary>
        /// Top of the next row in the panel, in pixels; each row call moves it down.
        /// </summary>
        private int nextTop = 3;
        /// <summary>
        /// Field initializers cannot call instance methods, so the shared setup is in static
        /// helpers.
        /// </summary>
        private readonly ComboBox classTypeComboBox = combo();
        private readonly ComboBox citizenshipComboBox = combo();
        private readonly ComboBox nativeLanguageComboBox = combo();
        private readonly ComboBox sexComboBox = combo();
        /// <summary>
        /// Never editable: PersonalDataReadOnly does not touch this box.
        /// </summary>
        private readonly TextBox ixmenexCodeTextBox = new TextBox { ReadOnly = true, Width = 200 };
        private readonly TextBox lkNumberTextBox = new TextBox { Width = 200 };
        private readonly TextBox familyTextBox = new TextBox { Width = 200 };
        private readonly TextBox nameTextBox = new TextBox { Width = 200 };
        private readonly TextBox surnameTextBox = new TextBox { Width = 200 };
        private readonly TextBox birthPlaceTextBox = new TextBox { Width = 300 };
        /// <summary>
        /// The check box on the picker stands for whether a birth date is set.
        /// </summary>
        private readonly DateTimePicker birthDatePicker = new DateTimePicker { ShowCheckBox = true, Format = DateTimePickerFormat.Short, Width = 200 };
        private readonly CheckBox travellCheckBox = new CheckBox { AutoSize = true };
        private readonly CheckBox freeFoodCheckBox = new CheckBox { AutoSize = true };
        private readonly AdvancedTextBox passport = document();
        private readonly AdvancedTextBox birthCertificate = document();
        private readonly AdvancedTextBox residencePermit = document();
        private readonly AdvancedTextBox tempIdDocument = document();
        private readonly AdvancedTextBox otherDocument = document();
        private readonly AdvancedTextBox medicalInsurance = document();
        private readonly LinkLabel showLKartaLink = new LinkLabel { Text = "Личная карта", AutoSize = true };
        private readonly LinkLabel showMarksLink = new LinkLabel { Text = "Оценки", AutoSize = true };
        private readonly Label classTypeLabel = new Label { Text = "Параллель", AutoSize = true };

        public GeneralDataView()
        {
            Size = new Size(650, 620);
            FormFields.SexItems(sexComboBox);
            // The order of the row calls is the order on screen. Moving a call moves its row, and
            // every row below it shifts by that row's height.
            row(classTypeLabel, classTypeComboBox);
            row("Код", ixmenexCodeTextBox);
            row("Номер личного дела", lkNumberTextBox);
            row("Фамилия", familyTextBox);
            row("Имя", nameTextBox);
            row("Отчество", surnameTextBox);
            row("Пол", sexComboBox);
            row("Дата рождения", birthDatePicker);
            row("Место рождения", birthPlaceTextBox);
            row("Гражданство", citizenshipComboBox);
            row("Родной язык", nativeLanguageComboBox);
            row("Подвозится", travellCheckBox);
            row("Бесплатное питание", freeFoodCheckBox);
            row("Паспорт РФ", passport);
            row("Свидетельство о рождении", birthCertificate);
            row("Вид на жительство", residencePermit);
            row("Временное удостоверение", tempIdDocument);
            row("Другой документ", otherDocument);
            row("Медицинский полис", medicalInsurance);
            // The two links share the last row, with the marks link where an editor would sit.
            row(showLKartaLink, showMarksLink);
            Controls.Add(table);

            // Only these six fields get an error key; the names, the class type and the check
            // boxes have none.
            errorProvider.BindControl("LkNumber", lkNumberTextBox);
            errorProvider.BindControl("Sex", sexComboBox);
            errorProvider.BindControl("BirthDate", birthDatePicker);
            errorProvider.BindControl("BirthPlace", birthPlaceTextBox);
            errorProvider.BindControl("Citizenship", citizenshipComboBox);
            errorProvider.BindControl("NativeLanguage", nativeLanguageComboBox);
            FormFields.OnChange(FireValidate, classTypeComboBox, citizenshipComboBox, nativeLanguageComboBox, sexComboBox, lkNumberTextBox, familyTextBox,
                                nameTextBox, surnameTextBox, birthPlaceTextBox, birthDatePicker);
            // The check boxes are hooked to FireValidate directly rather than through
            // FormFields.OnChange.
            travellCheckBox.CheckedChanged += (sender, e) => FireValidate();
            freeFoodCheckBox.CheckedChanged += (sender, e) => FireValidate();
            // Both links raise their events with the view as sender and pass on the click's own
            // arguments.
            showLKartaLink.LinkClicked += (sender, e) => { if (OnShowLKarta != null) OnShowLKarta(this, e); };
            showMarksLink.LinkClicked += (sender, e) => { if (OnMarksView != null) OnMarksView(this, e); };
            Presenter = new GeneralDataViewPresenter(this);
        }

        private static ComboBox combo()
        {
            // DisplayMember shows each item by its Text property, and DropDownList allows only a
            // choice from the list.
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200, DisplayMember = "Text" };
        }

        private static AdvancedTextBox document()
        {
            return new AdvancedTextBox { Width = 400 };
        }

        private void row(string caption, Control control)
        {
            row(new Label { Text = caption, AutoSize = true }, control);
        }

        /// <summary>
        /// Each pair in its own row, the caption on the left.
        /// </summary>
        private void row(Control left, Control right)
        {
            // The left control sits 3 pixels lower than the right one. A row's height is the
            // taller control plus a 4 pixel gap: at nextTop 3 with a 21 pixel combo box, the next
            // row starts at 28.
            left.Location = new Point(3, nextTop + 3);
            right.Location = new Point(190, nextTop);
            table.Controls.Add(left);
            table.Controls.Add(right);
            nextTop += Math.Max(left.Height, right.Height) + 4;
        }

        public IList<ClassTypeEx> ClassTypes
        {
            set
            {
                // ValueMember is set after the list, which makes SelectedValue the chosen item's
                // Key; ClassType reads and writes that Key.
                classTypeComboBox.DataSource = value;
                classTypeComboBox.ValueMember = "Key";
            }
        }

        public ClassType? ClassType
        {
            // With nothing selected, SelectedValue is null and the getter returns null.
            get { return (ClassType?) classTypeComboBox.SelectedValue; }
            set
            {
                // A preschool child has no class type: nothing is selected.
                if (value == null) classTypeComboBox.SelectedIndex = -1;
                else classTypeComboBox.SelectedValue = value;
            }
        }

        public CitizenshipType Citizenship
        {
            // SelectedItem is the enum value itself, because the list holds CitizenshipType
            // values.
            get { return (CitizenshipType) citizenshipComboBox.SelectedItem; }
            set { citizenshipComboBox.SelectedItem = value; }
        }

        public IList<CitizenshipType> CitizenshipsList
        {
            set { citizenshipComboBox.DataSource = value; }
        }

        /// <summary>
        /// Only a new pupil's card chooses the class type.
        /// </summary>
        public bool NewbieCard
        {
            set
            {
                // Hiding the row leaves its space in place, because rows have fixed positions.
                classTypeLabel.Visible = value;
                classTypeComboBox.Visible = value;
            }
        }

        public bool PersonalDataReadOnly
        {
            set
            {
                // Text boxes and document boxes take ReadOnly, while the combo boxes, the picker
                // and the check boxes are disabled instead. The code box and the links are left as
                // they are.
                foreach (var textBox in new[] { lkNumberTextBox, familyTextBox, nameTextBox, surnameTextBox, birthPlaceTextBox })
                {
                    textBox.ReadOnly = value;
                }
                foreach (var control in new Control[] { classTypeComboBox, citizenshipComboBox, nativeLanguageComboBox, sexComboBox, birthDatePicker, travellCheckBox, freeFoodCheckBox })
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

        public bool ShowMarksVisible
        {
            set { showMarksLink.Visible = value; }
        }

        public bool TravellStudent
        {
            get { return travellCheckBox.Checked; }
            set { travellCheckBox.Checked = value; }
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

        public LanguageType NativeLanguage
        {
            get { return (LanguageType) nativeLanguageComboBox.SelectedItem; }
            set { nativeLanguageComboBox.SelectedItem = value; }
        }

        public IList<LanguageType> NativeLanguagesList
        {
            set { nativeLanguageComboBox.DataSource = value; }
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
            // Only the date part is returned, so a value with a time of day comes back at
            // midnight. An unchecked picker gives null.
            get { return birthDatePicker.Checked ? birthDatePicker.Value.Date : (DateTime?) null; }
            set
            {
                // For null, the picker is unchecked and keeps its old Value, which the getter then
                // ignores.
                birthDatePicker.Checked = value != null;
                if (value != null) birthDatePicker.Value = value.Value;
            }
        }

        public bool IsFreeFood
        {
            get { return freeFoodCheckBox.Checked; }
            set { freeFoodCheckBox.Checked = value; }
        }

        /// <summary>
        /// Handed out as IAdvancedTextBox so that a presenter can attach edit and remove handlers,
        /// as the family tab does for the parents.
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
        public event EventHandler OnMarksView;
    }
}
