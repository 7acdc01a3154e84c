/*
 * Collects a diagram's name and description in two text boxes, each bound to the error provider
 * under the property name its errors come under. Every change to either box asks for validation,
 * and the presenter created last works on the document behind the view.
 */
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.QueryDesigner.Windows
{
    /// <summary>
    /// Asks the name and the description under which a diagram is saved.
    /// </summary>
    public class AskDiagramNameView : EditableDocumentView, IAskDiagramNameView
    {
        private readonly TextBox nameTextBox = new TextBox { Location = new Point(100, 10), Width = 280 };
        private readonly TextBox descriptionTextBox = new TextBox { Location = new Point(100, 40), Width = 280, Height = 60, Multiline = true };

        public AskDiagramNameView()
        {
            Size = new Size(400, 110);
            Controls.AddRange(new Control[]
                              {
                                  new Label { Text = "Имя", Location = new Point(10, 13), AutoSize = true }, nameTextBox,
                                  new Label { Text = "Описание", Location = new Point(10, 43), AutoSize = true }, descriptionTextBox
                              });
            // These keys tie the validation errors for Name and Description to the box that shows
            // them.
            errorProvider.BindControl("Name", nameTextBox);
            errorProvider.BindControl("Description", descriptionTextBox);
            nameTextBox.TextChanged += (sender, e) => FireValidate();
            descriptionTextBox.TextChanged += (sender, e) => FireValidate();
            Presenter = new AskDiagramNameViewPresenter(this);
        }

        /// <summary>
        /// Implemented explicitly because Control already has a Name property; the diagram's name
        /// is reached only through IAskDiagramNameView.
        /// </summary>
        string IAskDiagramNameView.Name
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }

        public string Description
        {
            get { return descriptionTextBox.Text; }
            // A null description is shown as an empty box.
            set { descriptionTextBox.Text = value ?? string.Empty; }
        }
    }
}
