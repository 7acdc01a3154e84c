/*
 * Builds the shared order screen. A top panel holds the number, its prefix, the signer and the
 * preview, save-changes and publish buttons; below it come the objects grid, the order type's own
 * data view and a red error list at the bottom. Each subclass creates its presenter in
 * SetPresenter, which the base constructor calls once the controls and handlers exist. Edits to
 * the number, the signer or a grid cell trigger validation. The results come back through
 * ErrorList, which lists every message and puts each object's errors on its grid row. Mode picks
 * which saving button is shown, and two read-only flags decide what can be edited.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Orders;
using Contracts.Validation;
using GUI.Core.Documents;
using VelneLin;
using VelneLin.BODataGridView;

namespace GUI.Core.Views.Orders
{
    /// <summary>
    /// Common order screen of the student, worker and cancel orders: number with its prefix, signer,
    /// the order's objects in a grid, the order type's data view, the errors and the actions.
    /// </summary>
    public abstract class BaseOrderView : EditableDocumentView, IOrderInfoView
    {
        protected readonly BODataGridView dataGrid = new BODataGridView();
        protected ClassDisplayStyle gridStyle;
        private readonly TextBox numberTextBox = new TextBox();
        private readonly Label prefixLabel = new Label();
        private readonly ComboBox signerComboBox = new ComboBox();
        private readonly Panel dataPanel = new Panel();
        private readonly ListBox errorListBox = new ListBox();
        private readonly Button previewButton = new Button();
        private readonly Button saveEditedButton = new Button();
        private readonly Button publishButton = new Button();
        private IOrderDataView orderDataView;
        /// <summary>
        /// Locks the number and the signer alone, on top of the base read-only state;
        /// ReadOnlyChanged combines the two.
        /// </summary>
        private bool numberAndSignerReadOnly;

        protected BaseOrderView()
        {
            var top = new Panel { Dock = DockStyle.Top, Height = 64 };
            top.Controls.Add(new Label { Text = "Номер", Location = new Point(8, 10), AutoSize = true });
            prefixLabel.Location = new Point(70, 10);
            prefixLabel.AutoSize = true;
            numberTextBox.SetBounds(130, 6, 120, 20);
            top.Controls.Add(new Label { Text = "Подписал", Location = new Point(270, 10), AutoSize = true });
            signerComboBox.SetBounds(340, 6, 260, 20);
            signerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            signerComboBox.FormattingEnabled = true;
            // The Format event fires only because FormattingEnabled is set above. A signer with no
            // Fio shows just the job name, because the null first argument formats as empty and
            // Trim drops the leading space.
            signerComboBox.Format += (sender, e) =>
                {
                    var signer = (DtoSigner)e.ListItem;
                    e.Value = string.Format("{0} {1}", signer.Fio == null ? null : signer.Fio.ShortFio, signer.JobName).Trim();
                };
            previewButton.SetBounds(8, 34, 120, 24);
            previewButton.Text = "Просмотр";
            saveEditedButton.SetBounds(136, 34, 160, 24);
            saveEditedButton.Text = "Сохранить изменения";
            publishButton.SetBounds(304, 34, 120, 24);
            publishButton.Text = "Издать";
            top.Controls.AddRange(new Control[] { prefixLabel, numberTextBox, signerComboBox, previewButton, saveEditedButton, publishButton });
            dataGrid.Dock = DockStyle.Top;
            dataGrid.Height = 140;
            errorListBox.Dock = DockStyle.Bottom;
            errorListBox.Height = 70;
            errorListBox.ForeColor = Color.Red;
            dataPanel.Dock = DockStyle.Fill;
            dataPanel.AutoScroll = true;
            // Added in this order because docking lays out the last-added control first: the top
            // panel takes the top 64 pixels, the grid the next 140, the error list the bottom 70,
            // and the data panel fills the rest.
            Controls.Add(dataPanel);
            Controls.Add(errorListBox);
            Controls.Add(dataGrid);
            Controls.Add(top);
            Size = new Size(800, 600);
            errorProvider.BindControl("Signer", signerComboBox);
            // Number errors come under the NumberWithoutPrefix key; the prefix is shown separately
            // in its label.
            errorProvider.BindControl("NumberWithoutPrefix", numberTextBox);

            numberTextBox.TextChanged += delegate { FireValidate(); };
            signerComboBox.SelectedIndexChanged += delegate { FireValidate(); };
            // The columns that an order type's list style leaves editable (a vacation's days, a bonus's
            // sum) are part of the order: a change is checked as the other fields are.
            dataGrid.CellValueChanged += delegate { FireValidate(); };
            previewButton.Click += delegate { Fire(PreviewOrderEvent); };
            saveEditedButton.Click += delegate { Fire(SaveEditedOrderEvent); };
            publishButton.Click += delegate { Fire(PublishOrderEvent); };
            // A virtual call from the base constructor: the override runs after the subclass's
            // field initializers but before its constructor body, so it must not rely on anything
            // that body sets.
            SetPresenter();
        }

        private void Fire(EventHandler handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Creates the presenter of the order kind.
        /// </summary>
        protected abstract void SetPresenter();

        /// <summary>
        /// The member of a grid row that the errors' ids name.
        /// </summary>
        protected virtual string IdMember
        {
            get { return "Id"; }
        }

        public IOrderDataView OrderDataView
        {
            get { return orderDataView; }
            set
            {
                orderDataView = value;
                // The previous data view is removed; a value that is null or not a Control leaves
                // the panel empty but is still kept as OrderDataView.
                dataPanel.Controls.Clear();
                var control = value as Control;
                if (control != null)
                {
                    control.Dock = DockStyle.Fill;
                    dataPanel.Controls.Add(control);
                }
            }
        }

        public ErrorList ErrorList
        {
            set
            {
                errorListBox.Items.Clear();
                foreach (var message in value.GetAllErrors()) errorListBox.Items.Add(message);
                foreach (DataGridViewRow row in dataGrid.Rows)
                {
                    var item = row.DataBoundItem;
                    // Row ids are read by reflection from the IdMember property of each bound
                    // item. A row with no item, no such property or a null id gets its error text
                    // cleared; otherwise that id's messages are joined one per line, so an object
                    // with id 42 and two errors shows both lines. The grid must be bound before
                    // this is set, since only existing rows get marks.
                    var property = item == null ? null : item.GetType().GetProperty(IdMember);
                    var id = property == null ? null : property.GetValue(item, null);
                    row.ErrorText = id == null ? string.Empty : string.Join(Environment.NewLine, value.GetErrors(Convert.ToInt64(id)));
                }
            }
        }

        public string Number
        {
            get { return numberTextBox.Text; }
            set { numberTextBox.Text = value; }
        }

        public string Prefix
        {
            set { prefixLabel.Text = value; }
        }

        public DtoSigner Signer
        {
            get { return signerComboBox.SelectedItem as DtoSigner; }
            set { signerComboBox.SelectedItem = value; }
        }

        public IList<DtoSigner> Signers
        {
            set
            {
                // Keeps the chosen signer across the refill, matched against the new items by
                // their equality.
                var selected = Signer;
                signerComboBox.Items.Clear();
                foreach (var signer in value) signerComboBox.Items.Add(signer);
                signerComboBox.SelectedItem = selected;
            }
        }

        public ClassDisplayStyle GridStyle
        {
            set { gridStyle = value; }
        }

        public bool AllowSaveEdited
        {
            set { saveEditedButton.Enabled = value; }
        }

        public bool AllowPublish
        {
            set { publishButton.Enabled = value; }
        }

        public OrderViewMode Mode
        {
            set
            {
                ((OrderViewPresenter)Presenter).Mode = value;
                saveEditedButton.Visible = value == OrderViewMode.Edit;
                publishButton.Visible = value == OrderViewMode.Create;
            }
        }

        public bool NumberAndSignerReadOnly
        {
            set
            {
                numberAndSignerReadOnly = value;
                ReadOnlyChanged();
            }
        }

        protected override void ReadOnlyChanged()
        {
            // The number and signer lock when either flag is set, while the order data view
            // follows only the base read-only state.
            numberTextBox.ReadOnly = readOnly || numberAndSignerReadOnly;
            signerComboBox.Enabled = !(readOnly || numberAndSignerReadOnly);
            if (orderDataView != null) orderDataView.ReadOnly = readOnly;
        }

        public event EventHandler PreviewOrderEvent;

        public event EventHandler SaveEditedOrderEvent;

        public event EventHandler PublishOrderEvent;

        public void Close()
        {
            var form = FindForm();
            if (form != null) form.Close();
        }

        public void ShowMessage(string message, string caption)
        {
            MessageBox.Show(this, message, caption);
        }

        public void RefreshGrid()
        {
            dataGrid.Refresh();
        }
    }
}
