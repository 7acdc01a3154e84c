/*
 * Windows Forms page with text boxes for a UKP's name, short name and phone, a read-only address
 * box and a class selector, all exposed to its presenter as plain properties. Only the name box
 * takes part in validation: its errors appear under key Text, and each change to its text asks for
 * validation again. The presenter is created last in the constructor, once every control exists,
 * and it reads and writes the view only through these properties.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.SchoolClass.EditClassComplectFilial
{
    /// <summary>
    /// A UKP: its names, phone, address and the classes it holds.
    /// </summary>
    public class EditUkpView : EditableDocumentView, IEditUkpView
    {
        /// <summary>
        /// Boxes sit at x 140 in rows 28 pixels apart (8, 36, 64, 92). Each label is placed 3
        /// pixels lower so that its text lines up with the box's.
        /// </summary>
        private readonly TextBox nameTextBox = new TextBox { Left = 140, Top = 8, Width = 300 };
        private readonly TextBox shortNameTextBox = new TextBox { Left = 140, Top = 36, Width = 300 };
        private readonly TextBox phoneTextBox = new TextBox { Left = 140, Top = 64, Width = 300 };
        /// <summary>
        /// The address can't be edited or removed here. The presenter only fills it, and save
        /// doesn't read it back.
        /// </summary>
        private readonly AdvancedTextBox addressTextBox = new AdvancedTextBox { Left = 140, Top = 92, Width = 300, AllowEdit = false, AllowRemove = false };
        private readonly Selector<DtoSchoolClass> classSelector = EditClassComplectView.ClassSelector(120);

        public EditUkpView()
        {
            Size = new System.Drawing.Size(600, 346);
            Controls.AddRange(new Control[]
                {
                    new Label { Text = "Название", Left = 8, Top = 11, AutoSize = true }, nameTextBox,
                    new Label { Text = "Краткое название", Left = 8, Top = 39, AutoSize = true }, shortNameTextBox,
                    new Label { Text = "Телефон", Left = 8, Top = 67, AutoSize = true }, phoneTextBox,
                    new Label { Text = "Адрес", Left = 8, Top = 95, AutoSize = true }, addressTextBox, classSelector
                });
            // The key Text matches the one EditUkpViewPresenter.DoValidation uses for an empty
            // name.
            errorProvider.BindControl("Text", nameTextBox);
            nameTextBox.TextChanged += delegate { FireValidate(); };
            Presenter = new EditUkpViewPresenter(this);
        }

        /// <summary>
        /// Classes sets the list to choose from, while SelectedClasses reads and sets the chosen
        /// subset.
        /// </summary>
        public IList<DtoSchoolClass> Classes { set { classSelector.AllObjects = value; } }

        public IList<DtoSchoolClass> SelectedClasses
        {
            get { return classSelector.SelectedObjects; }
            set { classSelector.SelectedObjects = value; }
        }

        public string UkpName
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }

        public string ShortName
        {
            get { return shortNameTextBox.Text; }
            set { shortNameTextBox.Text = value; }
        }

        public string Phone
        {
            get { return phoneTextBox.Text; }
            set { phoneTextBox.Text = value; }
        }

        public IAdvancedTextBox Address
        {
            get { return addressTextBox; }
        }
    }
}
