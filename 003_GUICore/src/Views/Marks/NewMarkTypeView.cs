/*
 * A two-field dialog for a new kind of mark. Each edit of either text box asks for validation, and
 * errors are shown on the box bound to the property name that failed. The presenter is created
 * last and reads the two texts through Description and ShortText.
 */
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.Marks
{
    /// <summary>
    /// The dialog of a new kind of mark: its description and its short text.
    /// </summary>
    public class NewMarkTypeView : EditableDocumentView, INewMarkTypeView
    {
        private readonly TextBox descriptionTextBox = new TextBox { Location = new Point(130, 10), Width = 250 };
        private readonly TextBox shortTextTextBox = new TextBox { Location = new Point(130, 40), Width = 80 };

        public NewMarkTypeView()
        {
            Size = new Size(400, 75);
            Controls.AddRange(new Control[]
                              {
                                  new Label { Text = "Описание", Location = new Point(10, 13), AutoSize = true }, descriptionTextBox,
                                  new Label { Text = "Сокращение", Location = new Point(10, 43), AutoSize = true }, shortTextTextBox
                              });
            // Errors reported under "Description" or "ShortText" appear on these boxes; the names
            // are those of the view's two properties below.
            errorProvider.BindControl("Description", descriptionTextBox);
            errorProvider.BindControl("ShortText", shortTextTextBox);
            descriptionTextBox.TextChanged += (sender, e) => FireValidate();
            shortTextTextBox.TextChanged += (sender, e) => FireValidate();
            // Created after the controls and handlers exist, so the presenter starts with a
            // complete view.
            Presenter = new NewMarkTypeViewPresenter(this);
        }

        public string Description
        {
            get { return descriptionTextBox.Text; }
        }

        public string ShortText
        {
            get { return shortTextTextBox.Text; }
        }
    }
}
