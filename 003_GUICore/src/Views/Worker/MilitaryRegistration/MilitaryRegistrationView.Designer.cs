using System;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.MilitaryRegistration
{
    partial class MilitaryRegistrationView
    {
    /// <summary> 
    /// Освободить все используемые ресурсы.
    /// </summary>
    /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Код, автоматически созданный конструктором компонентов

    /// <summary> 
    /// Метод поддержки конструктора - не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
            this.attitudeToMilitaryComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.labelMilitary = new System.Windows.Forms.Label();
            this.unregisteredTextBox = new VelneLin.NullableControls.Windows.NullableTextBox();
            this.labelUnregistered = new System.Windows.Forms.Label();
            this.registeredTextBox = new VelneLin.NullableControls.Windows.NullableTextBox();
            this.registeredLabel = new System.Windows.Forms.Label();
            this.voenkomatTextBox = new VelneLin.NullableControls.Windows.NullableTextBox();
            this.voenkomatLabel = new System.Windows.Forms.Label();
            this.healthCategoryTextBox = new VelneLin.NullableControls.Windows.NullableTextBox();
            this.healthCategoryLabel = new System.Windows.Forms.Label();
            this.vusCodeTextBox = new VelneLin.NullableControls.Windows.NullableTextBox();
            this.vusCodeLabel = new System.Windows.Forms.Label();
            this.profileTextBox = new VelneLin.NullableControls.Windows.NullableTextBox();
            this.profileLabel = new System.Windows.Forms.Label();
            this.rankTextBox = new VelneLin.NullableControls.Windows.NullableTextBox();
            this.rankLabel = new System.Windows.Forms.Label();
            this.categoryTextBox = new VelneLin.NullableControls.Windows.NullableTextBox();
            this.categoryLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // attitudeToMilitaryComboBox
            // 
            this.attitudeToMilitaryComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.attitudeToMilitaryComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.attitudeToMilitaryComboBox.AutoDropDownWidth = true;
            this.attitudeToMilitaryComboBox.DisplayMember = "DisplayMember";
            this.attitudeToMilitaryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.attitudeToMilitaryComboBox.IsNullable = true;
            this.attitudeToMilitaryComboBox.Location = new System.Drawing.Point(235, 13);
            this.attitudeToMilitaryComboBox.Name = "attitudeToMilitaryComboBox";
            this.attitudeToMilitaryComboBox.NullText = "не задано";
            this.attitudeToMilitaryComboBox.ReadOnly = false;
            this.attitudeToMilitaryComboBox.Size = new System.Drawing.Size(189, 21);
            this.attitudeToMilitaryComboBox.TabIndex = 57;
            this.attitudeToMilitaryComboBox.ValueMember = "ValueMember";
            this.attitudeToMilitaryComboBox.ValueMemberChanged += new System.EventHandler(this.Validate);
            this.attitudeToMilitaryComboBox.SelectedValueChanged += new System.EventHandler(this.CheckEnableStatus);
            // 
            // labelMilitary
            // 
            this.labelMilitary.Location = new System.Drawing.Point(14, 13);
            this.labelMilitary.Name = "labelMilitary";
            this.labelMilitary.Size = new System.Drawing.Size(189, 20);
            this.labelMilitary.TabIndex = 74;
            this.labelMilitary.Text = "Отношение к воинской службе";
            // 
            // unregisteredTextBox
            // 
            this.unregisteredTextBox.Location = new System.Drawing.Point(235, 214);
            this.unregisteredTextBox.Name = "unregisteredTextBox";
            this.unregisteredTextBox.Size = new System.Drawing.Size(189, 20);
            this.unregisteredTextBox.TabIndex = 65;
            this.unregisteredTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // labelUnregistered
            // 
            this.labelUnregistered.Location = new System.Drawing.Point(14, 213);
            this.labelUnregistered.Name = "labelUnregistered";
            this.labelUnregistered.Size = new System.Drawing.Size(215, 20);
            this.labelUnregistered.TabIndex = 73;
            this.labelUnregistered.Text = "Отметка о снятии с воинского учета";
            // 
            // registeredTextBox
            // 
            this.registeredTextBox.Location = new System.Drawing.Point(235, 189);
            this.registeredTextBox.Name = "registeredTextBox";
            this.registeredTextBox.Size = new System.Drawing.Size(189, 20);
            this.registeredTextBox.TabIndex = 64;
            this.registeredTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // registeredLabel
            // 
            this.registeredLabel.Location = new System.Drawing.Point(14, 188);
            this.registeredLabel.Name = "registeredLabel";
            this.registeredLabel.Size = new System.Drawing.Size(189, 20);
            this.registeredLabel.TabIndex = 72;
            this.registeredLabel.Text = "Состоит на воинском учете";
            // 
            // voenkomatTextBox
            // 
            this.voenkomatTextBox.Location = new System.Drawing.Point(235, 164);
            this.voenkomatTextBox.Name = "voenkomatTextBox";
            this.voenkomatTextBox.Size = new System.Drawing.Size(189, 20);
            this.voenkomatTextBox.TabIndex = 63;
            this.voenkomatTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // voenkomatLabel
            // 
            this.voenkomatLabel.Location = new System.Drawing.Point(14, 158);
            this.voenkomatLabel.Name = "voenkomatLabel";
            this.voenkomatLabel.Size = new System.Drawing.Size(220, 34);
            this.voenkomatLabel.TabIndex = 71;
            this.voenkomatLabel.Text = "Наименование военного коммисариата по месту жительства";
            // 
            // healthCategoryTextBox
            // 
            this.healthCategoryTextBox.Location = new System.Drawing.Point(235, 139);
            this.healthCategoryTextBox.Name = "healthCategoryTextBox";
            this.healthCategoryTextBox.Size = new System.Drawing.Size(189, 20);
            this.healthCategoryTextBox.TabIndex = 62;
            this.healthCategoryTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // healthCategoryLabel
            // 
            this.healthCategoryLabel.Location = new System.Drawing.Point(14, 138);
            this.healthCategoryLabel.Name = "healthCategoryLabel";
            this.healthCategoryLabel.Size = new System.Drawing.Size(220, 20);
            this.healthCategoryLabel.TabIndex = 70;
            this.healthCategoryLabel.Text = "Категория годности к воинской службе";
            // 
            // vusCodeTextBox
            // 
            this.vusCodeTextBox.Location = new System.Drawing.Point(235, 114);
            this.vusCodeTextBox.Name = "vusCodeTextBox";
            this.vusCodeTextBox.Size = new System.Drawing.Size(189, 20);
            this.vusCodeTextBox.TabIndex = 61;
            this.vusCodeTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // vusCodeLabel
            // 
            this.vusCodeLabel.Location = new System.Drawing.Point(14, 113);
            this.vusCodeLabel.Name = "vusCodeLabel";
            this.vusCodeLabel.Size = new System.Drawing.Size(189, 20);
            this.vusCodeLabel.TabIndex = 69;
            this.vusCodeLabel.Text = "Полное кодовое обозначение ВУС";
            // 
            // profileTextBox
            // 
            this.profileTextBox.Location = new System.Drawing.Point(235, 89);
            this.profileTextBox.Name = "profileTextBox";
            this.profileTextBox.Size = new System.Drawing.Size(189, 20);
            this.profileTextBox.TabIndex = 60;
            this.profileTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // profileLabel
            // 
            this.profileLabel.Location = new System.Drawing.Point(14, 88);
            this.profileLabel.Name = "profileLabel";
            this.profileLabel.Size = new System.Drawing.Size(189, 20);
            this.profileLabel.TabIndex = 68;
            this.profileLabel.Text = "Состав (профиль)";
            // 
            // rankTextBox
            // 
            this.rankTextBox.Location = new System.Drawing.Point(235, 64);
            this.rankTextBox.Name = "rankTextBox";
            this.rankTextBox.Size = new System.Drawing.Size(189, 20);
            this.rankTextBox.TabIndex = 59;
            this.rankTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // rankLabel
            // 
            this.rankLabel.Location = new System.Drawing.Point(14, 63);
            this.rankLabel.Name = "rankLabel";
            this.rankLabel.Size = new System.Drawing.Size(189, 20);
            this.rankLabel.TabIndex = 67;
            this.rankLabel.Text = "Воинское знание";
            // 
            // categoryTextBox
            // 
            this.categoryTextBox.Location = new System.Drawing.Point(235, 39);
            this.categoryTextBox.Name = "categoryTextBox";
            this.categoryTextBox.Size = new System.Drawing.Size(189, 20);
            this.categoryTextBox.TabIndex = 58;
            this.categoryTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // categoryLabel
            // 
            this.categoryLabel.Location = new System.Drawing.Point(14, 38);
            this.categoryLabel.Name = "categoryLabel";
            this.categoryLabel.Size = new System.Drawing.Size(189, 20);
            this.categoryLabel.TabIndex = 66;
            this.categoryLabel.Text = "Категория запаса";
            // 
            // MilitaryRegistrationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.attitudeToMilitaryComboBox);
            this.Controls.Add(this.labelMilitary);
            this.Controls.Add(this.unregisteredTextBox);
            this.Controls.Add(this.labelUnregistered);
            this.Controls.Add(this.registeredTextBox);
            this.Controls.Add(this.registeredLabel);
            this.Controls.Add(this.voenkomatTextBox);
            this.Controls.Add(this.voenkomatLabel);
            this.Controls.Add(this.healthCategoryTextBox);
            this.Controls.Add(this.healthCategoryLabel);
            this.Controls.Add(this.vusCodeTextBox);
            this.Controls.Add(this.vusCodeLabel);
            this.Controls.Add(this.profileTextBox);
            this.Controls.Add(this.profileLabel);
            this.Controls.Add(this.rankTextBox);
            this.Controls.Add(this.rankLabel);
            this.Controls.Add(this.categoryTextBox);
            this.Controls.Add(this.categoryLabel);
            this.Name = "MilitaryRegistrationView";
            this.Size = new System.Drawing.Size(489, 290);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
        #endregion
  }
}
