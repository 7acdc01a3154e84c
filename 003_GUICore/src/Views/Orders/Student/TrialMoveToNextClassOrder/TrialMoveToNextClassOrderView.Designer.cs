using System;
using System.Drawing;
using System.Windows.Forms;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.Orders.Student.TrialMoveToNextClassOrder
{
    partial class TrialMoveToNextClassOrderView
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.councilDecisionView = new CouncilDecisionView();
            this.label1 = new Label();
            this.subjectComboBox = new NullableComboBox();
            this.label2 = new Label();
            this.classTypeComboBox = new NullableComboBox();
            this.deadLinePicker = new NullableDateTimePicker();
            this.label3 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.councilDecisionView, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.subjectComboBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.classTypeComboBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.deadLinePicker, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(333, 161);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // councilDecisionView
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.councilDecisionView, 2);
            this.councilDecisionView.DecisionDate = new DateTime(2008, 3, 24, 13, 56, 20, 763);
            this.councilDecisionView.DecisionNumber = "";
            this.councilDecisionView.Dock = DockStyle.Fill;
            this.councilDecisionView.Location = new Point(3, 83);
            this.councilDecisionView.MessageSource = null;
            this.councilDecisionView.Name = "councilDecisionView";
            this.councilDecisionView.Size = new Size(304, 75);
            this.councilDecisionView.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(104, 27);
            this.label1.TabIndex = 3;
            this.label1.Text = "Задолжность по";
            // 
            // subjectComboBox
            // 
            this.subjectComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.subjectComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.subjectComboBox.AutoDropDownWidth = true;
            this.subjectComboBox.DisplayMember = "DisplayMember";
            this.subjectComboBox.Dock = DockStyle.Fill;
            this.subjectComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.subjectComboBox.FormattingEnabled = true;
            this.subjectComboBox.IsNullable = true;
            this.subjectComboBox.Location = new Point(113, 3);
            this.subjectComboBox.Name = "subjectComboBox";
            this.subjectComboBox.NullText = "не задано";
            this.subjectComboBox.ReadOnly = false;
            this.subjectComboBox.Size = new Size(194, 21);
            this.subjectComboBox.TabIndex = 4;
            this.subjectComboBox.ValueMember = "ValueMember";
            this.subjectComboBox.SelectedValueChanged += new EventHandler(this.Validate);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = DockStyle.Fill;
            this.label2.Location = new Point(3, 27);
            this.label2.Name = "label2";
            this.label2.Size = new Size(104, 27);
            this.label2.TabIndex = 5;
            this.label2.Text = "Перевести в";
            // 
            // classTypeComboBox
            // 
            this.classTypeComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.classTypeComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.classTypeComboBox.AutoDropDownWidth = true;
            this.classTypeComboBox.DisplayMember = "DisplayMember";
            this.classTypeComboBox.Dock = DockStyle.Fill;
            this.classTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.classTypeComboBox.FormattingEnabled = true;
            this.classTypeComboBox.IsNullable = true;
            this.classTypeComboBox.Location = new Point(113, 30);
            this.classTypeComboBox.Name = "classTypeComboBox";
            this.classTypeComboBox.NullText = "не задан";
            this.classTypeComboBox.ReadOnly = false;
            this.classTypeComboBox.Size = new Size(194, 21);
            this.classTypeComboBox.TabIndex = 6;
            this.classTypeComboBox.ValueMember = "ValueMember";
            this.classTypeComboBox.SelectedValueChanged += new EventHandler(this.Validate);
            // 
            // deadLinePicker
            // 
            this.deadLinePicker.Dock = DockStyle.Fill;
            this.deadLinePicker.Location = new Point(113, 57);
            this.deadLinePicker.Name = "deadLinePicker";
            this.deadLinePicker.Size = new Size(194, 20);
            this.deadLinePicker.TabIndex = 8;
            this.deadLinePicker.Value = new DateTime(2008, 4, 17, 17, 27, 18, 97);
            this.deadLinePicker.ValueChanged += new EventHandler(this.Validate);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(3, 54);
            this.label3.Name = "label3";
            this.label3.Size = new Size(101, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Ликвидировать до";
            // 
            // TrialMoveToNextClassOrderView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TrialMoveToNextClassOrderView";
            this.Size = new Size(333, 161);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private NullableComboBox subjectComboBox;
        private Label label2;
        private NullableComboBox classTypeComboBox;
        private CouncilDecisionView councilDecisionView;
        private NullableDateTimePicker deadLinePicker;
        private Label label3;
    }
}
