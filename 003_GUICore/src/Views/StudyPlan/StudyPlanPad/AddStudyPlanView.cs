/*
 * Dialog form for creating a study plan: the user picks a parallel and a federal plan, types a
 * name and ticks the five-day week. The field names passed to errorProvider tie the validation
 * errors of the presenter built in the constructor to the matching controls. Changing the parallel
 * raises ClassTypeChanged and then revalidates, and editing the name revalidates. The federal plan
 * combo and the check box do not start validation themselves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudyPlan;
using GUI.Core.Documents;

namespace GUI.Core.Views.StudyPlan.StudyPlanPad
{
    /// <summary>
    /// A new study plan: its parallel, the federal plan it follows, its name and whether the week
    /// has five days.
    /// </summary>
    public class AddStudyPlanView : EditableDocumentView, IAddStudyPlan
    {
        private readonly ComboBox classTypeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 140, Top = 8, Width = 250, DisplayMember = "Text" };
        private readonly ComboBox federalComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 140, Top = 36, Width = 250, DisplayMember = "PlanName" };
        private readonly TextBox nameTextBox = new TextBox { Left = 140, Top = 64, Width = 250 };
        private readonly CheckBox fiveDayCheckBox = new CheckBox { Text = "Пятидневка", Left = 140, Top = 92, AutoSize = true };

        public AddStudyPlanView()
        {
            Size = new System.Drawing.Size(420, 125);
            Controls.AddRange(new Control[]
                {
                    new Label { Text = "Параллель", Left = 8, Top = 11, AutoSize = true }, classTypeComboBox,
                    new Label { Text = "Федеральный план", Left = 8, Top = 39, AutoSize = true }, federalComboBox,
                    new Label { Text = "Название", Left = 8, Top = 67, AutoSize = true }, nameTextBox, fiveDayCheckBox
                });
            // ClassType, IdFederalPlan and Name are the error keys of the three inputs; the
            // five-day check box has none.
            errorProvider.BindControl("ClassType", classTypeComboBox);
            errorProvider.BindControl("IdFederalPlan", federalComboBox);
            errorProvider.BindControl("Name", nameTextBox);
            // ClassTypeChanged runs before validation, so its handlers can change other fields
            // before they are checked.
            classTypeComboBox.SelectedIndexChanged += delegate
                {
                    if (ClassTypeChanged != null) ClassTypeChanged(this, EventArgs.Empty);
                    FireValidate();
                };
            nameTextBox.TextChanged += delegate { FireValidate(); };
            Presenter = new AddStudyPlanViewPresenter(this);
        }

        public IList<ClassTypeEx> ClassTypeList
        {
            set { classTypeComboBox.DataSource = value; }
        }

        public ClassType? ClassType
        {
            // Null while nothing is selected; otherwise the enum key of the chosen ClassTypeEx
            // item.
            get { return classTypeComboBox.SelectedItem == null ? (ClassType?) null : ((ClassTypeEx) classTypeComboBox.SelectedItem).Key; }
            set
            {
                // Searches the bound list for the item with the given key and selects its index.
                // With no list bound, or no match (a null value never matches), the selection
                // stays as it was.
                var list = (IList<ClassTypeEx>) classTypeComboBox.DataSource;
                for (int i = 0; list != null && i < list.Count; i++)
                    if ((ClassType?) list[i].Key == value) classTypeComboBox.SelectedIndex = i;
            }
        }

        public IList<DtoFederalStudyPlan> federalStudyPlanList
        {
            // The items are shown by their PlanName.
            set { federalComboBox.DataSource = value; }
        }

        public DtoFederalStudyPlan federalStudyPlan
        {
            get { return (DtoFederalStudyPlan) federalComboBox.SelectedItem; }
            set { federalComboBox.SelectedItem = value; }
        }

        public string NameStudyPlan
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }

        public bool IsFiveDay
        {
            get { return fiveDayCheckBox.Checked; }
            set { fiveDayCheckBox.Checked = value; }
        }

        public event EventHandler ClassTypeChanged;
    }
}
