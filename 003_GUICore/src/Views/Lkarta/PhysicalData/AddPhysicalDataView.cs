/*
 * A WinForms editor for one physical-data record: inspection date, height, weight, vision, health
 * group, PE group, hearing, speech defects, bearing and a chronic-disease flag. The constructor
 * builds the controls, ties each error key to the control that shows its message, and creates the
 * presenter. The presenter fills the lists and values through the interface properties below and
 * reads them back on save. Change events of most inputs go to Validate, which calls FireValidate
 * on the base view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.Lkarta.PhysicalData
{
    public class AddPhysicalDataView : EditableDocumentView, IAddPhysicalDataView, ICanBeValidated
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Labels sit at x=3 and inputs at x=142, with tab order 0–9 running from the date down to
        /// the checkbox. The health-group and vision combos start disabled, height is capped at 250
        /// and weight at 150.
        /// </summary>
        private void InitializeComponent()
        {
            this.hasChronicalDeceaseCheckBox = new NullableCheckBox();
            this.bearingComboBox = new NullableComboBox();
            this.labelBearing = new System.Windows.Forms.Label();
            this.speechDefectComboBox = new NullableComboBox();
            this.labelSpeechDefect = new System.Windows.Forms.Label();
            this.hearingComboBox = new NullableComboBox();
            this.labelHearing = new System.Windows.Forms.Label();
            this.pTLessonGroupComboBox = new NullableComboBox();
            this.labelPTLessonGroup = new System.Windows.Forms.Label();
            this.labelVision = new System.Windows.Forms.Label();
            this.heightNumericUpDown = new NullableNumericUpDown();
            this.labelHeight = new System.Windows.Forms.Label();
            this.weightNumericUpDown = new NullableNumericUpDown();
            this.healthGroupComboBox = new NullableComboBox();
            this.inspectionDatePicker = new NullableDateTimePicker();
            this.labelInspectionDate = new System.Windows.Forms.Label();
            this.labelHealthGroup = new System.Windows.Forms.Label();
            this.labelWeight = new System.Windows.Forms.Label();
            this.visionComboBox = new NullableComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weightNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // hasChronicalDeceaseCheckBox
            // 
            this.hasChronicalDeceaseCheckBox.Checked = false;
            this.hasChronicalDeceaseCheckBox.Location = new System.Drawing.Point(6, 242);
            this.hasChronicalDeceaseCheckBox.Name = "hasChronicalDeceaseCheckBox";
            this.hasChronicalDeceaseCheckBox.Size = new System.Drawing.Size(317, 17);
            this.hasChronicalDeceaseCheckBox.TabIndex = 9;
            this.hasChronicalDeceaseCheckBox.Text = "Имеются хронические заболевания";
            this.hasChronicalDeceaseCheckBox.CheckedChanged += new System.EventHandler(this.Validate);
            // 
            // bearingComboBox
            // 
            this.bearingComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bearingComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.bearingComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.bearingComboBox.AutoDropDownWidth = true;
            this.bearingComboBox.DisplayMember = "DisplayMember";
            this.bearingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bearingComboBox.IsNullable = true;
            this.bearingComboBox.Location = new System.Drawing.Point(142, 215);
            this.bearingComboBox.Name = "bearingComboBox";
            this.bearingComboBox.NullText = "не задана";
            this.bearingComboBox.ReadOnly = false;
            this.bearingComboBox.Size = new System.Drawing.Size(181, 21);
            this.bearingComboBox.TabIndex = 8;
            this.bearingComboBox.ValueMember = "ValueMember";
            this.bearingComboBox.SelectedIndexChanged += new System.EventHandler(this.Validate);
            // 
            // labelBearing
            // 
            this.labelBearing.AutoSize = true;
            this.labelBearing.Location = new System.Drawing.Point(3, 218);
            this.labelBearing.Name = "labelBearing";
            this.labelBearing.Size = new System.Drawing.Size(113, 13);
            this.labelBearing.TabIndex = 43;
            this.labelBearing.Text = "Осанка (отклонение)";
            // 
            // speechDefectComboBox
            // 
            this.speechDefectComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.speechDefectComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.speechDefectComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.speechDefectComboBox.AutoDropDownWidth = true;
            this.speechDefectComboBox.DisplayMember = "DisplayMember";
            this.speechDefectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.speechDefectComboBox.IsNullable = true;
            this.speechDefectComboBox.Location = new System.Drawing.Point(142, 188);
            this.speechDefectComboBox.Name = "speechDefectComboBox";
            this.speechDefectComboBox.NullText = "не заданы";
            this.speechDefectComboBox.ReadOnly = false;
            this.speechDefectComboBox.Size = new System.Drawing.Size(181, 21);
            this.speechDefectComboBox.TabIndex = 7;
            this.speechDefectComboBox.ValueMember = "ValueMember";
            this.speechDefectComboBox.SelectedIndexChanged += new System.EventHandler(this.Validate);
            // 
            // labelSpeechDefect
            // 
            this.labelSpeechDefect.AutoSize = true;
            this.labelSpeechDefect.Location = new System.Drawing.Point(3, 191);
            this.labelSpeechDefect.Name = "labelSpeechDefect";
            this.labelSpeechDefect.Size = new System.Drawing.Size(81, 13);
            this.labelSpeechDefect.TabIndex = 42;
            this.labelSpeechDefect.Text = "Дефекты речи";
            // 
            // hearingComboBox
            // 
            this.hearingComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.hearingComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.hearingComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.hearingComboBox.AutoDropDownWidth = true;
            this.hearingComboBox.DisplayMember = "DisplayMember";
            this.hearingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hearingComboBox.IsNullable = true;
            this.hearingComboBox.Location = new System.Drawing.Point(142, 161);
            this.hearingComboBox.Name = "hearingComboBox";
            this.hearingComboBox.NullText = "не задан";
            this.hearingComboBox.ReadOnly = false;
            this.hearingComboBox.Size = new System.Drawing.Size(181, 21);
            this.hearingComboBox.TabIndex = 6;
            this.hearingComboBox.ValueMember = "ValueMember";
            this.hearingComboBox.SelectedIndexChanged += new System.EventHandler(this.Validate);
            // 
            // labelHearing
            // 
            this.labelHearing.AutoSize = true;
            this.labelHearing.Location = new System.Drawing.Point(3, 164);
            this.labelHearing.Name = "labelHearing";
            this.labelHearing.Size = new System.Drawing.Size(30, 13);
            this.labelHearing.TabIndex = 41;
            this.labelHearing.Text = "Слух";
            // 
            // pTLessonGroupComboBox
            // 
            this.pTLessonGroupComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pTLessonGroupComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.pTLessonGroupComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.pTLessonGroupComboBox.AutoDropDownWidth = true;
            this.pTLessonGroupComboBox.DisplayMember = "DisplayMember";
            this.pTLessonGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pTLessonGroupComboBox.IsNullable = true;
            this.pTLessonGroupComboBox.Location = new System.Drawing.Point(142, 134);
            this.pTLessonGroupComboBox.Name = "pTLessonGroupComboBox";
            this.pTLessonGroupComboBox.NullText = "не задана";
            this.pTLessonGroupComboBox.ReadOnly = false;
            this.pTLessonGroupComboBox.Size = new System.Drawing.Size(181, 21);
            this.pTLessonGroupComboBox.TabIndex = 5;
            this.pTLessonGroupComboBox.ValueMember = "ValueMember";
            this.pTLessonGroupComboBox.SelectedIndexChanged += new System.EventHandler(this.Validate);
            // 
            // labelPTLessonGroup
            // 
            this.labelPTLessonGroup.AutoSize = true;
            this.labelPTLessonGroup.Location = new System.Drawing.Point(3, 137);
            this.labelPTLessonGroup.Name = "labelPTLessonGroup";
            this.labelPTLessonGroup.Size = new System.Drawing.Size(125, 13);
            this.labelPTLessonGroup.TabIndex = 40;
            this.labelPTLessonGroup.Text = "Группа по физкультуре";
            // 
            // labelVision
            // 
            this.labelVision.AutoSize = true;
            this.labelVision.Location = new System.Drawing.Point(3, 84);
            this.labelVision.Name = "labelVision";
            this.labelVision.Size = new System.Drawing.Size(44, 13);
            this.labelVision.TabIndex = 39;
            this.labelVision.Text = "Зрение";
            // 
            // heightNumericUpDown
            // 
            this.heightNumericUpDown.Location = new System.Drawing.Point(142, 29);
            this.heightNumericUpDown.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.heightNumericUpDown.Name = "heightNumericUpDown";
            this.heightNumericUpDown.Size = new System.Drawing.Size(181, 20);
            this.heightNumericUpDown.TabIndex = 1;
            this.heightNumericUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.heightNumericUpDown.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new System.Drawing.Point(3, 31);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(51, 13);
            this.labelHeight.TabIndex = 38;
            this.labelHeight.Text = "Рост(см)";
            // 
            // weightNumericUpDown
            // 
            this.weightNumericUpDown.Location = new System.Drawing.Point(142, 55);
            this.weightNumericUpDown.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.weightNumericUpDown.Name = "weightNumericUpDown";
            this.weightNumericUpDown.Size = new System.Drawing.Size(181, 20);
            this.weightNumericUpDown.TabIndex = 2;
            this.weightNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.weightNumericUpDown.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // healthGroupComboBox
            // 
            this.healthGroupComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.healthGroupComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.healthGroupComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.healthGroupComboBox.AutoDropDownWidth = true;
            this.healthGroupComboBox.DisplayMember = "DisplayMember";
            this.healthGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.healthGroupComboBox.Enabled = false;
            this.healthGroupComboBox.IsNullable = true;
            this.healthGroupComboBox.Location = new System.Drawing.Point(142, 107);
            this.healthGroupComboBox.Name = "healthGroupComboBox";
            this.healthGroupComboBox.NullText = "не задана";
            this.healthGroupComboBox.ReadOnly = false;
            this.healthGroupComboBox.Size = new System.Drawing.Size(181, 21);
            this.healthGroupComboBox.TabIndex = 4;
            this.healthGroupComboBox.ValueMember = "ValueMember";
            this.healthGroupComboBox.SelectedIndexChanged += new System.EventHandler(this.Validate);
            // 
            // inspectionDatePicker
            // 
            this.inspectionDatePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.inspectionDatePicker.Location = new System.Drawing.Point(142, 3);
            this.inspectionDatePicker.Name = "inspectionDatePicker";
            this.inspectionDatePicker.Size = new System.Drawing.Size(181, 20);
            this.inspectionDatePicker.TabIndex = 0;
            this.inspectionDatePicker.Value = new System.DateTime(2005, 9, 12, 20, 43, 41, 374);
            this.inspectionDatePicker.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // labelInspectionDate
            // 
            this.labelInspectionDate.AutoSize = true;
            this.labelInspectionDate.Location = new System.Drawing.Point(3, 7);
            this.labelInspectionDate.Name = "labelInspectionDate";
            this.labelInspectionDate.Size = new System.Drawing.Size(72, 13);
            this.labelInspectionDate.TabIndex = 37;
            this.labelInspectionDate.Text = "Дата записи";
            // 
            // labelHealthGroup
            // 
            this.labelHealthGroup.AutoSize = true;
            this.labelHealthGroup.Location = new System.Drawing.Point(3, 110);
            this.labelHealthGroup.Name = "labelHealthGroup";
            this.labelHealthGroup.Size = new System.Drawing.Size(93, 13);
            this.labelHealthGroup.TabIndex = 33;
            this.labelHealthGroup.Text = "Группа здоровья";
            // 
            // labelWeight
            // 
            this.labelWeight.AutoSize = true;
            this.labelWeight.Location = new System.Drawing.Point(3, 57);
            this.labelWeight.Name = "labelWeight";
            this.labelWeight.Size = new System.Drawing.Size(43, 13);
            this.labelWeight.TabIndex = 35;
            this.labelWeight.Text = "Вес(кг)";
            // 
            // visionComboBox
            // 
            this.visionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.visionComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.visionComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.visionComboBox.AutoDropDownWidth = true;
            this.visionComboBox.DisplayMember = "DisplayMember";
            this.visionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.visionComboBox.Enabled = false;
            this.visionComboBox.IsNullable = true;
            this.visionComboBox.Location = new System.Drawing.Point(142, 81);
            this.visionComboBox.Name = "visionComboBox";
            this.visionComboBox.NullText = "не задано";
            this.visionComboBox.ReadOnly = false;
            this.visionComboBox.Size = new System.Drawing.Size(181, 21);
            this.visionComboBox.TabIndex = 3;
            this.visionComboBox.ValueMember = "ValueMember";
            // 
            // AddPhysicalDataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.visionComboBox);
            this.Controls.Add(this.hasChronicalDeceaseCheckBox);
            this.Controls.Add(this.bearingComboBox);
            this.Controls.Add(this.labelBearing);
            this.Controls.Add(this.speechDefectComboBox);
            this.Controls.Add(this.labelSpeechDefect);
            this.Controls.Add(this.hearingComboBox);
            this.Controls.Add(this.labelHearing);
            this.Controls.Add(this.pTLessonGroupComboBox);
            this.Controls.Add(this.labelPTLessonGroup);
            this.Controls.Add(this.labelVision);
            this.Controls.Add(this.heightNumericUpDown);
            this.Controls.Add(this.labelHeight);
            this.Controls.Add(this.weightNumericUpDown);
            this.Controls.Add(this.healthGroupComboBox);
            this.Controls.Add(this.inspectionDatePicker);
            this.Controls.Add(this.labelInspectionDate);
            this.Controls.Add(this.labelHealthGroup);
            this.Controls.Add(this.labelWeight);
            this.Name = "AddPhysicalDataView";
            this.Size = new System.Drawing.Size(343, 263);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weightNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NullableCheckBox hasChronicalDeceaseCheckBox;
        private NullableComboBox bearingComboBox;
        private System.Windows.Forms.Label labelBearing;
        private NullableComboBox speechDefectComboBox;
        private System.Windows.Forms.Label labelSpeechDefect;
        private NullableComboBox hearingComboBox;
        private System.Windows.Forms.Label labelHearing;
        private NullableComboBox pTLessonGroupComboBox;
        private System.Windows.Forms.Label labelPTLessonGroup;
        private System.Windows.Forms.Label labelVision;
        private NullableNumericUpDown heightNumericUpDown;
        private System.Windows.Forms.Label labelHeight;
        private NullableNumericUpDown weightNumericUpDown;
        private NullableComboBox healthGroupComboBox;
        private NullableDateTimePicker inspectionDatePicker;
        private System.Windows.Forms.Label labelInspectionDate;
        private System.Windows.Forms.Label labelHealthGroup;
        private System.Windows.Forms.Label labelWeight;
        private NullableComboBox visionComboBox;

        /// <summary>
        /// Each string key matches a DtoPhysicalData property that the presenter's CollectInfo
        /// fills, so an error reported under "Weight" appears beside weightNumericUpDown. The
        /// presenter is created last, so it receives a fully built view.
        /// </summary>
        public AddPhysicalDataView()
        {
            InitializeComponent();

            errorProvider.BindControl("Date", inspectionDatePicker);
            errorProvider.BindControl("Height", heightNumericUpDown);
            errorProvider.BindControl("Weight", weightNumericUpDown);
            errorProvider.BindControl("Vision", visionComboBox);
            errorProvider.BindControl("HasChronicalDecease", hasChronicalDeceaseCheckBox);
            errorProvider.BindControl("HealthGroupType", healthGroupComboBox);
            errorProvider.BindControl("PtLessonGroupType", pTLessonGroupComboBox);
            errorProvider.BindControl("HearingType", hearingComboBox);
            errorProvider.BindControl("BearingType", bearingComboBox);
            errorProvider.BindControl("SpeechDefectType", speechDefectComboBox);

            Presenter = new AddPhysicalDataViewPresenter(this);
        }


        #region IAddPhysicalDataView Members
        /// <summary>
        /// Reads the nullable Checked through .Value, so the checkbox must hold true or false; a
        /// null state would make .Value throw InvalidOperationException.
        /// </summary>
        public bool HasChronicalDecease
        {
            get { return hasChronicalDeceaseCheckBox.Checked.Value; }
            set { hasChronicalDeceaseCheckBox.Checked = value; }
        }

        public BearingType SelectedBearing
        {
            get { return (BearingType)bearingComboBox.SelectedItem; }
            set { bearingComboBox.SelectedItem = value; }
        }

        /// <summary>
        /// This property is write-only, and assigning it replaces the combo's items. The presenter
        /// sets it before SelectedBearing so that the item to select is already in the list.
        /// </summary>
        public IList<BearingType> BearingList
        {
            set { bearingComboBox.DataSource = value; }
        }

        public SpeechDefectType SelectedSpeechDefect
        {
            get { return (SpeechDefectType)speechDefectComboBox.SelectedItem; }
            set { speechDefectComboBox.SelectedItem = value; }
        }

        public IList<SpeechDefectType> SpeechDefectList
        {
            set { speechDefectComboBox.DataSource = value; }
        }

        public HearingType SelectedHearing
        {
            get { return (HearingType)hearingComboBox.SelectedItem; }
            set { hearingComboBox.SelectedItem = value; }
        }

        public IList<HearingType> HearingList
        {
            set { hearingComboBox.DataSource = value; }
        }

        public PTLessonGroupType SelectedPTLessonGroup
        {
            get { return (PTLessonGroupType)pTLessonGroupComboBox.SelectedItem; }
            set { pTLessonGroupComboBox.SelectedItem = value; }
        }

        public IList<PTLessonGroupType> PTLessonGroupList
        {
            set { pTLessonGroupComboBox.DataSource = value; }
        }

        public HealthGroupType SelectedHealthGroup
        {
            get { return (HealthGroupType)healthGroupComboBox.SelectedItem; }
            set { healthGroupComboBox.SelectedItem = value; }
        }

        public IList<HealthGroupType> HealthGroupList
        {
            set { healthGroupComboBox.DataSource = value; }
        }

        public IList<VisionType> VisionTypeList
        {
            set { visionComboBox.DataSource = value; }
        }

        public VisionType Vision
        {
            get { return (VisionType)visionComboBox.SelectedItem; }
            set { visionComboBox.SelectedItem = value; }
        }
       
        /// <summary>
        /// Implemented explicitly because Control already has an int Height for its pixel size, so
        /// only callers holding IAddPhysicalDataView reach this one. The cast truncates the
        /// decimal, so 172.9 becomes 172.
        /// </summary>
        int IAddPhysicalDataView.Height
        {
            get { return (int)heightNumericUpDown.Value.Value; }
            set { heightNumericUpDown.Value = value; }
        }
        public int Weight
        {
            get { return (int)weightNumericUpDown.Value.Value; }
            set { weightNumericUpDown.Value = value; }
        }

        public DateTime? InspectionDate
        {
            get { return inspectionDatePicker.Value; }
            set { inspectionDatePicker.Value = value; }
        }

        #endregion

        /// <summary>
        /// The sender and args are ignored; every wired change simply calls FireValidate.
        /// </summary>
        private void Validate(object sender, EventArgs args)
        {
            FireValidate();
        }
    }
}
