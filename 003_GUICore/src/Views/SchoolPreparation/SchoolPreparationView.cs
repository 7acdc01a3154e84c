/*
 * Edits one school-preparation record: a fill date, total and done counts of OGPN and
 * Rospotrebnadzor orders, an acceptance flag with its date, and a grid of repair jobs. The
 * presenter reads and writes the record through the ISchoolPreparationView properties, each mapped
 * straight onto a control, while the job list passes through the grid's own document. Each edit
 * control's change event ends in FireValidate, so validation reruns after every user change.
 */
using System;
using Contracts.DTO.SchoolPreparation;
using GUI.Core.Documents;

namespace GUI.Core.Views.SchoolPreparation
{
    public partial class SchoolPreparationView : EditableDocumentView, ISchoolPreparationView
    {
        /// <summary>
        /// Created in code, not by the designer, and placed in the table's second row, which takes
        /// all height left below the 120-pixel edit panel.
        /// </summary>
        private readonly BaseGridView<DtoSchoolPreparationRepair, SchoolPreparationRepairViewPresenter> gridView;

        public SchoolPreparationView()
        {
            // Controls exist only after InitializeComponent, so binding must follow it; errors
            // reported under each key are shown at the bound control.
            InitializeComponent();
            errorProvider.BindControl("DateRecord", this.fillDatePicker);
            errorProvider.BindControl("DateAccept", this.acceptedDateTimePicker);
            errorProvider.BindControl("OgpnTotal", this.ogpnTotalNumericUpDown);
            errorProvider.BindControl("OgpnDone", this.ogpnDoneNumericUpDown);
            errorProvider.BindControl("RpndTotal", this.rospotrebTotalNumericUpDown);
            errorProvider.BindControl("RpndDone", this.rospotrebDoneNumericUpDown);
            Presenter = new SchoolPreparationViewPresenter(this);
            gridView = new BaseGridView<DtoSchoolPreparationRepair, SchoolPreparationRepairViewPresenter>();
            gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            gridView.AutoSizeAfterDataListSet = false;
            gridView.BlockCellResize();
            tableLayoutPanel1.Controls.Add(gridView, 0, 1);
        }

        /// <summary>
        /// Sets each edit control's Enabled from ReadOnly alone; only OnCheckedChanged or the
        /// OuAccepted setter tie the accept date picker to the checkbox.
        /// </summary>
        protected override void ReadOnlyChanged()
        {
            fillDatePicker.Enabled = !ReadOnly;
            acceptedDateTimePicker.Enabled = !ReadOnly;
            ogpnTotalNumericUpDown.Enabled = !ReadOnly;
            ogpnDoneNumericUpDown.Enabled = !ReadOnly;
            rospotrebTotalNumericUpDown.Enabled = !ReadOnly;
            rospotrebDoneNumericUpDown.Enabled = !ReadOnly;
            ouAcceptedCheckBox.Enabled = !ReadOnly;
            acceptedDateTimePicker.Enabled = !ReadOnly;
        }

        #region ISchoolPreparationView Members

        public IBaseGridView<DtoSchoolPreparationRepair> GridView
        {
            get { return gridView; }
        }

        /// <summary>
        /// NumericUpDown holds a decimal, so the getter casts to int. The designer leaves Minimum
        /// and Maximum at 0 and 100, and assigning outside them throws ArgumentOutOfRangeException;
        /// the same holds for the three counts below.
        /// </summary>
        public int OgpnTotal
        {
            get { return (int)ogpnTotalNumericUpDown.Value; }
            set { ogpnTotalNumericUpDown.Value = value; }
        }

        public int OgpnDone
        {
            get { return (int)ogpnDoneNumericUpDown.Value; }
            set { ogpnDoneNumericUpDown.Value = value; }
        }

        public int RospotrebTotal
        {
            get { return (int)rospotrebTotalNumericUpDown.Value; }
            set { rospotrebTotalNumericUpDown.Value = value; }
        }

        public int RospotrebDone
        {
            get { return (int)rospotrebDoneNumericUpDown.Value; }
            set { rospotrebDoneNumericUpDown.Value = value; }
        }

        public DateTime? RecordDate
        {
            get { return fillDatePicker.Value; }
            set { fillDatePicker.Value = value; }
        }

        public bool OuAccepted
        {
            get { return ouAcceptedCheckBox.Checked; }
            set
            {
                // CheckedChanged fires only when the value changes, so OnCheckedChanged clears
                // AcceptDate on a true-to-false change; the next line covers the no-change case.
                ouAcceptedCheckBox.Checked = value;
                acceptedDateTimePicker.Enabled = value;
            }
        }

        public DateTime? AcceptDate
        {
            get { return acceptedDateTimePicker.Value; }
            set { acceptedDateTimePicker.Value = value; }
        }

        public System.Collections.Generic.IList<DtoSchoolPreparationRepair> JobList
        {
            get { return (System.Collections.Generic.IList<DtoSchoolPreparationRepair>)gridView.Document.SaveDocument(); }
            set { gridView.Document.LoadDocument(value); }
        }

        #endregion

        /// <summary>
        /// Unchecking disables the picker and clears its value, so no acceptance date remains for
        /// an institution marked not accepted.
        /// </summary>
        private void OnCheckedChanged(object sender, EventArgs e)
        {
            acceptedDateTimePicker.Enabled = ouAcceptedCheckBox.Checked;
            if (!ouAcceptedCheckBox.Checked)
            {
                acceptedDateTimePicker.Value = null;
            }
            FireValidate();
        }

        private void Validate(object sender, EventArgs e)
        {
            FireValidate();
        }
    }
}
