/*
 * Shows a student bonus order's three fields in one labelled column and passes their values to and
 * from the presenter made in the constructor. Each field is bound to the error provider under its
 * own key, and any change in a field asks for validation again, so errors follow the user's
 * typing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;
using GUI.Core.Views.Orders.Other.ArbitraryOrder;
using VelneLin;

namespace GUI.Core.Views.Orders.Student.StudentBonusOrder
{
    /// <summary>
    /// The student bonus order's data: the kind of bonus, what it is for and the reason.
    /// </summary>
    public class StudentBonusOrderView : EditableDocumentView, IStudentBonusOrderView
    {
        private readonly ComboBox bonusTypeComboBox = FormFields.Combo(300);
        private readonly TextBox motivationTextBox = new TextBox { Width = 300 };
        private readonly TextBox reasonTextBox = new TextBox { Width = 300 };

        public StudentBonusOrderView()
        {
            FormFields.Column(this, 130, "Вид поощрения", bonusTypeComboBox, "За что", motivationTextBox, "Основание", reasonTextBox);
            Size = new System.Drawing.Size(450, 105);
            Presenter = new StudentBonusOrderViewPresenter(this);
            errorProvider.BindControl("BonusType", bonusTypeComboBox);
            errorProvider.BindControl("Motivation", motivationTextBox);
            errorProvider.BindControl("Reason", reasonTextBox);
            // Changing the selection, or clearing it, runs validation again.
            bonusTypeComboBox.SelectedIndexChanged += delegate { FireValidate(); };
            motivationTextBox.TextChanged += delegate { FireValidate(); };
            reasonTextBox.TextChanged += delegate { FireValidate(); };
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            get { return ArbitraryOrderViewPresenter.StudentsListDisplayStyle; }
        }

        public string Motivation
        {
            get { return motivationTextBox.Text; }
            set { motivationTextBox.Text = value; }
        }

        public IList<StudentBonusType> BonusTypes
        {
            // The list is copied into the combo's data source. The index is then set to -1,
            // because binding a data source selects its first item; without this reset a bonus
            // type would look chosen. Until one is picked or set, BonusType is null.
            set { bonusTypeComboBox.DataSource = value.ToList(); bonusTypeComboBox.SelectedIndex = -1; }
        }

        public StudentBonusType BonusType
        {
            // The as cast gives null when nothing is selected, not an exception.
            get { return bonusTypeComboBox.SelectedItem as StudentBonusType; }
            set { bonusTypeComboBox.SelectedItem = value; }
        }

        public string Reason
        {
            get { return reasonTextBox.Text; }
            set { reasonTextBox.Text = value; }
        }

        protected override void ReadOnlyChanged()
        {
            // A ComboBox has no ReadOnly property, so it is disabled instead. The text boxes stay
            // enabled but read-only.
            bonusTypeComboBox.Enabled = !readOnly;
            motivationTextBox.ReadOnly = reasonTextBox.ReadOnly = readOnly;
        }
    }
}
