/*
 * A WinForms control that shows and edits one school class's settings: correction and compensatory
 * flags, correction type, class master, smena, language, education form and study period type. A
 * presenter built in the constructor fills it through the ISchoolClassPropertiesView members. The
 * list setters bind a combo's DataSource, and the value properties read or set that combo's
 * selection. The designer wires every editing control's change events to Validate, so any edit
 * calls FireValidate. ReadOnlyChanged switches Enabled across all editors, and the correction-type
 * combo stays disabled unless the correction checkbox is checked.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.SchoolClass
{
    /// <summary>
    /// Свойства класса
    /// </summary>
    public partial class SchoolClassPropertiesView : EditableDocumentView, ISchoolClassPropertiesView
    {
        /// <summary>
        /// Свойства класса
        /// </summary>
        public SchoolClassPropertiesView()
        {
            // InitializeComponent must run first, because the combo fields are null until it
            // creates them and BindControl needs the instances.
            InitializeComponent();
            errorProvider.BindControl("EducationFormType", educationFormComboBox);
            errorProvider.BindControl("Language", languageComboBox);
            errorProvider.BindControl("SmenaType", smenaComboBox);
            errorProvider.BindControl("CorrectionClassType", correctionTypeComboBox);
            // The presenter is created last and receives this view, so the controls and error
            // bindings already exist when it is constructed.
            Presenter = new SchoolClassPropertiesViewPresenter(this);
        }

        /// <summary>
        /// (Контракт) Класс коррекционного обучения
        /// </summary>
        public bool IsCorrectionClass
        {
            get { return isCorrectionClassCheckBox.Checked; }
            set { isCorrectionClassCheckBox.Checked = value; }
        }

        /// <summary>
        /// (Контракт) Тип коррекционного класса
        /// </summary>
        public CorrectionClassType? CorrectionClassType
        {
            // Returns null whenever the combo is disabled, so a selection left over after
            // unchecking the correction flag is not reported. ReadOnlyChanged also disables the
            // combo, so in read-only mode this returns null even when the flag is checked.
            get { return correctionTypeComboBox.Enabled ? (CorrectionClassType?) correctionTypeComboBox.SelectedValue : null; }
            set { correctionTypeComboBox.SelectedValue = value; }
        }

        /// <summary>
        /// (Контракт) Тип коррекционных классов
        /// </summary>
        public IList<CorrectionClassTypeEx> CorrectionClassTypeList
        {
            set
            {
                // DataSource is assigned before the member names. Text and Key replace the
                // designer's "DisplayMember" and "ValueMember" names, so SelectedValue yields each
                // item's Key.
                correctionTypeComboBox.DataSource = value;
                correctionTypeComboBox.DisplayMember = "Text";
                correctionTypeComboBox.ValueMember = "Key";
            }
        }

        /// <summary>
        /// (Контракт) Класс компенсирующего обучения
        /// </summary>
        public bool IsCompensatoryClass
        {
            get { return isCompensatoryCheckBox.Checked; }
            set { isCompensatoryCheckBox.Checked = value; }
        }

        /// <summary>
        /// (Контракт) Классный руководитель
        /// </summary>
        [Browsable(false)]
        public ClassMasterWrapper ClassMaster
        {
            // No ValueMember is set for this combo, so the selected item is the wrapper object
            // itself. A null selection passes through the reference cast as null.
            get { return (ClassMasterWrapper) classMasterComboBox.SelectedItem; }
            set { classMasterComboBox.SelectedItem = value; }
        }

        /// <summary>
        /// (Контракт) Классные руководители
        /// </summary>
        public IList<ClassMasterWrapper> ClassMasterList
        {
            set
            {
                classMasterComboBox.DataSource = value;
                // Only the display member changes here; selection for this combo works by item,
                // not by value.
                classMasterComboBox.DisplayMember = "Text";
            }
        }

        /// <summary>
        /// (Контракт) Смена
        /// </summary>
        [Browsable(false)]
        public SmenaType SmenaType
        {
            // A selection must exist, because a null SelectedValue cannot be unboxed to the enum.
            get { return (SmenaType) smenaComboBox.SelectedValue; }
            set { smenaComboBox.SelectedValue = value; }
        }

        /// <summary>
        /// (Контракт) Смены
        /// </summary>
        public IList<SmenaTypeEx> SmenaTypeList
        {
            set
            {
                smenaComboBox.DataSource = value;
                smenaComboBox.DisplayMember = "Text";
                smenaComboBox.ValueMember = "Key";
            }
        }

        /// <summary>
        /// (Контракт) Язык
        /// </summary>
        [Browsable(false)]
        LanguageType ISchoolClassPropertiesView.Language
        {
            // This is an explicit interface member, so it can only be reached through an
            // ISchoolClassPropertiesView reference. The list items are LanguageType values, so the
            // selected item is cast directly.
            get { return (LanguageType) languageComboBox.SelectedItem; }
            set { languageComboBox.SelectedItem = value; }
        }

        /// <summary>
        /// (Контракт) Языки
        /// </summary>
        IList<LanguageType> ISchoolClassPropertiesView.LanguageList
        {
            set { languageComboBox.DataSource = value; }
        }

        /// <summary>
        /// (Контракт) Форма обучения
        /// </summary>
        [Browsable(false)]
        EducationFormType ISchoolClassPropertiesView.EducationFormType
        {
            get { return (EducationFormType) educationFormComboBox.SelectedValue; }
            set { educationFormComboBox.SelectedValue = value; }
        }

        /// <summary>
        /// Follows the same binding order as the other lists, so SelectedValue returns the Key that
        /// the EducationFormType getter unboxes.
        /// </summary>
        IList<EducationFormTypeEx> ISchoolClassPropertiesView.EducationFormTypeList
        {
            set
            {
                educationFormComboBox.DataSource = value;
                educationFormComboBox.DisplayMember = "Text";
                educationFormComboBox.ValueMember = "Key";
            }
        }

        public StudyPeriodType StudyPeriodType
        {
            // As with SmenaType, this needs a selection before it is read, or the unboxing fails.
            get { return (StudyPeriodType) studyPeriodTypeComboBox.SelectedValue; }
            set { studyPeriodTypeComboBox.SelectedValue = value; }
        }

        public IList<StudyPeriodTypeEx> StudyPeriodTypeList
        {
            set
            {
                studyPeriodTypeComboBox.DataSource = value;
                studyPeriodTypeComboBox.DisplayMember = "Text";
                studyPeriodTypeComboBox.ValueMember = "Key";
            }
        }

        public DialogResult ShowMessageBox(string text, string caption)
        {
            // This overload defaults to OK/Cancel buttons with a question icon, and the caller
            // tests the returned DialogResult.
            return ShowMessageBox(text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>
        /// Изменились свойства контроля только для чтения
        /// </summary>
        protected override void ReadOnlyChanged()
        {
            // readOnly comes from the base class, and each editor is disabled while it is set.
            smenaComboBox.Enabled = !readOnly;
            studyPeriodTypeComboBox.Enabled = !readOnly;
            languageComboBox.Enabled = !readOnly;
            classMasterComboBox.Enabled = !readOnly;
            // The correction combo needs both conditions. For example, if the view is editable but
            // the flag is unchecked, the combo stays disabled.
            correctionTypeComboBox.Enabled = !readOnly && isCorrectionClassCheckBox.Checked;
            educationFormComboBox.Enabled = !readOnly;
            isCompensatoryCheckBox.Enabled = !readOnly;
            isCorrectionClassCheckBox.Enabled = !readOnly;
        }

        /// <summary>
        /// Изменён признак класса коррекционного обучения
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void isCorrectionClassCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // This follows the checkbox alone and ignores readOnly. It runs alongside Validate,
            // which the designer attaches to the same checkbox's CheckStateChanged event.
            correctionTypeComboBox.Enabled = isCorrectionClassCheckBox.Checked;
        }

        /// <summary>
        /// Запрос на проверку
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Validate(object sender, System.EventArgs e)
        {
            // This is the single sink for all change events wired in InitializeComponent, so every
            // combo or checkbox edit triggers the base validation request.
            FireValidate();
        }
    }
}
