/*
 * Puts the loaded object's text into the message view and closes the view when OK is pressed. The
 * title is fixed.
 */
using System;
using GUI.Core.Documents;

namespace GUI.Core.Views {
	public class MessageViewPresenter : Document {
		private const string title = "Ошибка";
		private readonly IMessageView view;

		public MessageViewPresenter(IMessageView view) {
			this.view = view;
			view.OkPressed += okPressed;
		}

		private void okPressed(object sender, EventArgs e) {
			view.Close();
		}

		public override string Title {
			get { return title; }
		}
		protected override void ReallyLoadDocument(object obj) {
			// obj must not be null, since ToString is called on it.
			view.Message = obj.ToString();
		}
	}
}
