/*
 * A Windows Forms control for entering an award's date, name, issuer and reason, with a presenter
 * attached once the controls exist. Every edit control sends its change event to Validate, which
 * raises the base view's validation. The error provider maps error keys to controls, so validation
 * errors appear beside the matching field. CreateByOrder locks all four inputs and ticks the
 * read-only checkbox.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GUI.Core.Documents;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.Lkarta.Award
{
    public class AddAwardView : EditableDocumentView, IAddAwardView, ICanBeValidated
    {
        private IContainer components;
        private TextBox reasonTextBox;
        private Label labelReason;
        private TextBox awardNameTextBox;
        private Label labelName;
        private TextBox givenByTextBox;
        private Label labelGivenBy;
        private Label labelAwardDate;
        private NullableDateTimePicker awardDatePicker;
        private CheckBox checkBox1;

        public AddAwardView()
        {
            InitializeComponent();
            // Binding needs InitializeComponent to have run first, because the controls are only
            // created there; before that these fields are null.
            errorProvider.BindControl("AwardName", awardNameTextBox);
            errorProvider.BindControl("GivenBy", givenByTextBox);
            errorProvider.BindControl("Reason", reasonTextBox);
            errorProvider.BindControl("AwardDate", awardDatePicker);

            // The presenter is created last, so by then it sees a view whose controls are built
            // and bound.
            Presenter = new AddAwardViewPresenter(this);
        }


        #region IAddAwardView Members

        /// <summary>
        /// The picker is nullable, so null means no award date has been chosen.
        /// </summary>
        public DateTime? AwardDate
        {
            get { return awardDatePicker.Value; }
            set { awardDatePicker.Value = value; }
        }

        public string AwardName
        {
            get { return awardNameTextBox.Text; }
            set { awardNameTextBox.Text = value; }
        }

        public string GivenBy
        {
            get { return givenByTextBox.Text; }
            set { givenByTextBox.Text = value; }
        }

        public string Reason
        {
            get { return reasonTextBox.Text; }
            set { reasonTextBox.Text = value; }
        }

        /// <summary>
        /// True disables the four inputs and checks the box, and false re-enables them and unchecks
        /// it. checkBox1 stays disabled either way, so only code can change its state.
        /// </summary>
        public bool CreateByOrder
        {
            set
            {
                awardDatePicker.Enabled = !value;
                awardNameTextBox.Enabled = !value;
                givenByTextBox.Enabled = !value;
                reasonTextBox.Enabled = !value;
                checkBox1.Enabled = false;
                checkBox1.Checked = value;
            }
        }

        #endregion

        /// <summary>
        /// All four edit controls share this handler, so each keystroke or date change triggers
        /// validation.
        /// </summary>
        private void Validate(object sender, EventArgs args)
        {
            FireValidate();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            reasonTextBox = new TextBox();
            labelReason = new Label();
            awardNameTextBox = new TextBox();
            labelName = new Label();
            givenByTextBox = new TextBox();
            labelGivenBy = new Label();
            labelAwardDate = new Label();
            awardDatePicker = new NullableDateTimePicker();
            checkBox1 = new CheckBox();
            ((ISupportInitialize) (errorProvider)).BeginInit();
            SuspendLayout();
            //
            // reasonTextBox
            //
            reasonTextBox.Location = new System.Drawing.Point(99, 82);
            reasonTextBox.Name = "reasonTextBox";
            reasonTextBox.Size = new System.Drawing.Size(158, 20);
            reasonTextBox.TabIndex = 3;
            reasonTextBox.TextChanged += Validate;
            //
            // labelReason
            //
            labelReason.Location = new System.Drawing.Point(6, 80);
            labelReason.Name = "labelReason";
            labelReason.Size = new System.Drawing.Size(87, 24);
            labelReason.TabIndex = 33;
            labelReason.Text = "Основание";
            //
            // awardNameTextBox
            //
            awardNameTextBox.Location = new System.Drawing.Point(99, 34);
            awardNameTextBox.Name = "awardNameTextBox";
            awardNameTextBox.Size = new System.Drawing.Size(158, 20);
            awardNameTextBox.TabIndex = 1;
            awardNameTextBox.TextChanged += Validate;
            //
            // labelName
            //
            labelName.Location = new System.Drawing.Point(6, 32);
            labelName.Name = "labelName";
            labelName.Size = new System.Drawing.Size(87, 24);
            labelName.TabIndex = 5;
            labelName.Text = "Наименование";
            //
            // givenByTextBox
            //
            givenByTextBox.Location = new System.Drawing.Point(99, 58);
            givenByTextBox.Name = "givenByTextBox";
            givenByTextBox.Size = new System.Drawing.Size(158, 20);
            givenByTextBox.TabIndex = 2;
            givenByTextBox.TextChanged += Validate;
            //
            // labelGivenBy
            //
            labelGivenBy.Location = new System.Drawing.Point(6, 56);
            labelGivenBy.Name = "labelGivenBy";
            labelGivenBy.Size = new System.Drawing.Size(87, 24);
            labelGivenBy.TabIndex = 31;
            labelGivenBy.Text = "Кем выдана";
            //
            // labelAwardDate
            //
            labelAwardDate.Location = new System.Drawing.Point(6, 8);
            labelAwardDate.Name = "labelAwardDate";
            labelAwardDate.Size = new System.Drawing.Size(87, 24);
            labelAwardDate.TabIndex = 4;
            labelAwardDate.Text = "Дата ";
            //
            // awardDatePicker
            //
            awardDatePicker.Location = new System.Drawing.Point(99, 8);
            awardDatePicker.Name = "awardDatePicker";
            awardDatePicker.Size = new System.Drawing.Size(158, 20);
            awardDatePicker.TabIndex = 0;
            awardDatePicker.Value = new DateTime(2007, 12, 14, 16, 8, 59, 207);
            awardDatePicker.ValueChanged += Validate;
            //
            // checkBox1
            //
            checkBox1.Enabled = false;
            checkBox1.Location = new System.Drawing.Point(9, 107);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(248, 16);
            checkBox1.TabIndex = 35;
            checkBox1.Text = "награда создана приказом";
            checkBox1.UseVisualStyleBackColor = true;
            //
            // AddAwardView
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(checkBox1);
            Controls.Add(awardDatePicker);
            Controls.Add(reasonTextBox);
            Controls.Add(labelReason);
            Controls.Add(awardNameTextBox);
            Controls.Add(labelName);
            Controls.Add(givenByTextBox);
            Controls.Add(labelGivenBy);
            Controls.Add(labelAwardDate);
            Name = "AddAwardView";
            Size = new System.Drawing.Size(278, 130);
            ((ISupportInitialize) (errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #endregion
    }
}
