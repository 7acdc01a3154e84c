/*
 * Wraps a read-only text box and two small buttons, "..." and "X", into one control that does not
 * edit or remove anything itself; it only raises OnEdit or OnRemove. Button clicks and the
 * Ctrl+Space and Ctrl+Delete keys in the inner box all lead to Edit and Remove, which raise their
 * event only when a handler is attached. Whether each action is allowed is held in the buttons'
 * Enabled flags, and both flags start as false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GUI.Core.Controls
{
    public partial class AdvancedTextBox : UserControl, IAdvancedTextBox
    {
        private bool readOnly;

        public event EventHandler OnEdit;
        public event EventHandler OnRemove;

        public override string Text
        {
            get
            {
                return textBox.Text;
            }
            set
            {
                textBox.Text = value;
            }
        }

        public bool AllowEdit
        {
            get { return editButton.Enabled; }
            set { editButton.Enabled = value; }
        }

        public bool AllowRemove
        {
            get { return removeButton.Enabled; }
            set { removeButton.Enabled = value; }
        }

        /// <summary>
        /// Sets both permissions from one flag, so ReadOnly = false enables both buttons even if
        /// one was off before. The readOnly field is only remembered, so a later AllowEdit or
        /// AllowRemove write can make it disagree with the buttons.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                readOnly = value;
                AllowEdit = !value;
                AllowRemove = !value;
            }
        }

        public AdvancedTextBox()
        {
            InitializeComponent();
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            Edit();
        }

        private void Edit()
        {
            if (OnEdit != null)
            {
                OnEdit(this, EventArgs.Empty);
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            Remove();
        }

        private void Remove()
        {
            if (OnRemove != null)
            {
                OnRemove(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// The shortcuts check AllowEdit and AllowRemove, which are the buttons' Enabled flags, so
        /// a disabled button also blocks its key. Ctrl+Space is tested first, and a key release
        /// matches at most one branch.
        /// </summary>
        private void AdvancedTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.Space) && AllowEdit)
            {
                Edit();
            }
            else if (e.Control && (e.KeyCode == Keys.Delete) && AllowRemove)
            {
                Remove();
            }
        }
    }
}
