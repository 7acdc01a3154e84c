/*
 * Builds the stavka editor by hand: caption and control pairs are placed one 30-pixel row apiece,
 * three fields are tied to validation keys, and every change triggers validation. The properties
 * translate between controls and typed values. A list fills its combo box with nothing selected,
 * and setting a value selects the equal item. Money is shown in roubles with two decimals and
 * passed on as whole hundredths. A subclass can reserve rows above through the protected
 * constructor and supply its own presenter through CreatePresenter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkerCard;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Stavka
{
    /// <summary>
    /// The stavka editor: the post, its kind and character, the share of the rate, the pay, the rating and
    /// category, the department, the contract and the working dates, each beside its caption.
    /// </summary>
    public class EditStavkaView : EditableDocumentView, IEditStavkaView
    {
        private readonly ComboBox jobComboBox = FormFields.Combo();
        private readonly ComboBox jobTypeComboBox = FormFields.Combo();
        private readonly ComboBox jobCharacterComboBox = FormFields.Combo();
        /// <summary>
        /// Share of a full rate, from 0 to 10 in quarter steps with two decimals; the StavkaPercent
        /// setter clips anything larger to 10.
        /// </summary>
        private readonly NumericUpDown percentUpDown = new NumericUpDown { DecimalPlaces = 2, Increment = 0.25m, Maximum = 10, Width = 220 };
        /// <summary>
        /// Both money boxes share the settings from Amount: two decimals, 0 to 10,000,000.
        /// </summary>
        private readonly NumericUpDown moneyUpDown = Amount();
        private readonly NumericUpDown extraMoneyUpDown = Amount();
        private readonly ComboBox ratingComboBox = FormFields.Combo();
        private readonly ComboBox qualificationComboBox = FormFields.Combo();
        private readonly TextBox departmentTextBox = FormFields.Text();
        private readonly TextBox contractNumberTextBox = FormFields.Text();
        private readonly DateTimePicker contractDatePicker = FormFields.Date();
        private readonly DateTimePicker startDatePicker = FormFields.Date();
        private readonly DateTimePicker endDatePicker = FormFields.Date();

        /// <summary>
        /// Row 0: the stavka's fields start at the top of the form.
        /// </summary>
        public EditStavkaView() : this(0)
        {
        }

        /// <summary>
        /// Leaves the first rows to the fields of a view that adds its own above the stavka's.
        /// </summary>
        protected EditStavkaView(int firstRow)
        {
            // Even indices hold captions and odd ones the control for the caption before it; the
            // loop below relies on this pairing.
            var fields = new object[]
                {
                    "Должность", jobComboBox, "Вид работы", jobTypeComboBox, "Характер работы", jobCharacterComboBox,
                    "Ставка (доля)", percentUpDown, "Оклад, руб.", moneyUpDown, "Надбавка, руб.", extraMoneyUpDown,
                    "Разряд", ratingComboBox, "Категория", qualificationComboBox, "Отдел", departmentTextBox,
                    "Номер договора", contractNumberTextBox, "Дата договора", contractDatePicker,
                    "Начало работы", startDatePicker, "Окончание работы", endDatePicker
                };
            // The second argument is the row's offset, 10 + row * 30. With firstRow 0, the third
            // pair (i = 4) is row 2 at 70; with firstRow 2 it becomes row 4 at 130.
            for (int i = 0; i < fields.Length; i += 2)
                FormFields.Field(this, 10 + (firstRow + i / 2) * 30, 10, (string) fields[i], 170, (Control) fields[i + 1]);
            // The height counts reserved rows too: 13 pairs with firstRow 0 give 10 + 13 * 30 =
            // 400. AutoScroll lets a smaller form scroll.
            Size = new Size(420, 10 + (firstRow + fields.Length / 2) * 30);
            AutoScroll = true;
            // Job items are shown by their Position member instead of their ToString text.
            jobComboBox.DisplayMember = "Position";
            // Only the post, the share and the start date carry error marks; the other fields
            // still revalidate on change.
            errorProvider.BindControl("Job", jobComboBox);
            errorProvider.BindControl("StavkaPercent", percentUpDown);
            errorProvider.BindControl("WorkingStartDate", startDatePicker);
            // Combo and number boxes are wired here directly; the text and date fields go through
            // FormFields.OnChange.
            foreach (var comboBox in new[] { jobComboBox, jobTypeComboBox, jobCharacterComboBox, ratingComboBox, qualificationComboBox })
                comboBox.SelectedIndexChanged += delegate { FireValidate(); };
            foreach (var upDown in new[] { percentUpDown, moneyUpDown, extraMoneyUpDown })
                upDown.ValueChanged += delegate { FireValidate(); };
            FormFields.OnChange(FireValidate, departmentTextBox, contractNumberTextBox, contractDatePicker, startDatePicker, endDatePicker);
            // A virtual call from the constructor, so an override runs before the subclass's own
            // constructor body and must not rely on anything that body sets.
            Presenter = CreatePresenter();
        }

        protected virtual Document CreatePresenter()
        {
            return new EditStavkaViewPresenter(this);
        }

        private static NumericUpDown Amount()
        {
            return new NumericUpDown { DecimalPlaces = 2, Maximum = 10000000, Width = 220 };
        }

        /// <summary>
        /// Fills a list and chooses nothing in it.
        /// </summary>
        protected static void Fill<T>(ComboBox comboBox, IEnumerable<T> items)
        {
            // Clearing also drops the current selection, so a list must be set before its value or
            // the value is lost.
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items.Cast<object>().ToArray());
        }

        /// <summary>
        /// Chooses the item equal to the value; none for null or a value the list does not hold.
        /// </summary>
        protected static void Choose(ComboBox comboBox, object value)
        {
            // IndexOf finds an item equal to the value, not only the same object. A value the list
            // lacks gives -1, which clears the choice just as null does.
            comboBox.SelectedIndex = value == null ? -1 : comboBox.Items.IndexOf(value);
        }

        private static Money GetMoney(NumericUpDown upDown)
        {
            // The value is in roubles and the result in hundredths: 1500.50 becomes 150050. The
            // box's maximum of 10,000,000 gives at most 1,000,000,000, which fits in an int.
            return new Money((int) Math.Round(upDown.Value * 100));
        }

        private static void SetMoney(NumericUpDown upDown, Money value)
        {
            // Null shows as 0, and 150050 shows as 1500.50. A stored amount that is negative or
            // above 10,000,000 roubles is rejected by the box with ArgumentOutOfRangeException.
            upDown.Value = value == null ? 0 : value.ToInt() / 100m;
        }

        public DtoJob Job
        {
            // as yields null when nothing is selected; the other combo getters behave the same
            // way.
            get { return jobComboBox.SelectedItem as DtoJob; }
            set { Choose(jobComboBox, value); }
        }

        public IList<DtoJob> JobList
        {
            set { Fill(jobComboBox, value); }
        }

        public JobTypeEx JobType
        {
            get { return jobTypeComboBox.SelectedItem as JobTypeEx; }
            set { Choose(jobTypeComboBox, value); }
        }

        public IList<JobTypeEx> JobTypeList
        {
            set { Fill(jobTypeComboBox, value); }
        }

        public JobCharacter JobCharacter
        {
            get { return jobCharacterComboBox.SelectedItem as JobCharacter; }
            set { Choose(jobCharacterComboBox, value); }
        }

        public IList<JobCharacter> JobCharacterList
        {
            set { Fill(jobCharacterComboBox, value); }
        }

        public double StavkaPercent
        {
            get { return (double) percentUpDown.Value; }
            // Only the upper bound is clipped here; a value below 0 is left to the box's own range
            // check, which rejects it.
            set { percentUpDown.Value = Math.Min(percentUpDown.Maximum, (decimal) value); }
        }

        public Money Money
        {
            get { return GetMoney(moneyUpDown); }
            set { SetMoney(moneyUpDown, value); }
        }

        public Money ExtraMoney
        {
            get { return GetMoney(extraMoneyUpDown); }
            set { SetMoney(extraMoneyUpDown, value); }
        }

        public WorkerRating Rating
        {
            get { return ratingComboBox.SelectedItem as WorkerRating; }
            set { Choose(ratingComboBox, value); }
        }

        public IList<WorkerRating> RatingList
        {
            set { Fill(ratingComboBox, value); }
        }

        public QualificationType Qualification
        {
            get { return qualificationComboBox.SelectedItem as QualificationType; }
            set { Choose(qualificationComboBox, value); }
        }

        public IList<QualificationType> QualificationList
        {
            set { Fill(qualificationComboBox, value); }
        }

        public string Department
        {
            get { return departmentTextBox.Text; }
            set { departmentTextBox.Text = value; }
        }

        public string ContractNumber
        {
            get { return contractNumberTextBox.Text; }
            set { contractNumberTextBox.Text = value; }
        }

        public DateTime? ContractDate
        {
            get { return FormFields.GetDate(contractDatePicker); }
            set { FormFields.SetDate(contractDatePicker, value); }
        }

        public DateTime? WorkingStartDate
        {
            get { return FormFields.GetDate(startDatePicker); }
            set { FormFields.SetDate(startDatePicker, value); }
        }

        public DateTime? WorkingEndDate
        {
            get { return FormFields.GetDate(endDatePicker); }
            set { FormFields.SetDate(endDatePicker, value); }
        }

        protected override void ReadOnlyChanged()
        {
            // Each non-label control placed directly on the form is disabled when read-only and
            // enabled otherwise; labels are left as they are.
            foreach (Control control in Controls) if (!(control is Label)) control.Enabled = !readOnly;
        }
    }
}
