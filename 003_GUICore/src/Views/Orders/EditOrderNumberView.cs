/*
 * Shows a number box and a signer list for changing an order's number and signer, with its own
 * presenter, validation after each change and errors marked on the number box.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Orders;
using GUI.Core.Documents;

namespace GUI.Core.Views.Orders
{
    /// <summary>
    /// A published order's number and signer, changed in a dialog.
    /// </summary>
    public class EditOrderNumberView : EditableDocumentView, IEditOrderNumberView
    {
        private readonly TextBox numberTextBox = new TextBox();
        private readonly ComboBox signerComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true };

        public EditOrderNumberView()
        {
            Controls.Add(new Label { Text = "Номер", Location = new Point(3, 8), AutoSize = true });
            numberTextBox.SetBounds(90, 5, 120, 20);
            Controls.Add(new Label { Text = "Подписал", Location = new Point(3, 36), AutoSize = true });
            signerComboBox.SetBounds(90, 33, 260, 20);
            // Shows the short Fio and the job name, trimmed so that a missing Fio leaves just the
            // job name; the handler runs only because FormattingEnabled is set.
            signerComboBox.Format += (sender, e) =>
                {
                    var signer = (DtoSigner)e.ListItem;
                    e.Value = string.Format("{0} {1}", signer.Fio == null ? null : signer.Fio.ShortFio, signer.JobName).Trim();
                };
            Controls.Add(numberTextBox);
            Controls.Add(signerComboBox);
            Size = new Size(380, 64);
            // Created before the change handlers are attached, so anything the presenter sets
            // while it is being constructed triggers no validation through these controls.
            Presenter = new EditOrderNumberViewPresenter(this);
            errorProvider.BindControl("Number", numberTextBox);
            numberTextBox.TextChanged += delegate { FireValidate(); };
            signerComboBox.SelectedIndexChanged += delegate { FireValidate(); };
        }

        public string Number
        {
            get { return numberTextBox.Text; }
            set { numberTextBox.Text = value; }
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
                // Refilling drops the current selection, so Signer has to be set after Signers.
                signerComboBox.Items.Clear();
                foreach (var signer in value) signerComboBox.Items.Add(signer);
            }
        }
    }
}
