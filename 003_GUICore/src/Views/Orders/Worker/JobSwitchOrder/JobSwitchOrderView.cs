/*
 * Extends the stavka editor with the old post, the kind of switch and its reason, placed above the
 * editor's own fields, which hold the new post. JobSwitchOrderViewPresenter fills the lists. When
 * the user picks an old post on a new order, it copies that post's terms into the editor through
 * the OldStavkaChanged event. Each change runs validation again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkerCard;
using GUI.Core.Controls;
using GUI.Core.Documents;
using GUI.Core.Views.Orders.Other.ArbitraryOrder;
using GUI.Core.Views.Worker.Stavka;
using VelneLin;

namespace GUI.Core.Views.Orders.Worker.JobSwitchOrder
{
    /// <summary>
    /// The job switch order's data: the worker's post he leaves, the kind of the switch and its reason
    /// above the stavka editor's fields, which hold the new post's terms.
    /// </summary>
    public class JobSwitchOrderView : EditStavkaView, IJobSwitchOrderView
    {
        private readonly ComboBox oldStavkaComboBox = FormFields.Combo();
        private readonly ComboBox switchTypeComboBox = FormFields.Combo();
        private readonly TextBox switchReasonTextBox = FormFields.Text();

        public JobSwitchOrderView() : base(3)
        {
            FormFields.Column(this, 170, "Прежняя должность", oldStavkaComboBox, "Вид перевода", switchTypeComboBox,
                "Причина перевода", switchReasonTextBox);
            // The items are DtoStavka objects, shown by their JobPosition.
            oldStavkaComboBox.DisplayMember = "JobPosition";
            errorProvider.BindControl("OldStavka", oldStavkaComboBox);
            errorProvider.BindControl("SwitchType", switchTypeComboBox);
            // The event is raised before validation. The presenter therefore copies the old post's
            // terms into the editor first, and validation then checks the copied values.
            oldStavkaComboBox.SelectedIndexChanged += delegate
                {
                    FormFields.Raise(this, OldStavkaChanged);
                    FireValidate();
                };
            switchTypeComboBox.SelectedIndexChanged += delegate { FireValidate(); };
            FormFields.OnChange(FireValidate, switchReasonTextBox);
        }

        protected override Document CreatePresenter()
        {
            return new JobSwitchOrderViewPresenter(this);
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            get { return ArbitraryOrderViewPresenter.WorkersListDisplayStyle; }
        }

        public JobCharacter SwitchType
        {
            get { return switchTypeComboBox.SelectedItem as JobCharacter; }
            set { Choose(switchTypeComboBox, value); }
        }

        public IList<JobCharacter> SwitchTypes
        {
            set { Fill(switchTypeComboBox, value); }
        }

        public string SwitchReason
        {
            get { return switchReasonTextBox.Text; }
            set { switchReasonTextBox.Text = value; }
        }

        public IList<DtoStavka> StavkaList
        {
            set { Fill(oldStavkaComboBox, value); }
        }

        /// <summary>
        /// The value is null when no old post is selected. There is no setter, so the choice comes
        /// only from the list or the user.
        /// </summary>
        public DtoStavka OldStavka
        {
            get { return oldStavkaComboBox.SelectedItem as DtoStavka; }
        }

        /// <summary>
        /// Raised through FormFields.Raise each time the old post's selection changes, including
        /// while the presenter is loading. The presenter ignores it then.
        /// </summary>
        public event EventHandler OldStavkaChanged;
    }
}
