namespace GUI.Core.Views.Worker.Qualification
{
    public class EditAttestationView : Documents.EditableDocumentView, IEditAttestationView, Documents.ICanBeValidated
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private VelneLin.NullableControls.Windows.NullableComboBox organTypeComboBox;
        private System.Windows.Forms.Label createdByOrderLabel;
        private System.Windows.Forms.TextBox reasonNumberTextBox;
        private System.Windows.Forms.Label labelNumber;
        private VelneLin.NullableControls.Windows.NullableDateTimePicker reasonDatePicker;
        private System.Windows.Forms.Label labelDate;
        private VelneLin.NullableControls.Windows.NullableDateTimePicker attestationDatePicker;
        private System.Windows.Forms.Label labelAttestationDate;
        private System.Windows.Forms.TextBox attestationDecisionTextBox;
        private System.Windows.Forms.Label labelAttestationDecision;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelRating;
        private VelneLin.NullableControls.Windows.NullableComboBox ratingComboBox;
        private VelneLin.NullableControls.Windows.NullableDateTimePicker documentDatePicker;
        private System.Windows.Forms.TextBox documentNumberTextBox;
        private VelneLin.NullableControls.Windows.NullableComboBox reasonTypeComboBox;
        private System.Windows.Forms.Label labelDocument;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        public EditAttestationView()
        {
            this.InitializeComponent();
            this.reasonTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.organTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ratingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.BindControl("AttestationDate", this.attestationDatePicker);
            this.errorProvider.BindControl("AttestationDecision", this.attestationDecisionTextBox);
            this.errorProvider.BindControl("Rating", this.ratingComboBox);
            this.errorProvider.BindControl("Document.Date", this.documentDatePicker);
            this.errorProvider.BindControl("Document.Number", this.documentNumberTextBox);
            this.errorProvider.BindControl("OrganType", this.organTypeComboBox);
            this.errorProvider.BindControl("Reason.DocumentType", this.reasonTypeComboBox);
            this.errorProvider.BindControl("Reason.Number", this.reasonNumberTextBox);
            this.errorProvider.BindControl("Reason.Date", this.reasonDatePicker);
            this.Presenter = new EditAttestationViewPresenter(this);
        }

        #region IEditAttestationView Members

        public System.Nullable<System.DateTime> AttestationDate
        {
            get
            {
                return this.attestationDatePicker.Value;
            }
            set
            {
                this.attestationDatePicker.Value = value;
            }
        }

        public string AttestationDecision
        {
            get
            {
                return this.attestationDecisionTextBox.Text;
            }
            set
            {
                this.attestationDecisionTextBox.Text = value;
            }
        }

        public System.Collections.Generic.IList<Contracts.DTO.Dictionaries.WorkerRating> Ratings
        {
            set
            {
                this.ratingComboBox.DataSource = value;
            }
        }

        public Contracts.DTO.Dictionaries.WorkerRating Rating
        {
            get
            {
                return (Contracts.DTO.Dictionaries.WorkerRating)this.ratingComboBox.SelectedItem;
            }
            set
            {
                this.ratingComboBox.SelectedItem = value;
            }
        }

        public System.Nullable<System.DateTime> DocumentDate
        {
            get
            {
                return this.documentDatePicker.Value;
            }
            set
            {
                this.documentDatePicker.Value = value;
            }
        }

        public string DocumentNumber
        {
            get
            {
                return this.documentNumberTextBox.Text;
            }
            set
            {
                this.documentNumberTextBox.Text = value;
            }
        }

        public System.Collections.Generic.IList<Contracts.DTO.Dictionaries.PrikazOrganType> OrganTypes
        {
            set
            {
                this.organTypeComboBox.DataSource = value;
            }
        }

        public Contracts.DTO.Dictionaries.PrikazOrganType OrganType
        {
            get
            {
                return (Contracts.DTO.Dictionaries.PrikazOrganType)this.organTypeComboBox.SelectedItem;
            }
            set
            {
                this.organTypeComboBox.SelectedItem = value;
            }
        }

        public System.Collections.Generic.IList<Contracts.DTO.Dictionaries.AttestationReasonDocumentType> ReasonTypes
        {
            set
            {
                this.reasonTypeComboBox.DataSource = value;
            }
        }

        public Contracts.DTO.Dictionaries.AttestationReasonDocumentType ReasonType
        {
            get
            {
                return (Contracts.DTO.Dictionaries.AttestationReasonDocumentType)this.reasonTypeComboBox.SelectedItem;
            }
            set
            {
                this.reasonTypeComboBox.SelectedItem = value;
            }
        }

        public string ReasonNumber
        {
            get
            {
                return this.reasonNumberTextBox.Text;
            }
            set
            {
                this.reasonNumberTextBox.Text = value;
            }
        }

