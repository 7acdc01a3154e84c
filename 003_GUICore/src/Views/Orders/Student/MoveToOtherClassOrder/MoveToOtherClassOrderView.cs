/*
 * Edits the target class and the reason of a move order and serves more than one order: the public
 * constructor attaches MoveToOtherClassOrderViewPresenter, while a subclass passes its own
 * presenter factory to the protected one. Both fields ask for validation on every change. The
 * class list is disabled and the reason box made read-only in read-only mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using GUI.Core.Controls;
using GUI.Core.Documents;
using GUI.Core.Views.Orders.Other.ArbitraryOrder;
using VelneLin;

namespace GUI.Core.Views.Orders.Student.MoveToOtherClassOrder
{
    /// <summary>
    /// The move to another class order's data: the class the pupils move to and the reason.
    /// </summary>
    public class MoveToOtherClassOrderView : EditableDocumentView, IMoveToOtherClassOrderView
    {
        private readonly ComboBox schoolClassComboBox = FormFields.Combo(150);
        private readonly TextBox reasonTextBox = new TextBox { Width = 300 };

        /// <summary>
        /// Default path: the factory builds the move to another class presenter around this view.
        /// </summary>
        public MoveToOtherClassOrderView() : this(view => new MoveToOtherClassOrderViewPresenter(view))
        {
        }

        /// <summary>
        /// The same data under another order's presenter (a move to a parallel class).
        /// </summary>
        protected MoveToOtherClassOrderView(Func<MoveToOtherClassOrderView, Document> presenter)
        {
            schoolClassComboBox.DisplayMember = "Title";
            FormFields.Column(this, 130, "Класс", schoolClassComboBox, "Основание", reasonTextBox);
            Size = new System.Drawing.Size(450, 75);
            // The factory runs after the controls are laid out and before the error bindings and
            // change handlers are attached, so the presenter gets a view whose controls already
            // exist.
            Presenter = presenter(this);
            errorProvider.BindControl("NewSchoolClass", schoolClassComboBox);
            errorProvider.BindControl("Reason", reasonTextBox);
            schoolClassComboBox.SelectedIndexChanged += delegate { FireValidate(); };
            reasonTextBox.TextChanged += delegate { FireValidate(); };
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            get { return ArbitraryOrderViewPresenter.StudentsListDisplayStyle; }
        }

        public IList<DtoSchoolClass> SchoolClasses
        {
            // Clears the selection after binding a copy, so set SchoolClasses before SchoolClass;
            // a null list throws.
            set { schoolClassComboBox.DataSource = value.ToList(); schoolClassComboBox.SelectedIndex = -1; }
        }

        public DtoSchoolClass SchoolClass
        {
            get { return schoolClassComboBox.SelectedItem as DtoSchoolClass; }
            set { schoolClassComboBox.SelectedItem = value; }
        }

        public string Reason
        {
            get { return reasonTextBox.Text; }
            set { reasonTextBox.Text = value; }
        }

        protected override void ReadOnlyChanged()
        {
            schoolClassComboBox.Enabled = !readOnly;
            reasonTextBox.ReadOnly = readOnly;
        }
    }
}
