/*
 * A WinForms control that shows the details of one vacation: a work period, a vacation period,
 * base and extra day counts, the extra vacation type and the reason document with its number and
 * date. Its properties only set values; each one writes straight into a control built by
 * InitializeComponent, and the VacationDetailPresenter created in the constructor is handed this
 * view as IVacationDetailView.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.Worker.Vacation
{
    public partial class VacationDetailsView : DocumentViewBase, IVacationDetailView
    {
        public VacationDetailsView()
        {
            // The controls must exist before the presenter receives this view, since every
            // property setter writes into one of them.
            InitializeComponent();

            Presenter = new VacationDetailPresenter(this);
        }

        public bool ReadOnly
        {
            // Disabling the whole control also disables every child picker, box and combo, so
            // read-only mode needs no per-field work.
            set { Enabled = !value; }
        }

        public DateTime WorkingPeriodStart
        {
            set { WorkStartPicker.Value = value; }
        }

        public DateTime WorkingPeriodEnd
        {
            set { WorkEndPicker.Value = value; }
        }

        public DateTime VacationPeriodStart
        {
            set { VacationStartPicker.Value = value; }
        }

        public DateTime VacationPeriodEnd
        {
            set { VacationEndPicker.Value = value; }
        }

        public int MainVacationDays
        {
            set { numericUpDownBaseDays.Value = value; }
        }

        public int ExtraVacationDays
        {
            set { numericUpDownExtraDays.Value = value; }
        }

        public VacationType ExtraVacationType
        {
            // SelectedItem picks among the items bound through VacationTypeList, so that list has
            // to be bound first for the choice to show.
            set { comboBoxExtraVacationType.SelectedItem = value; }
        }

        public ReasonDocumentType ReasonDocumentType
        {
            set { comboBoxDocument.SelectedItem = value; }
        }

        public string ReasonDocumentNumber
        {
            set { textBoxNumber.Text = value; }
        }

        public DateTime ReasonDocumentDate
        {
            set { dateTimePickerDate.Value = value; }
        }

        public IList<ReasonDocumentType> ReasonDocumentTypeList
        {
            // The combo shows and returns items through the DisplayMember and ValueMember names
            // set in the designer.
            set { comboBoxDocument.DataSource = value; }
        }

        public IList<VacationType> VacationTypeList
        {
            set { comboBoxExtraVacationType.DataSource = value; }
        }

        private void labelWorkingPeriod_Click(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }
    }
}
