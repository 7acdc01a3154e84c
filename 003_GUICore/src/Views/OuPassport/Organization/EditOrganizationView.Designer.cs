namespace GUI.Core.Views.OuPassport.Organization {
    partial class EditOrganizationView {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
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
            this.juridicalTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.organTextBox = new System.Windows.Forms.TextBox();
            this.bossFamilyTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.bossNameTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.bossSurNameTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.commentTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // juridicalTypeComboBox
            // 
            this.juridicalTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.juridicalTypeComboBox.FormattingEnabled = true;
            this.juridicalTypeComboBox.Location = new System.Drawing.Point(212, 15);
            this.juridicalTypeComboBox.Name = "juridicalTypeComboBox";
            this.juridicalTypeComboBox.Size = new System.Drawing.Size(273, 21);
            this.juridicalTypeComboBox.TabIndex = 82;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 18);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(180, 13);
            this.label12.TabIndex = 83;
            this.label12.Text = "Организационно-правовая форма";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 85;
            this.label1.Text = "Название";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(212, 42);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(273, 20);
            this.nameTextBox.TabIndex = 84;
            this.nameTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 87;
            this.label2.Text = "Орган управления";
            // 
            // organTextBox
            // 
            this.organTextBox.Location = new System.Drawing.Point(212, 68);
            this.organTextBox.Name = "organTextBox";
            this.organTextBox.Size = new System.Drawing.Size(273, 20);
            this.organTextBox.TabIndex = 86;
            // 
            // bossFamilyTextBox
            // 
            this.bossFamilyTextBox.Location = new System.Drawing.Point(212, 125);
            this.bossFamilyTextBox.Name = "bossFamilyTextBox";
            this.bossFamilyTextBox.Size = new System.Drawing.Size(273, 20);
            this.bossFamilyTextBox.TabIndex = 88;
            this.bossFamilyTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 13);
            this.label3.TabIndex = 89;
            this.label3.Text = "Руководитель";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 90;
            this.label4.Text = "Фамилия";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 154);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 92;
            this.label5.Text = "Имя";
            // 
            // bossNameTextBox
            // 
            this.bossNameTextBox.Location = new System.Drawing.Point(212, 151);
            this.bossNameTextBox.Name = "bossNameTextBox";
            this.bossNameTextBox.Size = new System.Drawing.Size(273, 20);
            this.bossNameTextBox.TabIndex = 91;
            this.bossNameTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 180);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 94;
            this.label6.Text = "Отчество";
            // 
            // bossSurNameTextBox
            // 
            this.bossSurNameTextBox.Location = new System.Drawing.Point(212, 177);
            this.bossSurNameTextBox.Name = "bossSurNameTextBox";
            this.bossSurNameTextBox.Size = new System.Drawing.Size(273, 20);
            this.bossSurNameTextBox.TabIndex = 93;
            this.bossSurNameTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 206);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 13);
            this.label7.TabIndex = 96;
            this.label7.Text = "Примечания";
            // 
            // commentTextBox
            // 
            this.commentTextBox.Location = new System.Drawing.Point(212, 203);
            this.commentTextBox.Name = "commentTextBox";
            this.commentTextBox.Size = new System.Drawing.Size(273, 20);
            this.commentTextBox.TabIndex = 95;
            // 
            // EditOrganizationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label7);
            this.Controls.Add(this.commentTextBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.bossSurNameTextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.bossNameTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.bossFamilyTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.organTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.juridicalTypeComboBox);
            this.Controls.Add(this.label12);
            this.Name = "EditOrganizationView";
            this.Size = new System.Drawing.Size(498, 247);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox juridicalTypeComboBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox organTextBox;
        private System.Windows.Forms.TextBox bossFamilyTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox bossNameTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox bossSurNameTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox commentTextBox;
    }
}
