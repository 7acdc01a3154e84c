/*
 * Shows the fields that apply to the whole worker bonus order and hands them to
 * WorkerBonusOrderViewPresenter, which it creates. Changing the type, or typing in the motive or
 * reason fields, triggers validation. The presenter validates a trimmed copy of these values and
 * copies them into the order only on save. The error keys bound here match the names the
 * presenter's validation reports, including "BonusSumList" for a negative sum in the workers'
 * list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;
using VelneLin;

namespace GUI.Core.Views.Orders.Worker.WorkerBonusOrder
{
    /// <summary>
    /// The worker bonus order's data: the type, motive and reason of the bonus. Each worker's sum is
    /// edited in the order's list of workers; its errors are marked beside "Работники".
    /// </summary>
    public class WorkerBonusOrderView : EditableDocumentView, IWorkerBonusOrderView, IOrderDataView
    {
        private readonly ComboBox typeComboBox = FormFields.Combo(250);
        private readonly TextBox motivTextBox = new TextBox { Width = 250 };
        private readonly TextBox reasonTextBox = new TextBox { Width = 250 };
        private readonly Label workersLabel = new Label { Text = "суммы — в списке выше", Width = 250 };

        public WorkerBonusOrderView()
        {
            FormFields.Column(this, 150, "Тип поощрения", typeComboBox, "Мотив", motivTextBox, "Основание", reasonTextBox,
                "Работники", workersLabel);
            Size = new Size(460, 140);
            Presenter = new WorkerBonusOrderViewPresenter(this);
            errorProvider.BindControl("BonusType", typeComboBox);
            errorProvider.BindControl("Motiv", motivTextBox);
            errorProvider.BindControl("Reason", reasonTextBox);
            errorProvider.BindControl("BonusSumList", workersLabel);
            // Every type change re-runs validation, so the marks beside the fields follow the
            // current choice.
            typeComboBox.SelectedIndexChanged += delegate { FireValidate(); };
            FormFields.OnChange(FireValidate, motivTextBox, reasonTextBox);
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            get { return WorkerBonusOrderViewPresenter.ListDisplayStyle; }
        }

        public string Motiv
        {
            get { return motivTextBox.Text; }
            set { motivTextBox.Text = value; }
        }

        public string Reason
        {
            get { return reasonTextBox.Text; }
            set { reasonTextBox.Text = value; }
        }

        public WorkerBonusType BonusType
        {
            get { return typeComboBox.SelectedItem as WorkerBonusType; }
            set { typeComboBox.SelectedItem = value; }
        }

        public IList<WorkerBonusType> BonusTypes
        {
            set
            {
                // Clearing the items drops the current selection, so the presenter sets BonusType
                // only after this list is filled.
                typeComboBox.Items.Clear();
                foreach (var type in value) typeComboBox.Items.Add(type);
            }
        }

        protected override void ReadOnlyChanged()
        {
            // Disables the combo box and both text boxes; labels, the workers label among them,
            // are left as they are.
            foreach (Control control in Controls) if (!(control is Label)) control.Enabled = !readOnly;
        }
    }
}
