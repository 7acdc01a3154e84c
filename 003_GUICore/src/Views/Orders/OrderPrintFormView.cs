using System.IO;
using System.Windows.Forms;
using Contracts.DTO.Orders;
using GUI.Core.Views.Reports;
using NineRays.Reporting.Components;

namespace GUI.Core.Views.Orders
{
    /// <summary>
    /// An order's print form, shown modally by the view service's ShowOrderReportForm: the form
    /// filled from the order, and the button that the mode names, which closes it with OK.
    /// </summary>
    public class OrderPrintFormView : ReportDocumentView, IOrderPrintFormView
    {
        private readonly Button accept = new Button { AutoSize = true };
        private Stream template;

        public OrderPrintFormView()
        {
            accept.Click += (sender, e) =>
                {
                    ParentForm.DialogResult = DialogResult.OK;
                };
            ButtonPanel.Controls.Add(accept);
            Presenter = new OrderPrintFormViewPresenter(this);
        }

        public Stream Template
        {
            set { template = value; }
        }

        public DtoBaseOrder Order
        {
            set
            {
                var generator = new ReportGenerator();
                generator.LoadTemplate(template);
                generator.DataSources["DTO"] = value;
                Show(generator);
            }
        }

        public string ButtonCaption
        {
            set { accept.Text = value; }
        }

        public OrderViewMode Mode
        {
            set { ((OrderPrintFormViewPresenter)Presenter).Mode = value; }
        }
    }
}
