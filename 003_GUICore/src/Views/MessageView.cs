/*
 * Displays a message text with an OK button. Pressing OK raises OkPressed, which the presenter
 * answers by closing the hosting form.
 */
using System;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views {
	public partial class MessageView : DocumentViewBase, IMessageView {
		public MessageView() {
			InitializeComponent();
			Presenter = new MessageViewPresenter(this);
		}

		private void okButton_Click(object sender, EventArgs e) {
			// The presenter created in the constructor subscribes to OkPressed, so Invoke has a
			// handler.
			OkPressed.Invoke(this, EventArgs.Empty);
		}

		#region Implementation of IMessageView

		public string Message {
			set { textLabel.Text = value; }
		}

		public event EventHandler OkPressed;

		public void Close() {
			FindForm().Close();
		}

		#endregion
	}
}