        public System.Nullable<System.DateTime> ReasonDate
        {
            get
            {
                return this.reasonDatePicker.Value;
            }
            set
            {
                this.reasonDatePicker.Value = value;
            }
        }

        public bool CreatedByOrder
        {
            set
            {
                this.createdByOrderLabel.Visible = value;
                this.attestationDatePicker.Enabled = !value;
                this.attestationDecisionTextBox.ReadOnly = value;
                this.ratingComboBox.ReadOnly = value;
                this.documentDatePicker.Enabled = !value;
                this.documentNumberTextBox.ReadOnly = value;
                this.organTypeComboBox.ReadOnly = value;
                this.reasonTypeComboBox.ReadOnly = value;
                this.reasonNumberTextBox.ReadOnly = value;
                this.reasonDatePicker.Enabled = !value;
            }
        }

        #endregion

        private void Validate(object sender, System.EventArgs e)
        {
            this.FireValidate();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.organTypeComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.createdByOrderLabel = new System.Windows.Forms.Label();
            this.reasonNumberTextBox = new System.Windows.Forms.TextBox();
            this.labelNumber = new System.Windows.Forms.Label();
            this.reasonDatePicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            this.labelDate = new System.Windows.Forms.Label();
            this.attestationDatePicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            this.labelAttestationDate = new System.Windows.Forms.Label();
            this.attestationDecisionTextBox = new System.Windows.Forms.TextBox();
            this.labelAttestationDecision = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelRating = new System.Windows.Forms.Label();
            this.ratingComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.documentDatePicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            this.documentNumberTextBox = new System.Windows.Forms.TextBox();
            this.reasonTypeComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.labelDocument = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // organTypeComboBox
            // 
            this.organTypeComboBox.AutoDropDownWidth = true;
            this.organTypeComboBox.DisplayMember = "DisplayMember";
            this.organTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.organTypeComboBox.IsNullable = true;
            this.organTypeComboBox.Location = new System.Drawing.Point(165, 136);
            this.organTypeComboBox.Name = "organTypeComboBox";
            this.organTypeComboBox.NullText = "не задан";
            this.organTypeComboBox.ReadOnly = false;
            this.organTypeComboBox.Size = new System.Drawing.Size(258, 21);
            this.organTypeComboBox.TabIndex = 5;
            this.organTypeComboBox.ValueMember = "ValueMember";
            this.organTypeComboBox.SelectedValueChanged += new System.EventHandler(this.Validate);
            // 
            // createdByOrderLabel
            // 
            this.createdByOrderLabel.Location = new System.Drawing.Point(3, 244);
            this.createdByOrderLabel.Name = "createdByOrderLabel";
            this.createdByOrderLabel.Size = new System.Drawing.Size(420, 16);
            this.createdByOrderLabel.TabIndex = 131;
            this.createdByOrderLabel.Text = "Создано приказом";
            this.createdByOrderLabel.Visible = false;
            // 
            // reasonNumberTextBox
            // 
            this.reasonNumberTextBox.Location = new System.Drawing.Point(165, 104);
            this.reasonNumberTextBox.Name = "reasonNumberTextBox";
            this.reasonNumberTextBox.Size = new System.Drawing.Size(258, 20);
            this.reasonNumberTextBox.TabIndex = 4;
            this.reasonNumberTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // labelNumber
            // 
            this.labelNumber.Location = new System.Drawing.Point(3, 104);
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.Size = new System.Drawing.Size(156, 16);
            this.labelNumber.TabIndex = 130;
            this.labelNumber.Text = "Номер протокола";
            // 
            // reasonDatePicker
            // 
            this.reasonDatePicker.Location = new System.Drawing.Point(165, 80);
            this.reasonDatePicker.Name = "reasonDatePicker";
            this.reasonDatePicker.Size = new System.Drawing.Size(258, 20);
            this.reasonDatePicker.TabIndex = 3;
            this.reasonDatePicker.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // labelDate
            // 
            this.labelDate.Location = new System.Drawing.Point(3, 80);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(156, 16);
            this.labelDate.TabIndex = 129;
            this.labelDate.Text = "Дата протокола";
            // 
            // attestationDatePicker
            // 
            this.attestationDatePicker.Location = new System.Drawing.Point(165, 8);
            this.attestationDatePicker.Name = "attestationDatePicker";
            this.attestationDatePicker.Size = new System.Drawing.Size(258, 20);
            this.attestationDatePicker.TabIndex = 0;
            this.attestationDatePicker.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // labelAttestationDate
            // 
            this.labelAttestationDate.Location = new System.Drawing.Point(3, 8);
            this.labelAttestationDate.Name = "labelAttestationDate";
            this.labelAttestationDate.Size = new System.Drawing.Size(156, 16);
            this.labelAttestationDate.TabIndex = 128;
            this.labelAttestationDate.Text = "Дата аттестации";
            // 
            // attestationDecisionTextBox
            // 
            this.attestationDecisionTextBox.Location = new System.Drawing.Point(165, 32);
            this.attestationDecisionTextBox.Name = "attestationDecisionTextBox";
            this.attestationDecisionTextBox.Size = new System.Drawing.Size(258, 20);
            this.attestationDecisionTextBox.TabIndex = 1;
            this.attestationDecisionTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // labelAttestationDecision
            // 
            this.labelAttestationDecision.Location = new System.Drawing.Point(3, 32);
            this.labelAttestationDecision.Name = "labelAttestationDecision";
            this.labelAttestationDecision.Size = new System.Drawing.Size(156, 16);
            this.labelAttestationDecision.TabIndex = 127;
            this.labelAttestationDecision.Text = "Решение комиссии";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(168, 26);
            this.label4.TabIndex = 125;
            this.label4.Text = "Орган, утвердивший решение аттестационной комиссии";
            // 
            // labelRating
            // 
            this.labelRating.Location = new System.Drawing.Point(3, 56);
            this.labelRating.Name = "labelRating";
            this.labelRating.Size = new System.Drawing.Size(156, 16);
            this.labelRating.TabIndex = 126;
            this.labelRating.Text = "Разряд";
            // 
            // ratingComboBox
            // 
            this.ratingComboBox.AutoDropDownWidth = true;
            this.ratingComboBox.DisplayMember = "DisplayMember";
            this.ratingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ratingComboBox.IsNullable = true;
            this.ratingComboBox.Location = new System.Drawing.Point(165, 56);
            this.ratingComboBox.Name = "ratingComboBox";
            this.ratingComboBox.NullText = "не задан";
            this.ratingComboBox.ReadOnly = false;
            this.ratingComboBox.Size = new System.Drawing.Size(258, 21);
            this.ratingComboBox.TabIndex = 2;
            this.ratingComboBox.ValueMember = "ValueMember";
            this.ratingComboBox.SelectedValueChanged += new System.EventHandler(this.Validate);
            // 
            // documentDatePicker
            // 
            this.documentDatePicker.Location = new System.Drawing.Point(165, 216);
            this.documentDatePicker.Name = "documentDatePicker";
            this.documentDatePicker.Size = new System.Drawing.Size(258, 20);
            this.documentDatePicker.TabIndex = 8;
            this.documentDatePicker.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // documentNumberTextBox
            // 
            this.documentNumberTextBox.Location = new System.Drawing.Point(165, 190);
            this.documentNumberTextBox.Name = "documentNumberTextBox";
            this.documentNumberTextBox.Size = new System.Drawing.Size(258, 20);
            this.documentNumberTextBox.TabIndex = 7;
            this.documentNumberTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // reasonTypeComboBox
            // 
            this.reasonTypeComboBox.AutoDropDownWidth = true;
            this.reasonTypeComboBox.DisplayMember = "DisplayMember";
            this.reasonTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.reasonTypeComboBox.IsNullable = true;
            this.reasonTypeComboBox.Location = new System.Drawing.Point(165, 163);
            this.reasonTypeComboBox.Name = "reasonTypeComboBox";
            this.reasonTypeComboBox.NullText = "не задан";
            this.reasonTypeComboBox.ReadOnly = false;
            this.reasonTypeComboBox.Size = new System.Drawing.Size(258, 21);
            this.reasonTypeComboBox.TabIndex = 6;
            this.reasonTypeComboBox.ValueMember = "ValueMember";
            this.reasonTypeComboBox.SelectedValueChanged += new System.EventHandler(this.Validate);
            // 
            // labelDocument
            // 
            this.labelDocument.Location = new System.Drawing.Point(3, 166);
            this.labelDocument.Name = "labelDocument";
            this.labelDocument.Size = new System.Drawing.Size(80, 24);
            this.labelDocument.TabIndex = 132;
            this.labelDocument.Text = "Документ";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 193);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 24);
            this.label1.TabIndex = 133;
            this.label1.Text = "Номер";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 220);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 24);
            this.label2.TabIndex = 134;
            this.label2.Text = "Дата";
            // 
            // EditAttestationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.documentDatePicker);
            this.Controls.Add(this.documentNumberTextBox);
            this.Controls.Add(this.reasonTypeComboBox);
            this.Controls.Add(this.labelDocument);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.organTypeComboBox);
            this.Controls.Add(this.createdByOrderLabel);
            this.Controls.Add(this.reasonNumberTextBox);
            this.Controls.Add(this.labelNumber);
            this.Controls.Add(this.reasonDatePicker);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.attestationDatePicker);
            this.Controls.Add(this.labelAttestationDate);
            this.Controls.Add(this.attestationDecisionTextBox);
            this.Controls.Add(this.labelAttestationDecision);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelRating);
            this.Controls.Add(this.ratingComboBox);
            this.Name = "EditAttestationView";
            this.Size = new System.Drawing.Size(446, 268);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
