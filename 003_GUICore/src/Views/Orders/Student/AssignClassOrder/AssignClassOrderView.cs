/*
 * Lets the user pick the class of an assign class order from a drop-down of DtoSchoolClass items
 * shown by Title, for AssignClassOrderViewPresenter created in the constructor. A selection change
 * raises SchoolClassChanged instead of validating directly, and read-only mode disables the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using GUI.Core.Documents;
using GUI.Core.Views.Orders.Other.ArbitraryOrder;
using VelneLin;

namespace GUI.Core.Views.Orders.Student.AssignClassOrder
{
    /// <summary>
    /// The assign class order's data: the class the pupils join.
    /// </summary>
    public class AssignClassOrderView : EditableDocumentView, IAssignClassOrderView
    {
        private readonly ComboBox schoolClassComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Title" };

        public AssignClassOrderView()
        {
            Controls.Add(new Label { Text = "Класс", Location = new Point(3, 6), AutoSize = true });
            schoolClassComboBox.SetBounds(90, 3, 150, 20);
            Controls.Add(schoolClassComboBox);
            Size = new Size(300, 30);
            Presenter = new AssignClassOrderViewPresenter(this);
            errorProvider.BindControl("SchoolClass", schoolClassComboBox);
            schoolClassComboBox.SelectedIndexChanged += delegate
            {
                if (SchoolClassChanged != null) SchoolClassChanged(this, EventArgs.Empty);
            };
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            // Fixed to the pupils' grid style, with no setter.
            get { return ArbitraryOrderViewPresenter.StudentsListDisplayStyle; }
        }

        public IList<DtoSchoolClass> SchoolClasses
        {
            // Binds a copy of the list; a null list makes ToList throw. Unlike the other order
            // views this setter does not reset SelectedIndex, so the selection stays as the
            // binding leaves it until SchoolClass is set.
            set { schoolClassComboBox.DataSource = value.ToList(); }
        }

        public DtoSchoolClass SchoolClass
        {
            // null when nothing is selected.
            get { return schoolClassComboBox.SelectedItem as DtoSchoolClass; }
            set { schoolClassComboBox.SelectedItem = value; }
        }

        public event EventHandler SchoolClassChanged;

        protected override void ReadOnlyChanged()
        {
            schoolClassComboBox.Enabled = !readOnly;
        }
    }
}
