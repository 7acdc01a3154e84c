/*
 * Captures where the pupils of an enter old order come from, picked from a list of WhereFromType
 * items, and the address of that place, for EnterOldOrderViewPresenter created in the constructor.
 * Every change in either field asks for validation. In read-only mode the list is disabled and the
 * address box made read-only, so its text can still be selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;
using GUI.Core.Views.Orders.Other.ArbitraryOrder;
using VelneLin;

namespace GUI.Core.Views.Orders.Student.EnterOldOrder
{
    /// <summary>
    /// The enter old order's data: where the pupils come from and its address.
    /// </summary>
    public class EnterOldOrderView : EditableDocumentView, IEnterOldOrderView
    {
        private readonly ComboBox whereFromComboBox = FormFields.Combo(300);
        private readonly TextBox addressTextBox = new TextBox { Width = 300 };

        public EnterOldOrderView()
        {
            FormFields.Column(this, 130, "Откуда прибыл", whereFromComboBox, "Адрес", addressTextBox);
            Size = new System.Drawing.Size(450, 75);
            Presenter = new EnterOldOrderViewPresenter(this);
            errorProvider.BindControl("WhereFrom", whereFromComboBox);
            whereFromComboBox.SelectedIndexChanged += delegate { FireValidate(); };
            addressTextBox.TextChanged += delegate { FireValidate(); };
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            get { return ArbitraryOrderViewPresenter.StudentsListDisplayStyle; }
        }

        public WhereFromType WhereFrom
        {
            // null while nothing is selected, which the reset in WhereFromTypes ensures right
            // after binding.
            get { return whereFromComboBox.SelectedItem as WhereFromType; }
            set { whereFromComboBox.SelectedItem = value; }
        }

        public IList<WhereFromType> WhereFromTypes
        {
            // Clears the selection after binding a copy, so set WhereFromTypes before WhereFrom; a
            // null list throws.
            set { whereFromComboBox.DataSource = value.ToList(); whereFromComboBox.SelectedIndex = -1; }
        }

        public string WhereFromAddress
        {
            get { return addressTextBox.Text; }
            set { addressTextBox.Text = value; }
        }

        protected override void ReadOnlyChanged()
        {
            whereFromComboBox.Enabled = !readOnly;
            addressTextBox.ReadOnly = readOnly;
        }
    }
}
