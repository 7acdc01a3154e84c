/*
 * Collects the full and the short name of a new OU for CreateNewOuViewPresenter, which the
 * constructor creates last. Each keystroke in either box calls FireValidate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.CreateNewOu
{
    /// <summary>
    /// The dialog that names a new OU: its full and its short name.
    /// </summary>
    public class CreateNewOuView : EditableDocumentView, ICreateNewOuView
    {
        private readonly TextBox nameTextBox = new TextBox { Location = new Point(150, 10), Width = 250 };
        private readonly TextBox shortNameTextBox = new TextBox { Location = new Point(150, 40), Width = 250 };

        public CreateNewOuView()
        {
            Size = new Size(420, 75);
            Controls.AddRange(new Control[]
                              {
                                  new Label { Text = "Название", Location = new Point(10, 13), AutoSize = true }, nameTextBox,
                                  new Label { Text = "Краткое название", Location = new Point(10, 43), AutoSize = true }, shortNameTextBox
                              });
            // The keys match the property names OuName and OuShortName, so an error reported for
            // one of them is shown beside its own text box.
            errorProvider.BindControl("OuName", nameTextBox);
            errorProvider.BindControl("OuShortName", shortNameTextBox);
            nameTextBox.TextChanged += (sender, e) => FireValidate();
            shortNameTextBox.TextChanged += (sender, e) => FireValidate();
            Presenter = new CreateNewOuViewPresenter(this);
        }

        /// <summary>
        /// The property is read-only here: the text is returned as typed and stays empty until the
        /// user types.
        /// </summary>
        public string OuName
        {
            get { return nameTextBox.Text; }
        }

        public string OuShortName
        {
            get { return shortNameTextBox.Text; }
        }
    }
}
