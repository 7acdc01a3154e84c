/*
 * Form for a class complect: a name box, a parallel combo showing ClassTypeEx items by Text, and a
 * selector of classes. Each change to the name triggers validation, and its errors show under the
 * key "Name". ClassType maps between the enum and the combo position through the combo's
 * DataSource list. ClassTypeList therefore has to be set before ClassType can select anything.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;
using VelneLin;

namespace GUI.Core.Views.SchoolClass.EditClassComplectFilial
{
    /// <summary>
    /// A class complect: its name, its parallel and the classes it joins.
    /// </summary>
    public class EditClassComplectView : EditableDocumentView, IEditClassComplectView
    {
        private readonly TextBox nameTextBox = new TextBox { Left = 140, Top = 8, Width = 300 };
        private readonly ComboBox classTypeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 140, Top = 36, Width = 300, DisplayMember = "Text" };
        /// <summary>
        /// Built by the shared factory below, placed at top 64.
        /// </summary>
        private readonly Selector<DtoSchoolClass> classSelector = ClassSelector(64);

        public EditClassComplectView()
        {
            Size = new System.Drawing.Size(600, 290);
            Controls.AddRange(new Control[]
                {
                    new Label { Text = "Название", Left = 8, Top = 11, AutoSize = true }, nameTextBox,
                    new Label { Text = "Параллель", Left = 8, Top = 39, AutoSize = true }, classTypeComboBox, classSelector
                });
            errorProvider.BindControl("Name", nameTextBox);
            // The name is revalidated on every keystroke, so its error updates while typing.
            nameTextBox.TextChanged += delegate { FireValidate(); };
            Presenter = new EditClassComplectViewPresenter(this);
        }

        /// <summary>
        /// The OU's classes on the left, the chosen ones on the right.
        /// </summary>
        internal static Selector<DtoSchoolClass> ClassSelector(int top)
        {
            return new Selector<DtoSchoolClass>
                {
                    Left = 8, Top = top, Width = 584, Height = 220, AllObjectsTitle = "Классы ОУ", SelectedObjectsTitle = "Классы",
                    AllObjectsDisplayStyle = new ClassDisplayStyle("Title:Caption=Класс;r"), SelectedObjectsDisplayStyle = new ClassDisplayStyle("Title:Caption=Класс;r"),
                    Sort = classes => classes.OrderBy(c => c.ClassType).ThenBy(c => c.Letter)
                };
        }

        public IList<DtoSchoolClass> Classes { set { classSelector.AllObjects = value; } }

        public IList<DtoSchoolClass> SelectedClasses
        {
            get { return classSelector.SelectedObjects; }
            set { classSelector.SelectedObjects = value; }
        }

        public string ClassComplectName
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }

        public ClassType ClassType
        {
            // With nothing selected, the enum's zero value is returned.
            get { return classTypeComboBox.SelectedItem == null ? default(ClassType) : ((ClassTypeEx) classTypeComboBox.SelectedItem).Key; }
            set
            {
                var list = (IList<ClassTypeEx>) classTypeComboBox.DataSource;
                // With no list, or with a value that is not in it, FindIndex gives -1 and the
                // selection is cleared.
                classTypeComboBox.SelectedIndex = list == null ? -1 : list.ToList().FindIndex(t => t.Key == value);
            }
        }

        /// <summary>
        /// Replacing the list changes the items that ClassType can match against.
        /// </summary>
        public IList<ClassTypeEx> ClassTypeList { set { classTypeComboBox.DataSource = value; } }
    }
}
