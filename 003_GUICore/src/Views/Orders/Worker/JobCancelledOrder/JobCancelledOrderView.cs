/*
 * Adds a post choice at the top of the director cancelled order's fields. The presenter lists the
 * worker's posts by name and reads back the chosen name. An empty choice is reported under
 * "Stavka".
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GUI.Core.Controls;
using GUI.Core.Documents;
using GUI.Core.Views.Orders.Worker.DirectorCancelledOrder;

namespace GUI.Core.Views.Orders.Worker.JobCancelledOrder
{
    /// <summary>
    /// The job cancelled order's data: the director cancelled order's fields and the post that ends,
    /// picked by its name from the worker's open posts.
    /// </summary>
    public class JobCancelledOrderView : DirectorCancelledOrderView, IJobCancelledOrderView
    {
        private readonly ComboBox stavkaComboBox = FormFields.Combo(250);

        public JobCancelledOrderView()
        {
            // The combo is already laid out by the base constructor through the Fields override.
            // This constructor only binds its errors and its validation hook.
            errorProvider.BindControl("Stavka", stavkaComboBox);
            stavkaComboBox.SelectedIndexChanged += delegate { FireValidate(); };
        }

        protected override object[] Fields()
        {
            // The post comes first, above the base fields.
            var fields = new List<object> { "Должность", stavkaComboBox };
            fields.AddRange(base.Fields());
            return fields.ToArray();
        }

        protected override Document CreatePresenter()
        {
            return new JobCancelledOrderViewPresenter(this);
        }

        public IList<string> StavkaList
        {
            set
            {
                // Clearing drops the selection, so the presenter sets this list before Stavka.
                stavkaComboBox.Items.Clear();
                foreach (var stavka in value) stavkaComboBox.Items.Add(stavka);
            }
        }

        public string Stavka
        {
            // The value is null when nothing is chosen, and the presenter treats that as no post.
            get { return stavkaComboBox.SelectedItem as string; }
            set { stavkaComboBox.SelectedItem = value; }
        }
    }
}
