/*
 * Lays out the fields for ending a contract and wires them to a presenter. The field list comes
 * from the virtual Fields and the presenter from the virtual CreatePresenter, and both are called
 * from this constructor. JobCancelledOrderView overrides them to add the post field and its own
 * presenter. Because C# runs a derived class's field initializers before the base constructor, the
 * overrides can already use their own controls here.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GUI.Core.Controls;
using GUI.Core.Documents;
using GUI.Core.Views.Orders.Other.ArbitraryOrder;
using VelneLin;

namespace GUI.Core.Views.Orders.Worker.DirectorCancelledOrder
{
    /// <summary>
    /// The director cancelled order's data: the date and reasons of the end of the contract and the
    /// higher organ's order. The job cancelled order's view adds the choice of the post.
    /// </summary>
    public class DirectorCancelledOrderView : EditableDocumentView, IDirectorCancelledOrderView
    {
        private readonly DateTimePicker cancelledDatePicker = FormFields.Date(250);
        private readonly TextBox cancelledReasonTextBox = new TextBox { Width = 250 };
        private readonly TextBox reasonTextBox = new TextBox { Width = 250 };
        private readonly TextBox organNumberTextBox = new TextBox { Width = 250 };
        private readonly DateTimePicker organDatePicker = FormFields.Date(250);

        public DirectorCancelledOrderView()
        {
            // Fields is called once. The same array drives the layout, the height and the change
            // hooks, so all three agree.
            var fields = Fields();
            FormFields.Column(this, 260, fields);
            // The height comes from the number of caption/control pairs, at 30 per pair plus 20.
            // Five pairs give 170; JobCancelledOrderView's six pairs give 200.
            Size = new Size(540, fields.Length / 2 * 30 + 20);
            // In JobCancelledOrderView this returns JobCancelledOrderViewPresenter.
            Presenter = CreatePresenter();
            errorProvider.BindControl("CancelledDate", cancelledDatePicker);
            errorProvider.BindControl("Reason", reasonTextBox);
            // OfType<Control> drops the caption strings, so only the input controls get change
            // handlers.
            FormFields.OnChange(FireValidate, fields.OfType<Control>().ToArray());
        }

        protected virtual object[] Fields()
        {
            return new object[]
                {
                    "Дата прекращения", cancelledDatePicker,
                    "Причина (в карточке)", cancelledReasonTextBox,
                    "Основание (в приказе)", reasonTextBox,
                    "Номер приказа вышестоящего органа", organNumberTextBox,
                    "Дата приказа вышестоящего органа", organDatePicker
                };
        }

        protected virtual Document CreatePresenter()
        {
            return new DirectorCancelledOrderViewPresenter(this);
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            // Uses the same worker list layout as the arbitrary order.
            get { return ArbitraryOrderViewPresenter.WorkersListDisplayStyle; }
        }

        public System.DateTime? CancelledDate
        {
            get { return FormFields.GetDate(cancelledDatePicker); }
            set { FormFields.SetDate(cancelledDatePicker, value); }
        }

        public System.DateTime? OrganDate
        {
            get { return FormFields.GetDate(organDatePicker); }
            set { FormFields.SetDate(organDatePicker, value); }
        }

        public string CancelledReason
        {
            get { return cancelledReasonTextBox.Text; }
            set { cancelledReasonTextBox.Text = value; }
        }

        public string Reason
        {
            get { return reasonTextBox.Text; }
            set { reasonTextBox.Text = value; }
        }

        public string OrganNumber
        {
            get { return organNumberTextBox.Text; }
            set { organNumberTextBox.Text = value; }
        }

        protected override void ReadOnlyChanged()
        {
            // Disables every direct child except labels, so the captions keep their normal look.
            foreach (Control control in Controls) if (!(control is Label)) control.Enabled = !readOnly;
        }
    }
}
