/*
 * Edits a leave order's reason and destination, each picked from a list, plus the destination's
 * address and the reason's text, for LeaveOuOrderViewPresenter created in the constructor. Each
 * field asks for validation only while IsSettingData is false, which lets the code filling the
 * view switch validation off from outside. A reason change also raises LeavingReasonChanged
 * whether or not data is being set. Lists are disabled and text boxes made read-only in read-only
 * mode.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using GUI.Core.Views.Orders.Other.ArbitraryOrder;
using VelneLin;

namespace GUI.Core.Views.Orders.Student.LeaveOuOrder
{
    /// <summary>
    /// The leave OU order's data: reason, place the pupils leave for, its address and the reason's text.
    /// </summary>
    public class LeaveOuOrderView : EditableDocumentView, ILeaveOuOrderView
    {
        /// <summary>
        /// No DisplayMember is set on either list, so each item shows its ToString text.
        /// </summary>
        private readonly ComboBox reasonComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox placeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox addressTextBox = new TextBox();
        private readonly TextBox reasonTextBox = new TextBox();

        public LeaveOuOrderView()
        {
            Controls.Add(new Label { Text = "Причина выбытия", Location = new Point(3, 6), AutoSize = true });
            reasonComboBox.SetBounds(130, 3, 300, 20);
            Controls.Add(new Label { Text = "Куда выбыл", Location = new Point(3, 32), AutoSize = true });
            placeComboBox.SetBounds(130, 29, 300, 20);
            Controls.Add(new Label { Text = "Адрес", Location = new Point(3, 58), AutoSize = true });
            addressTextBox.SetBounds(130, 55, 300, 20);
            Controls.Add(new Label { Text = "Основание", Location = new Point(3, 84), AutoSize = true });
            reasonTextBox.SetBounds(130, 81, 300, 20);
            Controls.AddRange(new Control[] { reasonComboBox, placeComboBox, addressTextBox, reasonTextBox });
            Size = new Size(450, 110);
            Presenter = new LeaveOuOrderViewPresenter(this);
            errorProvider.BindControl("LeavingReason", reasonComboBox);
            errorProvider.BindControl("LeavingPlace", placeComboBox);
            errorProvider.BindControl("Address", addressTextBox);
            errorProvider.BindControl("Reason", reasonTextBox);
            reasonComboBox.SelectedIndexChanged += delegate
            {
                // Raised before the validation check and even while IsSettingData is true, so a
                // handler sees every reason change, including those made while loading.
                if (LeavingReasonChanged != null) LeavingReasonChanged(this, EventArgs.Empty);
                if (!IsSettingData) FireValidate();
            };
            placeComboBox.SelectedIndexChanged += delegate { if (!IsSettingData) FireValidate(); };
            addressTextBox.TextChanged += delegate { if (!IsSettingData) FireValidate(); };
            reasonTextBox.TextChanged += delegate { if (!IsSettingData) FireValidate(); };
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            get { return ArbitraryOrderViewPresenter.StudentsListDisplayStyle; }
        }

        /// <summary>
        /// This class never resets it: whoever sets it true must set it back to false, or the view
        /// stops asking for validation.
        /// </summary>
        public bool IsSettingData { get; set; }

        public event EventHandler LeavingReasonChanged;

        public LeavingReasonTypeEx LeavingReason
        {
            get { return reasonComboBox.SelectedItem as LeavingReasonTypeEx; }
            set { reasonComboBox.SelectedItem = value; }
        }

        public EnumDict<LeavingReasonType, LeavingReasonTypeEx> LeavingReasonTypes
        {
            // Binds a copy of the dictionary's items and clears the selection, so the list must be
            // set before LeavingReason.
            set { reasonComboBox.DataSource = value.ToList(); reasonComboBox.SelectedIndex = -1; }
        }

        public LeavingPlaceTypeEx LeavingPlace
        {
            get { return placeComboBox.SelectedItem as LeavingPlaceTypeEx; }
            set { placeComboBox.SelectedItem = value; }
        }

        public EnumDict<LeavingPlaceType, LeavingPlaceTypeEx> LeavingPlaceTypes
        {
            // Clearing the index can raise SelectedIndexChanged, so list loading is best wrapped
            // in IsSettingData to avoid validating a half-filled view.
            set { placeComboBox.DataSource = value.ToList(); placeComboBox.SelectedIndex = -1; }
        }

        public string Address
        {
            get { return addressTextBox.Text; }
            set { addressTextBox.Text = value; }
        }

        public string Reason
        {
            get { return reasonTextBox.Text; }
            set { reasonTextBox.Text = value; }
        }

        protected override void ReadOnlyChanged()
        {
            // Lists are disabled, text boxes only made read-only, so their text can still be
            // selected and copied.
            reasonComboBox.Enabled = placeComboBox.Enabled = !readOnly;
            addressTextBox.ReadOnly = reasonTextBox.ReadOnly = readOnly;
        }
    }
}
