using System;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using GUI.Core.Documents;
using Spring.Validation;
using VelneLin;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.Orders.Student.MoveToNextClassOrder
{
    partial class MoveToNextClassOrderView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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

        private void InitializeComponent()
        {
            this.classTypeComboBox = new NullableComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.councilDecisionView = new CouncilDecisionView();
            ((System.ComponentModel.ISupportInitialize) (this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // classTypeComboBox
            // 
            this.classTypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.classTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.classTypeComboBox.AutoDropDownWidth = true;
            this.classTypeComboBox.DisplayMember = "DisplayMember";
            this.classTypeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.classTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.classTypeComboBox.FormattingEnabled = true;
            this.classTypeComboBox.IsNullable = true;
            this.classTypeComboBox.Location = new System.Drawing.Point(103, 3);
            this.classTypeComboBox.Name = "classTypeComboBox";
            this.classTypeComboBox.NullText = "не задан";
            this.classTypeComboBox.ReadOnly = false;
            this.classTypeComboBox.Size = new System.Drawing.Size(194, 21);
            this.classTypeComboBox.TabIndex = 1;
            this.classTypeComboBox.ValueMember = "ValueMember";
            this.classTypeComboBox.SelectedValueChanged += Validate;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.classTypeComboBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.councilDecisionView, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(329, 112);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 27);
            this.label1.TabIndex = 2;
            this.label1.Text = "Перевести в";
            // 
            // councilDecisionView
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.councilDecisionView, 2);
            this.councilDecisionView.DecisionDate = new System.DateTime(2008, 3, 24, 13, 56, 20, 763);
            this.councilDecisionView.DecisionNumber = "";
            this.councilDecisionView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.councilDecisionView.Location = new System.Drawing.Point(3, 30);
            this.councilDecisionView.MessageSource = null;
            this.councilDecisionView.Name = "councilDecisionView";
            this.councilDecisionView.Size = new System.Drawing.Size(294, 79);
            this.councilDecisionView.TabIndex = 0;
            // 
            // MoveToNextClassOrderView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MoveToNextClassOrderView";
            this.Size = new System.Drawing.Size(329, 112);
            ((System.ComponentModel.ISupportInitialize) (this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private CouncilDecisionView councilDecisionView;
        private NullableComboBox classTypeComboBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
    }
}
