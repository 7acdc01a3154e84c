/*
 * A WinForms editing panel for a person's family data: parents, child counts, family features,
 * income, police registration, and orphan status with its housing document. The typed properties
 * read and write the controls directly, and the presenter created in the constructor works through
 * them. Control events keep dependent controls consistent. Choosing a first family feature enables
 * the second. Picking "no father" and "no mother" together forces and locks the orphan flag. The
 * orphan flag and the housing checkbox enable the trustee, place and document fields. Edits call
 * FireValidate so that errors can appear on the controls bound in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.Family {
    public class FamilyView : EditableDocumentView, IFamilyView {
        // ReSharper disable InconsistentNaming

        public string OrphanHomeDocumentName {
            // Setting the document name, number or date re-runs CheckHasHomeFromState, so loaded
            // document data ticks the housing checkbox whenever the orphan section is active.
            get { return orphanHomeDocumentTextBox.Text; }
            set {
                orphanHomeDocumentTextBox.Text = value;
                CheckHasHomeFromState();
            }
        }

        public string OrphanHomeDocumentNumber {
            get { return orphanDocumentNumberTextBox.Text; }
            set {
                orphanDocumentNumberTextBox.Text = value;
                CheckHasHomeFromState();
            }
        }

        public DateTime? OrphanHomeDocumentDate {
            get { return orphanDocumentDatePicker.Value; }
            set {
                orphanDocumentDatePicker.Value = value;
                CheckHasHomeFromState();
            }
        }

        public OrphanHomeType OrphanPlace {
            get { return (OrphanHomeType)orphanPlaceComboBox.SelectedItem; }
            set {
                orphanPlaceComboBox.SelectedItem = value;
            }
        }

        public FamilyFeatureType FamilyFeature {
            get { return (FamilyFeatureType)familyFeatureComboBox.SelectedItem; }
            set { familyFeatureComboBox.SelectedItem = value; }
        }
        /// <summary>
        /// Returns null while the second combo is disabled, even if it still holds a selection.
        /// ChangeDirty enables it only once a first feature is chosen.
        /// </summary>
        public FamilyFeatureType FamilyFeature2 {
            get {
                if (familyFeatureComboBox2.Enabled)
                    return (FamilyFeatureType)familyFeatureComboBox2.SelectedItem;
                else
                    return null;
            }
            set { familyFeatureComboBox2.SelectedItem = value; }
        }

        public FamilyIncomeType FamilyIncome {
            get { return (FamilyIncomeType)familyIncomeComboBox.SelectedItem; }
            set {
                familyIncomeComboBox.SelectedItem = value;
            }
        }

        public bool PoliceControl {
            get { return policeControlCheckBox.Checked; }
            set {
                policeControlCheckBox.Checked = value;
            }
        }

        public bool IsOrphan {
            get { return orphanCheckBox.Checked; }
            set {
                orphanCheckBox.Checked = value;
            }
        }

        public IList<FamilyIncomeType> FamilyIncomeList {
            set { familyIncomeComboBox.DataSource = value; }
        }

        public IList<OrphanHomeType> OrphanPlaceList {
            set { orphanPlaceComboBox.DataSource = value; }
        }

        /// <summary>
        /// One list feeds both feature combos, so the second combo offers the same choices as the
        /// first.
        /// </summary>
        public IList<FamilyFeatureType> FamilyFeatureList {
            set {
                familyFeatureComboBox.DataSource = value;
                familyFeatureComboBox2.DataSource = value;
            }
        }

        /// <summary>
        /// The up-down control allows 0 to 20, so setting 21 throws ArgumentOutOfRangeException.
        /// The getter converts the decimal Value back to int.
        /// </summary>
        public int TotalChildren {
            get { return Convert.ToInt32(totalChildrenUpDown.Value); }
            set { totalChildrenUpDown.Value = value; }
        }

        public int UnderAgeChildren {
            get { return Convert.ToInt32(underAgeChildrenUpDown.Value); }
            set { underAgeChildrenUpDown.Value = value; }
        }

        /// <summary>
        /// Only true has an effect: it locks every editable control on the panel. Setting false
        /// leaves the controls as they are rather than unlocking them.
        /// </summary>
        public bool PersonalDataReadOnly {
            set {
                if (value) {
                    fatherAdvancedTextBox.ReadOnly = true;

                    motherAdvancedTextBox.ReadOnly = value;
                    totalChildrenUpDown.Enabled = !value;
                    underAgeChildrenUpDown.Enabled = !value;
                    familyFeatureComboBox.ReadOnly = value;
                    familyFeatureComboBox2.ReadOnly = value;
                    familyIncomeComboBox.ReadOnly = value;
                    policeControlCheckBox.Enabled = !value;
                    orphanCheckBox.Enabled = !value;
                    orphanPlaceComboBox.ReadOnly = value;
                    trusteeAdvancedTextBox.ReadOnly = value;
                    hasHomeFromStateCheckBox.Enabled = !value;
                    orphanDocumentDatePicker.Enabled = !value;
                    orphanDocumentNumberTextBox.ReadOnly = value;
                    orphanHomeDocumentTextBox.ReadOnly = value;
                }
            }
        }

        public IAdvancedTextBox Mother { get { return motherAdvancedTextBox; } }
        public IAdvancedTextBox Father { get { return fatherAdvancedTextBox; } }
        public IAdvancedTextBox Trustee { get { return trusteeAdvancedTextBox; } }

        /// <summary>
        /// Each BindControl key matches a property name of this view, linking validation errors for
        /// that name to the control that displays it. The presenter is created last, after the
        /// controls are built and bound.
        /// </summary>
        public FamilyView() {
            InitializeComponent();
            errorProvider.BindControl("TotalChildren", totalChildrenUpDown);
            errorProvider.BindControl("UnderAgeChildren", underAgeChildrenUpDown);
            errorProvider.BindControl("FamilyFeature", familyFeatureComboBox);
            errorProvider.BindControl("FamilyFeature2", familyFeatureComboBox2);
            errorProvider.BindControl("FamilyIncome", familyIncomeComboBox);
            errorProvider.BindControl("PoliceControl", policeControlCheckBox);
            errorProvider.BindControl("IsOrphan", orphanCheckBox);
            errorProvider.BindControl("OrphanPlace", orphanPlaceComboBox);
            errorProvider.BindControl("OrphanHomeDocumentName", orphanHomeDocumentTextBox);
            errorProvider.BindControl("OrphanHomeDocumentNumber", orphanDocumentNumberTextBox);
            errorProvider.BindControl("OrphanHomeDocumentDate", orphanDocumentDatePicker);
            errorProvider.BindControl("Trustee", trusteeAdvancedTextBox);

            // The orphan place and second feature combos start disabled. They are enabled later by
            // ChangeOrphan and ChangeDirty.
            orphanPlaceComboBox.Enabled = false;
            familyFeatureComboBox2.Enabled = false;

            Presenter = new FamilyViewPresenter(this);
        }

        // ReSharper restore InconsistentNaming

        private void EditFamilyFeature(object sender,EventArgs e) {
            // Runs when either feature combo changes. It does nothing unless both combos have a
            // selection. For example, first "Нет отца" and second "Нет матери", in either order,
            // ticks the orphan box and disables it so the flag cannot be cleared. Any other pair
            // re-enables the box but leaves its checked state alone.
            bool isRemoved = false;
            if (familyFeatureComboBox.SelectedItem != null && familyFeatureComboBox2.SelectedItem != null)
            {
                if (familyFeatureComboBox.SelectedItem.ToString()=="Нет отца" && 
                    familyFeatureComboBox2.SelectedItem.ToString()=="Нет матери" ||
                    familyFeatureComboBox2.SelectedItem.ToString()=="Нет отца"&& 
                    familyFeatureComboBox.SelectedItem.ToString()=="Нет матери"
                    ) {
                    IsOrphan = true;
                    // Ticking the box raises ChangeOrphan while the box is still enabled, so the
                    // document fields are evaluated before it is locked.
                    orphanCheckBox.Checked = true;
                    orphanCheckBox.Enabled = false;
                    isRemoved = true;
                }
                if (!isRemoved)
                {
                    orphanCheckBox.Enabled = true;
                }
            }

        }

        private void ChangeOrphan(object sender, EventArgs e)
        {
            // Keeps the trustee, place and housing controls in step with the orphan flag. Trustee
            // removal ends up off in both states because of the later assignment.
            trusteeAdvancedTextBox.AllowEdit = orphanCheckBox.Checked;
            trusteeAdvancedTextBox.AllowRemove = orphanCheckBox.Checked;
            orphanPlaceComboBox.Enabled = orphanCheckBox.Checked;
            hasHomeFromStateCheckBox.Enabled = orphanCheckBox.Checked;
            trusteeAdvancedTextBox.Enabled = orphanCheckBox.Checked;
            trusteeAdvancedTextBox.AllowRemove = false;

            // The document fields open only when the orphan box is enabled and checked and housing
            // is ticked. A locked orphan box keeps them closed.
            bool enabled = orphanCheckBox.Enabled && orphanCheckBox.Checked && hasHomeFromStateCheckBox.Checked;
            orphanHomeDocumentTextBox.Enabled = enabled;
            orphanDocumentNumberTextBox.Enabled = enabled;
            orphanDocumentDatePicker.Enabled = enabled;

            CheckHasHomeFromState();
        }

        /// <summary>
        /// Skips the check while the housing checkbox is disabled, which means the orphan section
        /// is off. Otherwise the box is ticked if the name or the number is non-empty; the date
        /// does not count. For example, a name of "" with a number of "12" ticks it, and changing
        /// its state raises HasHomeChanged.
        /// </summary>
        private void CheckHasHomeFromState() {
            if (!hasHomeFromStateCheckBox.Enabled)
                return;

            hasHomeFromStateCheckBox.Checked = !string.IsNullOrEmpty(OrphanHomeDocumentName) ||
                                               !string.IsNullOrEmpty(OrphanHomeDocumentNumber);
        }

        /// <summary>
        /// Enables or disables the three document inputs together, based only on the housing
        /// checkbox.
        /// </summary>
        private void HasHomeChanged(object sender, EventArgs e) {
            orphanHomeDocumentTextBox.Enabled = hasHomeFromStateCheckBox.Checked;
            orphanDocumentNumberTextBox.Enabled = hasHomeFromStateCheckBox.Checked;
            orphanDocumentDatePicker.Enabled = hasHomeFromStateCheckBox.Checked;
        }

        /// <summary>
        /// Validates first, then enables the second feature combo only when a first feature is
        /// selected. The object cast makes this a plain null check.
        /// </summary>
        private void ChangeDirty(object sender, EventArgs e)
        {
            FireValidate();

            familyFeatureComboBox2.Enabled = (object)FamilyFeature != null;
        }

        /// <summary>
        /// Handler for controls that only need validation, without the enable logic in ChangeDirty.
        /// </summary>
        private void ValidateData(object sender, EventArgs e) {
            FireValidate();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            totalChildrenUpDown = new NumericUpDown();
            label6 = new Label();
            label7 = new Label();
            underAgeChildrenUpDown = new NumericUpDown();
            label8 = new Label();
            familyFeatureComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            familyIncomeComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            label9 = new Label();
            policeControlCheckBox = new CheckBox();
            orphanCheckBox = new CheckBox();
            hasHomeFromStateCheckBox = new CheckBox();
            orphanHomeDocumentTextBox = new TextBox();
            label10 = new Label();
            orphanDocumentNumberTextBox = new TextBox();
            label11 = new Label();
            label12 = new Label();
            orphanDocumentDatePicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            orphanPlaceComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            label13 = new Label();
            familyFeatureComboBox2 = new VelneLin.NullableControls.Windows.NullableComboBox();
            motherAdvancedTextBox = new GUI.Core.Controls.AdvancedTextBox();
            fatherAdvancedTextBox = new GUI.Core.Controls.AdvancedTextBox();
            trusteeAdvancedTextBox = new GUI.Core.Controls.AdvancedTextBox();
            ((ISupportInitialize)(errorProvider)).BeginInit();
            ((ISupportInitialize)(totalChildrenUpDown)).BeginInit();
            ((ISupportInitialize)(underAgeChildrenUpDown)).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(204)));
            label1.Location = new Point(6, 12);
            label1.Name = "label1";
            label1.Size = new Size(145, 13);
            label1.TabIndex = 0;
            label1.Text = "Характеристика семьи";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(204)));
            label2.Location = new Point(6, 200);
            label2.Name = "label2";
            label2.Size = new Size(143, 13);
            label2.TabIndex = 1;
            label2.Text = "Социальное сиротство";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(6, 39);
            label3.Name = "label3";
            label3.Size = new Size(32, 13);
            label3.TabIndex = 2;
            label3.Text = "мать";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(6, 63);
            label4.Name = "label4";
            label4.Size = new Size(30, 13);
            label4.TabIndex = 6;
            label4.Text = "отец";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(6, 251);
            label5.Name = "label5";
            label5.Size = new Size(42, 13);
            label5.TabIndex = 10;
            label5.Text = "опекун";
            // 
            // totalChildrenUpDown
            // 
            totalChildrenUpDown.Location = new Point(120, 93);
            totalChildrenUpDown.Maximum = new decimal(new[] { 20, 0, 0, 0 });
            totalChildrenUpDown.Name = "totalChildrenUpDown";
            totalChildrenUpDown.Size = new Size(49, 20);
            totalChildrenUpDown.TabIndex = 2;
            totalChildrenUpDown.ValueChanged += ChangeDirty;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(6, 95);
            label6.Name = "label6";
            label6.Size = new Size(97, 13);
            label6.TabIndex = 15;
            label6.Text = "количество детей";
            label6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            label7.Location = new Point(230, 93);
            label7.Name = "label7";
            label7.Size = new Size(188, 24);
            label7.TabIndex = 17;
            label7.Text = "в том числе несовершеннолетних";
            label7.TextAlign = ContentAlignment.TopCenter;
            // 
            // underAgeChildrenUpDown
            // 
            underAgeChildrenUpDown.Location = new Point(424, 91);
            underAgeChildrenUpDown.Maximum = new decimal(new[] { 20, 0, 0, 0 });
            underAgeChildrenUpDown.Name = "underAgeChildrenUpDown";
            underAgeChildrenUpDown.Size = new Size(51, 20);
            underAgeChildrenUpDown.TabIndex = 3;
            underAgeChildrenUpDown.ValueChanged += ValidateData;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(6, 117);
            label8.Name = "label8";
            label8.Size = new Size(107, 13);
            label8.TabIndex = 18;
            label8.Text = "особенности семьи";
            label8.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // familyFeatureComboBox
            // 
            familyFeatureComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            familyFeatureComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            familyFeatureComboBox.AutoDropDownWidth = true;
            familyFeatureComboBox.DisplayMember = "DisplayMember";
            familyFeatureComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            familyFeatureComboBox.FormattingEnabled = true;
            familyFeatureComboBox.IsNullable = true;
            familyFeatureComboBox.Location = new Point(120, 117);
            familyFeatureComboBox.Name = "familyFeatureComboBox";
            familyFeatureComboBox.NullText = "не задано";
            familyFeatureComboBox.ReadOnly = false;
            familyFeatureComboBox.Size = new Size(164, 21);
            familyFeatureComboBox.TabIndex = 4;
            familyFeatureComboBox.ValueMember = "ValueMember";
            familyFeatureComboBox.SelectedIndexChanged += EditFamilyFeature;
            familyFeatureComboBox.SelectedIndexChanged += ChangeDirty;
            // 
            // familyIncomeComboBox
            // 
            familyIncomeComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            familyIncomeComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            familyIncomeComboBox.AutoDropDownWidth = true;
            familyIncomeComboBox.DisplayMember = "DisplayMember";
            familyIncomeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            familyIncomeComboBox.FormattingEnabled = true;
            familyIncomeComboBox.IsNullable = true;
            familyIncomeComboBox.Location = new Point(120, 143);
            familyIncomeComboBox.Name = "familyIncomeComboBox";
            familyIncomeComboBox.NullText = "не задано";
            familyIncomeComboBox.ReadOnly = false;
            familyIncomeComboBox.Size = new Size(164, 21);
            familyIncomeComboBox.TabIndex = 6;
            familyIncomeComboBox.ValueMember = "ValueMember";
            familyIncomeComboBox.SelectedIndexChanged += ChangeDirty;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(6, 146);
            label9.Name = "label9";
            label9.Size = new Size(71, 13);
            label9.TabIndex = 20;
            label9.Text = "доход семьи";
            label9.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // policeControlCheckBox
            // 
            policeControlCheckBox.AutoSize = true;
            policeControlCheckBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            policeControlCheckBox.Location = new Point(9, 170);
            policeControlCheckBox.Name = "policeControlCheckBox";
            policeControlCheckBox.Size = new Size(225, 17);
            policeControlCheckBox.TabIndex = 7;
            policeControlCheckBox.Text = "семья состоит на учете в органах УВД";
            policeControlCheckBox.UseVisualStyleBackColor = true;
            policeControlCheckBox.CheckedChanged += ChangeDirty;
            // 
            // orphanCheckBox
            // 
            orphanCheckBox.AutoSize = true;
            orphanCheckBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            orphanCheckBox.Location = new Point(9, 225);
            orphanCheckBox.Name = "orphanCheckBox";
            orphanCheckBox.Size = new Size(117, 17);
            orphanCheckBox.TabIndex = 8;
            orphanCheckBox.Text = "является сиротой";
            orphanCheckBox.UseVisualStyleBackColor = true;
            orphanCheckBox.CheckedChanged += ChangeOrphan;
            // 
            // hasHomeFromStateCheckBox
            // 
            hasHomeFromStateCheckBox.AutoSize = true;
            hasHomeFromStateCheckBox.Enabled = false;
            hasHomeFromStateCheckBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            hasHomeFromStateCheckBox.Location = new Point(9, 276);
            hasHomeFromStateCheckBox.Name = "hasHomeFromStateCheckBox";
            hasHomeFromStateCheckBox.Size = new Size(173, 17);
            hasHomeFromStateCheckBox.TabIndex = 11;
            hasHomeFromStateCheckBox.Text = "имеет прикрепленное жилье";
            hasHomeFromStateCheckBox.UseVisualStyleBackColor = true;
            hasHomeFromStateCheckBox.CheckedChanged += HasHomeChanged;
            // 
            // orphanHomeDocumentTextBox
            // 
            orphanHomeDocumentTextBox.Enabled = false;
            orphanHomeDocumentTextBox.Location = new Point(96, 299);
            orphanHomeDocumentTextBox.Name = "orphanHomeDocumentTextBox";
            orphanHomeDocumentTextBox.Size = new Size(379, 20);
            orphanHomeDocumentTextBox.TabIndex = 12;
            orphanHomeDocumentTextBox.TextChanged += ChangeDirty;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(6, 302);
            label10.Name = "label10";
            label10.Size = new Size(84, 13);
            label10.TabIndex = 25;
            label10.Text = "постановление";
            // 
            // orphanDocumentNumberTextBox
            // 
            orphanDocumentNumberTextBox.Enabled = false;
            orphanDocumentNumberTextBox.Location = new Point(131, 351);
            orphanDocumentNumberTextBox.Name = "orphanDocumentNumberTextBox";
            orphanDocumentNumberTextBox.Size = new Size(153, 20);
            orphanDocumentNumberTextBox.TabIndex = 14;
            orphanDocumentNumberTextBox.TextChanged += ChangeDirty;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(6, 329);
            label11.Name = "label11";
            label11.Size = new Size(110, 13);
            label11.TabIndex = 27;
            label11.Text = "дата постановления";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(6, 354);
            label12.Name = "label12";
            label12.Size = new Size(119, 13);
            label12.TabIndex = 29;
            label12.Text = "номер постановления";
            label12.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // orphanDocumentDatePicker
            // 
            orphanDocumentDatePicker.Enabled = false;
            orphanDocumentDatePicker.Location = new Point(131, 325);
            orphanDocumentDatePicker.Name = "orphanDocumentDatePicker";
            orphanDocumentDatePicker.Size = new Size(153, 20);
            orphanDocumentDatePicker.TabIndex = 13;
            orphanDocumentDatePicker.Value = new DateTime(2007, 12, 3, 15, 1, 40, 452);
            orphanDocumentDatePicker.ValueChanged += ChangeDirty;
            // 
            // orphanPlaceComboBox
            // 
            orphanPlaceComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            orphanPlaceComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            orphanPlaceComboBox.AutoDropDownWidth = true;
            orphanPlaceComboBox.DisplayMember = "DisplayMember";
            orphanPlaceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            orphanPlaceComboBox.Enabled = false;
            orphanPlaceComboBox.FormattingEnabled = true;
            orphanPlaceComboBox.IsNullable = true;
            orphanPlaceComboBox.Location = new Point(237, 223);
            orphanPlaceComboBox.Name = "orphanPlaceComboBox";
            orphanPlaceComboBox.NullText = "не задано";
            orphanPlaceComboBox.ReadOnly = false;
            orphanPlaceComboBox.Size = new Size(238, 21);
            orphanPlaceComboBox.TabIndex = 9;
            orphanPlaceComboBox.ValueMember = "ValueMember";
            orphanPlaceComboBox.SelectedIndexChanged += ValidateData;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(132, 226);
            label13.Name = "label13";
            label13.Size = new Size(102, 13);
            label13.TabIndex = 31;
            label13.Text = "местонахождение ";
            label13.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // familyFeatureComboBox2
            // 
            familyFeatureComboBox2.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            familyFeatureComboBox2.AutoCompleteSource = AutoCompleteSource.ListItems;
            familyFeatureComboBox2.AutoDropDownWidth = true;
            familyFeatureComboBox2.DisplayMember = "DisplayMember";
            familyFeatureComboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            familyFeatureComboBox2.FormattingEnabled = true;
            familyFeatureComboBox2.IsNullable = true;
            familyFeatureComboBox2.Location = new Point(290, 117);
            familyFeatureComboBox2.Name = "familyFeatureComboBox2";
            familyFeatureComboBox2.NullText = "не задано";
            familyFeatureComboBox2.ReadOnly = false;
            familyFeatureComboBox2.Size = new Size(185, 21);
            familyFeatureComboBox2.TabIndex = 5;
            familyFeatureComboBox2.ValueMember = "ValueMember";
            familyFeatureComboBox2.SelectedIndexChanged += EditFamilyFeature;
            // 
            // motherAdvancedTextBox
            // 
            motherAdvancedTextBox.AllowEdit = true;
            motherAdvancedTextBox.AllowRemove = true;
            motherAdvancedTextBox.Location = new Point(54, 39);
            motherAdvancedTextBox.Name = "motherAdvancedTextBox";
            motherAdvancedTextBox.ReadOnly = false;
            motherAdvancedTextBox.Size = new Size(421, 20);
            motherAdvancedTextBox.TabIndex = 0;
            motherAdvancedTextBox.OnRemove += ChangeDirty;
            motherAdvancedTextBox.OnEdit += ChangeDirty;
            // 
            // fatherAdvancedTextBox
            // 
            fatherAdvancedTextBox.AllowEdit = true;
            fatherAdvancedTextBox.AllowRemove = true;
            fatherAdvancedTextBox.Location = new Point(54, 63);
            fatherAdvancedTextBox.Name = "fatherAdvancedTextBox";
            fatherAdvancedTextBox.ReadOnly = false;
            fatherAdvancedTextBox.Size = new Size(421, 20);
            fatherAdvancedTextBox.TabIndex = 1;
            fatherAdvancedTextBox.OnRemove += ChangeDirty;
            fatherAdvancedTextBox.OnEdit += ChangeDirty;
            // 
            // trusteeAdvancedTextBox
            // 
            trusteeAdvancedTextBox.AllowEdit = true;
            trusteeAdvancedTextBox.AllowRemove = true;
            trusteeAdvancedTextBox.Location = new Point(54, 251);
            trusteeAdvancedTextBox.Name = "trusteeAdvancedTextBox";
            trusteeAdvancedTextBox.ReadOnly = false;
            trusteeAdvancedTextBox.Size = new Size(421, 20);
            trusteeAdvancedTextBox.TabIndex = 10;
            trusteeAdvancedTextBox.OnRemove += ChangeDirty;
            trusteeAdvancedTextBox.OnEdit += ChangeDirty;
            // 
            // FamilyView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(trusteeAdvancedTextBox);
            Controls.Add(fatherAdvancedTextBox);
            Controls.Add(motherAdvancedTextBox);
            Controls.Add(familyFeatureComboBox2);
            Controls.Add(orphanPlaceComboBox);
            Controls.Add(label13);
            Controls.Add(orphanDocumentDatePicker);
            Controls.Add(label12);
            Controls.Add(orphanDocumentNumberTextBox);
            Controls.Add(label11);
            Controls.Add(orphanHomeDocumentTextBox);
            Controls.Add(label10);
            Controls.Add(hasHomeFromStateCheckBox);
            Controls.Add(orphanCheckBox);
            Controls.Add(policeControlCheckBox);
            Controls.Add(familyIncomeComboBox);
            Controls.Add(label9);
            Controls.Add(familyFeatureComboBox);
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(underAgeChildrenUpDown);
            Controls.Add(label6);
            Controls.Add(totalChildrenUpDown);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Name = "FamilyView";
            Size = new Size(490, 376);
            ((ISupportInitialize)(errorProvider)).EndInit();
            ((ISupportInitialize)(totalChildrenUpDown)).EndInit();
            ((ISupportInitialize)(underAgeChildrenUpDown)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        /// <summary>
        /// Maximum 20. ValueChanged goes to ChangeDirty.
        /// </summary>
        private NumericUpDown totalChildrenUpDown;
        private Label label6;
        private Label label7;
        /// <summary>
        /// Maximum 20. ValueChanged goes only to ValidateData.
        /// </summary>
        private NumericUpDown underAgeChildrenUpDown;
        private Label label8;
        /// <summary>
        /// SelectedIndexChanged runs EditFamilyFeature and then ChangeDirty, so the orphan rule
        /// applies before validation and before the second combo is enabled.
        /// </summary>
        private VelneLin.NullableControls.Windows.NullableComboBox familyFeatureComboBox;
        private VelneLin.NullableControls.Windows.NullableComboBox familyIncomeComboBox;
        private Label label9;
        private CheckBox policeControlCheckBox;
        private CheckBox orphanCheckBox;
        /// <summary>
        /// Starts disabled. Only ChangeOrphan enables it, and CheckHasHomeFromState ignores it
        /// while it is disabled.
        /// </summary>
        private CheckBox hasHomeFromStateCheckBox;
        private TextBox orphanHomeDocumentTextBox;
        private Label label10;
        private TextBox orphanDocumentNumberTextBox;
        private Label label11;
        private Label label12;
        /// <summary>
        /// Nullable date picker that starts disabled. Its ValueChanged goes to ChangeDirty.
        /// </summary>
        private VelneLin.NullableControls.Windows.NullableDateTimePicker orphanDocumentDatePicker;
        private VelneLin.NullableControls.Windows.NullableComboBox orphanPlaceComboBox;
        private Label label13;
        /// <summary>
        /// Wired only to EditFamilyFeature, so changing this combo does not trigger FireValidate by
        /// itself.
        /// </summary>
        private VelneLin.NullableControls.Windows.NullableComboBox familyFeatureComboBox2;
        /// <summary>
        /// The parent and trustee boxes route both OnEdit and OnRemove to ChangeDirty. They are
        /// exposed to the presenter through the Mother, Father and Trustee properties.
        /// </summary>
        private GUI.Core.Controls.AdvancedTextBox motherAdvancedTextBox;
        private GUI.Core.Controls.AdvancedTextBox fatherAdvancedTextBox;
        private GUI.Core.Controls.AdvancedTextBox trusteeAdvancedTextBox;
    }
}
