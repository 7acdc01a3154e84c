/*
 * Holds the two address boxes of the pupil card and the contacts grid beneath them. The copy
 * buttons only raise their events; AddressViewPresenter, created last, does the copying through
 * the IAdvancedTextBox properties. The contacts grid runs with its own ContactsViewPresenter, and
 * the card's read-only state reaches only the address part.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO;
using GUI.Core.Controls;
using GUI.Core.Documents;
using GUI.Core.Views.Lkarta.Contact;

namespace GUI.Core.Views.Lkarta.Address
{
    /// <summary>
    /// The addresses tab of the pupil card: the actual and the registration address, buttons that
    /// copy one into the other, and the pupil's contacts below them.
    /// </summary>
    public class AddressView : EditableDocumentView, IAddressView
    {
        private readonly AdvancedTextBox factAddressTextBox = new AdvancedTextBox { Location = new Point(150, 10), Width = 400 };
        private readonly AdvancedTextBox registrationAddressTextBox = new AdvancedTextBox { Location = new Point(150, 40), Width = 400 };
        private readonly Button factToRegButton = new Button { Text = "Фактический → регистрации", Location = new Point(150, 70), AutoSize = true };
        private readonly Button regToFactButton = new Button { Text = "Регистрации → фактический", Location = new Point(350, 70), AutoSize = true };
        private readonly BaseGridView<DtoContact, ContactsViewPresenter> contacts = new BaseGridView<DtoContact, ContactsViewPresenter>();

        public AddressView()
        {
            Size = new Size(600, 400);
            // A strip of fixed 105-pixel height: the two address rows sit at 10 and 40 and the
            // copy buttons at 70.
            var addresses = new Panel { Dock = DockStyle.Top, Height = 105 };
            addresses.Controls.AddRange(new Control[]
                                        {
                                            new Label { Text = "Фактический адрес", Location = new Point(10, 13), AutoSize = true }, factAddressTextBox,
                                            new Label { Text = "Адрес регистрации", Location = new Point(10, 43), AutoSize = true }, registrationAddressTextBox,
                                            factToRegButton, regToFactButton
                                        });
            // The grid is added before the strip, so the strip docks to the top first and the grid
            // fills what remains.
            contacts.Dock = DockStyle.Fill;
            Controls.Add(contacts);
            Controls.Add(addresses);
            factToRegButton.Click += (sender, e) => { if (CopyFactToRegAddress != null) CopyFactToRegAddress(this, e); };
            regToFactButton.Click += (sender, e) => { if (CopyRegToFactAddress != null) CopyRegToFactAddress(this, e); };
            Presenter = new AddressViewPresenter(this);
        }

        /// <summary>
        /// The contacts grid, a document of its own.
        /// </summary>
        public BaseGridView<DtoContact, ContactsViewPresenter> Contacts
        {
            get { return contacts; }
        }

        protected override void ReadOnlyChanged()
        {
            // Read-only mode goes through PersonalDataReadOnly, so both paths set the same
            // controls. The contacts grid is not changed here.
            PersonalDataReadOnly = readOnly;
        }

        public bool PersonalDataReadOnly
        {
            set
            {
                // The copy buttons are disabled together with the boxes, since copying would
                // change an address.
                factAddressTextBox.ReadOnly = value;
                registrationAddressTextBox.ReadOnly = value;
                factToRegButton.Enabled = !value;
                regToFactButton.Enabled = !value;
            }
        }

        public IAdvancedTextBox FactAddressTextBox
        {
            get { return factAddressTextBox; }
        }

        public IAdvancedTextBox RegistrationAddressTextBox
        {
            get { return registrationAddressTextBox; }
        }

        public event EventHandler CopyFactToRegAddress;
        public event EventHandler CopyRegToFactAddress;
    }
}
