/*
 * Shows the vacation order's own field, the vacation type, and hands it to
 * VacationOrderViewPresenter, which it creates. Picking a type triggers validation. In that
 * validation the presenter copies the chosen type into the order and checks every worker's line
 * against it. The lines' errors appear beside the workers label.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;
using VelneLin;

namespace GUI.Core.Views.Orders.Worker.VacationOrder
{
    /// <summary>
    /// The vacation order's data: the type of the vacation. Each worker's days and periods are
    /// edited in the order's list of workers; their errors are marked beside "Работники".
    /// </summary>
    public class VacationOrderView : EditableDocumentView, IVacationOrderView, IOrderDataView
    {
        private readonly ComboBox typeComboBox = FormFields.Combo(250);
        private readonly Label workersLabel = new Label { Text = "дни и периоды — в списке выше", Width = 250 };

        public VacationOrderView()
        {
            FormFields.Column(this, 150, "Тип отпуска", typeComboBox, "Работники", workersLabel);
            Size = new Size(460, 80);
            Presenter = new VacationOrderViewPresenter(this);
            errorProvider.BindControl("VacationType", typeComboBox);
            errorProvider.BindControl("VacationList", workersLabel);
            typeComboBox.SelectedIndexChanged += delegate { FireValidate(); };
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            get { return VacationOrderViewPresenter.ListDisplayStyle; }
        }

        public VacationType VacType
        {
            get { return typeComboBox.SelectedItem as VacationType; }
            set { typeComboBox.SelectedItem = value; }
        }

        public IList<VacationType> VacationTypes
        {
            set
            {
                // Clearing the items drops the current selection, so the presenter fills this list
                // before it sets VacType.
                typeComboBox.Items.Clear();
                foreach (var type in value) typeComboBox.Items.Add(type);
            }
        }

        protected override void ReadOnlyChanged()
        {
            // Only the combo box is locked; the workers label has nothing to edit.
            typeComboBox.Enabled = !readOnly;
        }
    }
}
