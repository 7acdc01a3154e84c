/*
 * A user control for an order moving a student to externat study, with one text box for the
 * responsible person's name. The constructor attaches a ChangeToExternatSTOrderViewPresenter to
 * it. Each edit of the box calls FireValidate, so the presenter can recheck the value it reads
 * back through the Person property.
 */
#pragma warning disable 1591

using System;

using GUI.Core.Documents;

namespace GUI.Core.Views.Orders.Student.ChangeToExtenatSTOrder
{
    public partial class ChangeToExternatSTOrderView : EditableDocumentView, IChangeToExternatSTOrderView
    {
        public ChangeToExternatSTOrderView()
        {
            InitializeComponent();
            Presenter = new ChangeToExternatSTOrderViewPresenter(this);
            // personTextBox is created inside InitializeComponent, so this binding must come after
            // it. The key "Person" matches the DTO property the presenter fills.
            errorProvider.BindControl("Person", personTextBox);
        }

        #region IChangeToExternatSTOrderView Members

        public VelneLin.ClassDisplayStyle ListDisplayStyle
        {
            get { return Other.ArbitraryOrder.ArbitraryOrderViewPresenter.StudentsListDisplayStyle; }
        }

        #endregion

        protected override void ReadOnlyChanged()
        {
            personTextBox.Enabled = !readOnly;
        }

        #region Представление изменило содержимое поля Person

        public string Person
        {
            get { return personTextBox.Text; }
            set { personTextBox.Text = value; }
        }

        private void personTextBox_TextChanged(object sender, EventArgs e)
        {
            FireValidate();
        }

        #endregion
    }
}
#pragma warning restore 1591
