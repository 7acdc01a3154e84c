/*
 * Windows Forms editor for one vacancy, with two nullable combo boxes, four nullable numeric
 * fields and two nullable date pickers, all exposed through typed IEditVacancyView properties. The
 * constructor builds the controls and binds three of them to error keys. Only then does it create
 * EditVacancyViewPresenter, so the presenter reads and writes the form solely through these
 * properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

using GUI.Core.Documents;

using Windows = VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.Vacancy
{
    public class EditVacancyView : EditableDocumentView, IEditVacancyView, ICanBeValidated
    {
        #region Ctor

        public EditVacancyView()
        {
            InitializeComponent();
            // An error reported under "BaseHours" shows next to baseHoursNumericUpDown; only these
            // three controls get a key here.
            errorProvider.BindControl("BaseHours", baseHoursNumericUpDown);
            errorProvider.BindControl("AdvHours", advHoursNumericUpDown);
            errorProvider.BindControl("SubjectVacancyType", subjectVacancyTypeComboBox);
            
            // Created last because the presenter receives this view and uses its controls, which
            // must already exist and be bound.
            Presenter = new EditVacancyViewPresenter(this);
        }

        #endregion

        #region IEditVacancyView Members

        public SubjectVacancyType VacancyType
        {
            get { return (SubjectVacancyType)subjectVacancyTypeComboBox.SelectedItem; }
            set { subjectVacancyTypeComboBox.SelectedItem = value; }
        }

        public IList<SubjectVacancyType> VacancyTypeList
        {
            set { subjectVacancyTypeComboBox.DataSource = value; }
        }

        public double BaseHours
        {
            // Value is a nullable decimal, so the inner .Value throws InvalidOperationException
            // when the field is left empty.
            get { return (double)baseHoursNumericUpDown.Value.Value; }
            // Casting double to decimal throws OverflowException for NaN, infinity or values
            // outside decimal's range.
            set { baseHoursNumericUpDown.Value = (decimal)value; }
        }

        public double AdvHours
        {
            get { return (double)advHoursNumericUpDown.Value.Value; }
            set { advHoursNumericUpDown.Value = (decimal)value; }
        }

        public FlatType FlatType
        {
            get { return (FlatType)flatTypeComboBox.SelectedItem; }
            set { flatTypeComboBox.SelectedItem = value; }
        }

        public IList<FlatType> FlatTypeList
        {
            set { flatTypeComboBox.DataSource = value; }
        }

        public int Rooms
        {
            // The decimal-to-int cast truncates toward zero.
            get { return (int)roomsNumericUpDown.Value.Value; }
            set { roomsNumericUpDown.Value = value; }
        }

        public double FlatArea
        {
            get { return (double)floorAreaNumericUpDown.Value.Value; }
            set { floorAreaNumericUpDown.Value = (decimal)value; }
        }

        public DateTime? BeginDate
        {
            // Null means no date chosen; the presenter turns an empty begin date into a null
            // Period.
            get { return beginDatePicker.Value; }
            set { beginDatePicker.Value = value; }
        }

        public DateTime? EndDate
        {
            get { return endDateTimePicker.Value; }
            set { endDateTimePicker.Value = value; }
        }

    #endregion

        private void Validate(object sender, EventArgs args)
        {
        
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IDesigneCompatible

        private IContainer components;

        private Windows.NullableComboBox subjectVacancyTypeComboBox;
        private Label label1;
        private Windows.NullableNumericUpDown baseHoursNumericUpDown;
        private Label label2;
        private Label label3;
        private Windows.NullableNumericUpDown advHoursNumericUpDown;
        private Label label4;
        private Windows.NullableComboBox flatTypeComboBox;
        private Label label5;
        private Windows.NullableNumericUpDown roomsNumericUpDown;
        private Label label6;
        private Windows.NullableNumericUpDown floorAreaNumericUpDown;
        private Label label7;
        private Label label8;
        private Windows.NullableDateTimePicker beginDatePicker;
        private Windows.NullableDateTimePicker endDateTimePicker;

        /// <summary>
        /// BeginInit/EndInit defer initialization of the error provider and numeric controls until
        /// all their settings are applied. The date pickers' design-time values are always replaced
        /// by ReallyLoadDocument.
        /// </summary>
        private void InitializeComponent()
        {
            subjectVacancyTypeComboBox = new Windows.NullableComboBox();
            label1 = new Label();
            baseHoursNumericUpDown = new Windows.NullableNumericUpDown();
            label2 = new Label();
            label3 = new Label();
            advHoursNumericUpDown = new Windows.NullableNumericUpDown();
            label4 = new Label();
            flatTypeComboBox = new Windows.NullableComboBox();
            label5 = new Label();
            roomsNumericUpDown = new Windows.NullableNumericUpDown();
            label6 = new Label();
            floorAreaNumericUpDown = new Windows.NullableNumericUpDown();
            label7 = new Label();
            label8 = new Label();
            beginDatePicker = new Windows.NullableDateTimePicker();
            endDateTimePicker = new Windows.NullableDateTimePicker();
            ((ISupportInitialize)(errorProvider)).BeginInit();
            ((ISupportInitialize)(baseHoursNumericUpDown)).BeginInit();
            ((ISupportInitialize)(advHoursNumericUpDown)).BeginInit();
            ((ISupportInitialize)(roomsNumericUpDown)).BeginInit();
            ((ISupportInitialize)(floorAreaNumericUpDown)).BeginInit();
            SuspendLayout();
            // 
            // subjectVacancyTypeComboBox
            // 
            subjectVacancyTypeComboBox.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            subjectVacancyTypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            subjectVacancyTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            subjectVacancyTypeComboBox.AutoDropDownWidth = true;
            subjectVacancyTypeComboBox.DisplayMember = "DisplayMember";
            subjectVacancyTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            subjectVacancyTypeComboBox.Enabled = false;
            subjectVacancyTypeComboBox.IsNullable = true;
            subjectVacancyTypeComboBox.Location = new System.Drawing.Point(203, 19);
            subjectVacancyTypeComboBox.Name = "subjectVacancyTypeComboBox";
            subjectVacancyTypeComboBox.NullText = "не задана";
            subjectVacancyTypeComboBox.ReadOnly = false;
            subjectVacancyTypeComboBox.Size = new System.Drawing.Size(234, 21);
            subjectVacancyTypeComboBox.TabIndex = 5;
            subjectVacancyTypeComboBox.ValueMember = "ValueMember";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 22);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(122, 13);
            label1.TabIndex = 6;
            label1.Text = "Вакансия по предмету";
            // 
            // baseHoursNumericUpDown
            // 
            baseHoursNumericUpDown.DecimalPlaces = 1;
            baseHoursNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            baseHoursNumericUpDown.Location = new System.Drawing.Point(203, 46);
            baseHoursNumericUpDown.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            baseHoursNumericUpDown.Name = "baseHoursNumericUpDown";
            baseHoursNumericUpDown.Size = new System.Drawing.Size(234, 20);
            baseHoursNumericUpDown.TabIndex = 7;
            baseHoursNumericUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(3, 48);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(159, 13);
            label2.TabIndex = 8;
            label2.Text = "Часы по основному предмету";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(3, 74);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(198, 13);
            label3.TabIndex = 10;
            label3.Text = "Часы по дополнительном предметам";
            // 
            // advHoursNumericUpDown
            // 
            advHoursNumericUpDown.DecimalPlaces = 1;
            advHoursNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            advHoursNumericUpDown.Location = new System.Drawing.Point(203, 72);
            advHoursNumericUpDown.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            advHoursNumericUpDown.Name = "advHoursNumericUpDown";
            advHoursNumericUpDown.Size = new System.Drawing.Size(234, 20);
            advHoursNumericUpDown.TabIndex = 9;
            advHoursNumericUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(3, 101);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(64, 13);
            label4.TabIndex = 12;
            label4.Text = "Тип Жилья";
            // 
            // flatTypeComboBox
            // 
            flatTypeComboBox.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            flatTypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            flatTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            flatTypeComboBox.AutoDropDownWidth = true;
            flatTypeComboBox.DisplayMember = "DisplayMember";
            flatTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            flatTypeComboBox.Enabled = false;
            flatTypeComboBox.IsNullable = true;
            flatTypeComboBox.Location = new System.Drawing.Point(203, 98);
            flatTypeComboBox.Name = "flatTypeComboBox";
            flatTypeComboBox.NullText = "не задана";
            flatTypeComboBox.ReadOnly = false;
            flatTypeComboBox.Size = new System.Drawing.Size(234, 21);
            flatTypeComboBox.TabIndex = 11;
            flatTypeComboBox.ValueMember = "ValueMember";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(3, 127);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(106, 13);
            label5.TabIndex = 14;
            label5.Text = "Количество комнат";
            // 
            // roomsNumericUpDown
            // 
            roomsNumericUpDown.Location = new System.Drawing.Point(203, 125);
            roomsNumericUpDown.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            roomsNumericUpDown.Name = "roomsNumericUpDown";
            roomsNumericUpDown.Size = new System.Drawing.Size(234, 20);
            roomsNumericUpDown.TabIndex = 13;
            roomsNumericUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(3, 153);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(54, 13);
            label6.TabIndex = 16;
            label6.Text = "Площадь";
            // 
            // floorAreaNumericUpDown
            // 
            floorAreaNumericUpDown.DecimalPlaces = 1;
            floorAreaNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            floorAreaNumericUpDown.Location = new System.Drawing.Point(203, 151);
            floorAreaNumericUpDown.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            floorAreaNumericUpDown.Name = "floorAreaNumericUpDown";
            floorAreaNumericUpDown.Size = new System.Drawing.Size(234, 20);
            floorAreaNumericUpDown.TabIndex = 15;
            floorAreaNumericUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(3, 181);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(84, 13);
            label7.TabIndex = 18;
            label7.Text = "Дата открытия";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(3, 207);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(85, 13);
            label8.TabIndex = 20;
            label8.Text = "Дата закрытия";
            // 
            // beginDatePicker
            // 
            beginDatePicker.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            beginDatePicker.Location = new System.Drawing.Point(203, 177);
            beginDatePicker.Name = "beginDatePicker";
            beginDatePicker.Size = new System.Drawing.Size(234, 20);
            beginDatePicker.TabIndex = 21;
            beginDatePicker.Value = new System.DateTime(2005, 9, 12, 20, 43, 41, 374);
            // 
            // endDateTimePicker
            // 
            endDateTimePicker.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            endDateTimePicker.Location = new System.Drawing.Point(203, 203);
            endDateTimePicker.Name = "endDateTimePicker";
            endDateTimePicker.Size = new System.Drawing.Size(234, 20);
            endDateTimePicker.TabIndex = 22;
            endDateTimePicker.Value = new System.DateTime(2005, 9, 12, 20, 43, 41, 374);
            // 
            // EditVacancyView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(endDateTimePicker);
            Controls.Add(beginDatePicker);
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(label6);
            Controls.Add(floorAreaNumericUpDown);
            Controls.Add(label5);
            Controls.Add(roomsNumericUpDown);
            Controls.Add(label4);
            Controls.Add(flatTypeComboBox);
            Controls.Add(label3);
            Controls.Add(advHoursNumericUpDown);
            Controls.Add(label2);
            Controls.Add(baseHoursNumericUpDown);
            Controls.Add(label1);
            Controls.Add(subjectVacancyTypeComboBox);
            Name = "EditVacancyView";
            Size = new System.Drawing.Size(454, 228);
            ((ISupportInitialize)(errorProvider)).EndInit();
            ((ISupportInitialize)(baseHoursNumericUpDown)).EndInit();
            ((ISupportInitialize)(advHoursNumericUpDown)).EndInit();
            ((ISupportInitialize)(roomsNumericUpDown)).EndInit();
            ((ISupportInitialize)(floorAreaNumericUpDown)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
