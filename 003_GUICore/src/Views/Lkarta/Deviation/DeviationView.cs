/*
 * A Windows Forms control for a person's health deviations. It has four nullable combo boxes, each
 * filled from a dictionary list, and an embedded grid of physical data. Each combo's selection
 * change, and the invalidity box's text change, goes through Validate to the base view's
 * validation. Only the invalidity box is bound to the error provider, so it is the one field that
 * can show an error marker. Each list setter should run before the matching selection setter,
 * because a selection can only pick an item already in the data source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using GUI.Core.Views.Lkarta.PhysicalData;

namespace GUI.Core.Views.Lkarta.Deviation
{
    public class DeviationView : EditableDocumentView, IDeviationView
    {
        private IContainer components;
        private Label label1;
        private VelneLin.NullableControls.Windows.NullableComboBox healthComboBox;
        private VelneLin.NullableControls.Windows.NullableComboBox invalidComboBox;
        private Label label2;
        private VelneLin.NullableControls.Windows.NullableComboBox behaviorComboBox;
        private Label label3;
        private VelneLin.NullableControls.Windows.NullableComboBox developmentComboBox;
        private Label label4;
        private PhysicalDataViewPrototype physicalDataGridView;
        private TableLayoutPanel tableLayoutPanel1;

        public DeviationView()
        {
            // The presenter is assigned before InitializeComponent, so every control field is
            // still null while the presenter is being constructed.
            Presenter = new DeviationViewPresenter(this);
            InitializeComponent();
            errorProvider.BindControl("InvalidType", invalidComboBox);
        }

        /// <summary>
        /// Only true has an effect and makes all four combos read-only. Passing false leaves them
        /// as they are, so this setter can lock the combos but never unlock them.
        /// </summary>
        public bool HealthDataReadOnly
        {
            set
            {
                if (value)
                {
                    healthComboBox.ReadOnly = value;
                    invalidComboBox.ReadOnly = value;
                    behaviorComboBox.ReadOnly = value;
                    developmentComboBox.ReadOnly = value;
                }
            }
        }

        #region IDeviationView

        public HealthDeviationType HealthDeviationType
        {
            // Returns the selected list item itself, cast to the dictionary type.
            get { return (HealthDeviationType) healthComboBox.SelectedItem; }
            set { healthComboBox.SelectedItem = value; }
        }

        public IList<HealthDeviationType> HealhDeviationList
        {
            // Assigning DataSource replaces every item in the combo with this list.
            set { healthComboBox.DataSource = value; }
        }

        public InvalidType InvalidType
        {
            get { return (InvalidType) invalidComboBox.SelectedItem; }
            set { invalidComboBox.SelectedItem = value; }
        }

        public IList<InvalidType> InvalidList
        {
            set
            {
                invalidComboBox.DataSource = value;
                // The selection is cleared right after binding, so no invalidity type looks chosen
                // until one is set. The other three lists keep whatever selection the binding
                // gives them.
                invalidComboBox.SelectedValue = null;
            }
        }

        public BehaviorDeviationType BehaviorDeviationType
        {
            get { return (BehaviorDeviationType) behaviorComboBox.SelectedItem; }
            set { behaviorComboBox.SelectedItem = value; }
        }

        public IList<BehaviorDeviationType> BehaviorDeviationList
        {
            set { behaviorComboBox.DataSource = value; }
        }

        public DevelopmentDeviationType? DevelopmentDeviationType
        {
            // Unlike the other three, this property goes through SelectedValue. The items are
            // DevelopmentDeviationTypeEx wrappers whose Key is the value, and the nullable cast
            // yields null when nothing is selected.
            get { return (DevelopmentDeviationType?) developmentComboBox.SelectedValue; }
            set { developmentComboBox.SelectedValue = value; }
        }

        public IList<DevelopmentDeviationTypeEx> DevelopmentDeviationList
        {
            set
            {
                developmentComboBox.DataSource = value;
                // These member names are set after DataSource and replace the designer's
                // "DisplayMember"/"ValueMember", so the combo shows Text and keys on Key.
                developmentComboBox.DisplayMember = "Text";
                developmentComboBox.ValueMember = "Key";
            }
        }

        public IEditableDocumentView PhysicalData
        {
            // Exposes the grid as a separate editable view, so it can be loaded and saved
            // alongside this one.
            get { return physicalDataGridView; }
        }

        #endregion

        private void Validate(object sender, EventArgs e)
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
            label1 = new Label();
            healthComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            invalidComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            label2 = new Label();
            behaviorComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            label3 = new Label();
            developmentComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            label4 = new Label();
            physicalDataGridView = new PhysicalDataViewPrototype();
            tableLayoutPanel1 = new TableLayoutPanel();
            ((ISupportInitialize) (errorProvider)).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(125, 13);
            label1.TabIndex = 4;
            label1.Text = "Особенности здоровья";
            //
            // healthComboBox
            //
            healthComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            healthComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            healthComboBox.AutoDropDownWidth = true;
            healthComboBox.DisplayMember = "DisplayMember";
            healthComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            healthComboBox.FormattingEnabled = true;
            healthComboBox.IsNullable = true;
            healthComboBox.Location = new System.Drawing.Point(148, 3);
            healthComboBox.Name = "healthComboBox";
            healthComboBox.NullText = "не задано";
            healthComboBox.ReadOnly = false;
            healthComboBox.Size = new System.Drawing.Size(269, 21);
            healthComboBox.TabIndex = 0;
            healthComboBox.ValueMember = "ValueMember";
            healthComboBox.SelectedValueChanged += Validate;
            //
            // invalidComboBox
            //
            invalidComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            invalidComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            invalidComboBox.AutoDropDownWidth = true;
            invalidComboBox.DisplayMember = "DisplayMember";
            invalidComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            invalidComboBox.FormattingEnabled = true;
            invalidComboBox.IsNullable = true;
            invalidComboBox.Location = new System.Drawing.Point(148, 28);
            invalidComboBox.Name = "invalidComboBox";
            invalidComboBox.NullText = "не задано";
            invalidComboBox.ReadOnly = false;
            invalidComboBox.Size = new System.Drawing.Size(269, 21);
            invalidComboBox.TabIndex = 1;
            invalidComboBox.ValueMember = "ValueMember";
            invalidComboBox.SelectedValueChanged += Validate;
            invalidComboBox.TextChanged += Validate;
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(3, 25);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(80, 13);
            label2.TabIndex = 5;
            label2.Text = "Инвалидность";
            //
            // behaviorComboBox
            //
            behaviorComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            behaviorComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            behaviorComboBox.AutoDropDownWidth = true;
            behaviorComboBox.DisplayMember = "DisplayMember";
            behaviorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            behaviorComboBox.FormattingEnabled = true;
            behaviorComboBox.IsNullable = true;
            behaviorComboBox.Location = new System.Drawing.Point(148, 53);
            behaviorComboBox.Name = "behaviorComboBox";
            behaviorComboBox.NullText = "не задано";
            behaviorComboBox.ReadOnly = false;
            behaviorComboBox.Size = new System.Drawing.Size(269, 21);
            behaviorComboBox.TabIndex = 2;
            behaviorComboBox.ValueMember = "ValueMember";
            behaviorComboBox.SelectedValueChanged += Validate;
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(3, 50);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(134, 13);
            label3.TabIndex = 6;
            label3.Text = "Отклонения в поведении";
            //
            // developmentComboBox
            //
            developmentComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            developmentComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            developmentComboBox.AutoDropDownWidth = true;
            developmentComboBox.DisplayMember = "DisplayMember";
            developmentComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            developmentComboBox.FormattingEnabled = true;
            developmentComboBox.IsNullable = true;
            developmentComboBox.Location = new System.Drawing.Point(148, 78);
            developmentComboBox.Name = "developmentComboBox";
            developmentComboBox.NullText = "не задано";
            developmentComboBox.ReadOnly = false;
            developmentComboBox.Size = new System.Drawing.Size(269, 21);
            developmentComboBox.TabIndex = 3;
            developmentComboBox.ValueMember = "ValueMember";
            developmentComboBox.SelectedValueChanged += Validate;
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(3, 75);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(127, 13);
            label4.TabIndex = 7;
            label4.Text = "Отклонения в развитии";
            //
            // physicalDataGridView
            //
            physicalDataGridView.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(physicalDataGridView, 3);
            physicalDataGridView.DataList = null;
            physicalDataGridView.Dock = DockStyle.Fill;
            physicalDataGridView.Location = new System.Drawing.Point(3, 115);
            physicalDataGridView.Margin = new Padding(3, 15, 3, 3);
            physicalDataGridView.MessageSource = null;
            physicalDataGridView.Name = "physicalDataGridView";
            physicalDataGridView.Size = new System.Drawing.Size(588, 277);
            physicalDataGridView.Style = null;
            physicalDataGridView.TabIndex = 7;
            physicalDataGridView.ToolbarVisible = true;
            //
            // tableLayoutPanel1
            //
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 145F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 275F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(physicalDataGridView, 0, 4);
            tableLayoutPanel1.Controls.Add(label4, 0, 3);
            tableLayoutPanel1.Controls.Add(developmentComboBox, 1, 3);
            tableLayoutPanel1.Controls.Add(label3, 0, 2);
            tableLayoutPanel1.Controls.Add(healthComboBox, 1, 0);
            tableLayoutPanel1.Controls.Add(label2, 0, 1);
            tableLayoutPanel1.Controls.Add(invalidComboBox, 1, 1);
            tableLayoutPanel1.Controls.Add(behaviorComboBox, 1, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(594, 395);
            tableLayoutPanel1.TabIndex = 8;
            //
            // DeviationView
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "DeviationView";
            Size = new System.Drawing.Size(594, 395);
            ((ISupportInitialize) (errorProvider)).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// A concrete grid for DtoPhysicalData driven by PhysicalDataViewPresenter. Its Style setter
    /// ignores null, so the designer's "Style = null" in DeviationView leaves the base style in
    /// place.
    /// </summary>
    public class PhysicalDataViewPrototype : BaseGridView<Contracts.DTO.DtoPhysicalData, PhysicalDataViewPresenter>
    {
        public override VelneLin.ClassDisplayStyle Style
        {
            get { return base.Style; }
            set {if (value != null) base.Style = value; }
        }
    }
}
