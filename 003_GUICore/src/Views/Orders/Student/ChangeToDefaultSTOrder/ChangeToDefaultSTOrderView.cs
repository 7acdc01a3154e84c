/*
 * Collects the start date and the class of a change to the default study type order for
 * ChangeToDefaultSTOrderViewPresenter, created in the constructor. A date edit asks for validation
 * directly; a class change only raises SchoolClassChanged through FormFields.Raise. Both fields
 * are disabled in read-only mode.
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

namespace GUI.Core.Views.Orders.Student.ChangeToDefaultSTOrder
{
    /// <summary>
    /// The change to the default study type order's data: from when and the class the pupils study in again.
    /// </summary>
    public class ChangeToDefaultSTOrderView : EditableDocumentView, IChangeToDefaultSTOrderView
    {
        private readonly DateTimePicker datePicker = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 150 };
        private readonly ComboBox schoolClassComboBox = FormFields.Combo(150);

        public ChangeToDefaultSTOrderView()
        {
            schoolClassComboBox.DisplayMember = "Title";
            FormFields.Column(this, 130, "С даты", datePicker, "Класс", schoolClassComboBox);
            Size = new System.Drawing.Size(450, 75);
            Presenter = new ChangeToDefaultSTOrderViewPresenter(this);
            errorProvider.BindControl("SchoolClass", schoolClassComboBox);
            datePicker.ValueChanged += delegate { FireValidate(); };
            schoolClassComboBox.SelectedIndexChanged += delegate { FormFields.Raise(this, SchoolClassChanged); };
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            get { return ArbitraryOrderViewPresenter.StudentsListDisplayStyle; }
        }

        public DateTime Date
        {
            // Drops the time of day, so a picker value at 14:30 reads back as midnight of the same
            // day.
            get { return datePicker.Value.Date; }
            // The picker rejects a value outside its MinDate and MaxDate with
            // ArgumentOutOfRangeException.
            set { datePicker.Value = value; }
        }

        public IList<DtoSchoolClass> SchoolClasses
        {
            // Binds a copy of the list and then clears the selection, so set SchoolClasses before
            // SchoolClass or the chosen class is lost; a null list throws.
            set { schoolClassComboBox.DataSource = value.ToList(); schoolClassComboBox.SelectedIndex = -1; }
        }

        public DtoSchoolClass SchoolClass
        {
            get { return schoolClassComboBox.SelectedItem as DtoSchoolClass; }
            set { schoolClassComboBox.SelectedItem = value; }
        }

        public event EventHandler SchoolClassChanged;

        protected override void ReadOnlyChanged()
        {
            // Disabled rather than read-only, for both controls.
            datePicker.Enabled = schoolClassComboBox.Enabled = !readOnly;
        }
    }
}
