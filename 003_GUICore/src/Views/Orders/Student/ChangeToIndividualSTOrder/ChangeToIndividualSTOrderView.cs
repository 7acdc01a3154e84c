/*
 * A user control for an order moving a student to individual study, with text boxes for the body
 * that issued the conclusion (Organ) and for the responsible person. The constructor attaches a
 * ChangeToIndividualSTOrderViewPresenter and binds both boxes to error keys. One TextChanged
 * handler serves both boxes and calls FireValidate, after which the presenter reads Organ and
 * Person back.
 */
#pragma warning disable 1591

using System;

using GUI.Core.Documents;
using GUI.Core.Views.Orders.Other.ArbitraryOrder;

namespace GUI.Core.Views.Orders.Student.ChangeToIndividualSTOrder
{
    public partial class ChangeToIndividualSTOrderView : EditableDocumentView, IChangeToIndividualSTOrderView
    {
        public ChangeToIndividualSTOrderView()
        {
            InitializeComponent();
            Presenter = new ChangeToIndividualSTOrderViewPresenter(this);
            // Both boxes exist only after InitializeComponent. The keys match the DTO property
            // names that the presenter's CollectData fills.
            errorProvider.BindControl("Organ", OrganTextBox);
            errorProvider.BindControl("Person", personTextBox);
        }

        #region IChangeToIndividualSTOrderView Members

        public VelneLin.ClassDisplayStyle ListDisplayStyle
        {
            get { return ArbitraryOrderViewPresenter.StudentsListDisplayStyle; }
        }

        #endregion

        protected override void ReadOnlyChanged()
        {
            OrganTextBox.Enabled = !readOnly;
            personTextBox.Enabled = !readOnly;
        }

        #region Представление изменило содержимое поля Organ

        public string Organ
        {
            get { return OrganTextBox.Text; }
            set { OrganTextBox.Text = value; }
        }
        public string Person
        {
            get { return personTextBox.Text; }
            set { personTextBox.Text = value; }
        }


        /// <summary>
        /// Both boxes share this handler, so editing either one triggers a validation that collects
        /// both fields.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            FireValidate();
        }

        #endregion
    }
}
#pragma warning restore 1591
