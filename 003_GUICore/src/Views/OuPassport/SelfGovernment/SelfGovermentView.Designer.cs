namespace GUI.Core.Views.OuPassport.SelfGovernment
{
    partial class SelfGovermentView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.selfControlAdvancedTextBox = new GUI.Core.Controls.AdvancedTextBox();
            this.pedControlAdvancedTextBox = new GUI.Core.Controls.AdvancedTextBox();
            this.studentControlAdvancedTextBox = new GUI.Core.Controls.AdvancedTextBox();
            this.parentControlAdvancedTextBox = new GUI.Core.Controls.AdvancedTextBox();
            this.servControlAdvancedTextBox = new GUI.Core.Controls.AdvancedTextBox();
            this.workerControlAdvancedTextBox = new GUI.Core.Controls.AdvancedTextBox();
            this.popSovetCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(292, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Форма самоуправления образовательного учреждения";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(277, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Форма самоуправления педагогических работников";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 114);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(183, 13);
            this.label9.TabIndex = 23;
            this.label9.Text = "Форма самоуправления учащихся";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 169);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(402, 13);
            this.label12.TabIndex = 29;
            this.label12.Text = "Форма самоуправления родителей (законных представителей) обучающихся";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 225);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(281, 13);
            this.label15.TabIndex = 35;
            this.label15.Text = "Форма самоуправления обслуживающего персонала";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 282);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(248, 13);
            this.label18.TabIndex = 41;
            this.label18.Text = "Форма самоуправления трудового коллектива";
            // 
            // selfControlAdvancedTextBox
            // 
            this.selfControlAdvancedTextBox.AllowEdit = true;
            this.selfControlAdvancedTextBox.AllowRemove = true;
            this.selfControlAdvancedTextBox.Location = new System.Drawing.Point(12, 28);
            this.selfControlAdvancedTextBox.Name = "selfControlAdvancedTextBox";
            this.selfControlAdvancedTextBox.ReadOnly = false;
            this.selfControlAdvancedTextBox.Size = new System.Drawing.Size(519, 20);
            this.selfControlAdvancedTextBox.TabIndex = 1;
            // 
            // pedControlAdvancedTextBox
            // 
            this.pedControlAdvancedTextBox.AllowEdit = true;
            this.pedControlAdvancedTextBox.AllowRemove = true;
            this.pedControlAdvancedTextBox.Location = new System.Drawing.Point(12, 77);
            this.pedControlAdvancedTextBox.Name = "pedControlAdvancedTextBox";
            this.pedControlAdvancedTextBox.ReadOnly = false;
            this.pedControlAdvancedTextBox.Size = new System.Drawing.Size(519, 20);
            this.pedControlAdvancedTextBox.TabIndex = 72;
            // 
            // studentControlAdvancedTextBox
            // 
            this.studentControlAdvancedTextBox.AllowEdit = true;
            this.studentControlAdvancedTextBox.AllowRemove = true;
            this.studentControlAdvancedTextBox.Location = new System.Drawing.Point(12, 130);
            this.studentControlAdvancedTextBox.Name = "studentControlAdvancedTextBox";
            this.studentControlAdvancedTextBox.ReadOnly = false;
            this.studentControlAdvancedTextBox.Size = new System.Drawing.Size(519, 20);
            this.studentControlAdvancedTextBox.TabIndex = 2;
            // 
            // parentControlAdvancedTextBox
            // 
            this.parentControlAdvancedTextBox.AllowEdit = true;
            this.parentControlAdvancedTextBox.AllowRemove = true;
            this.parentControlAdvancedTextBox.Location = new System.Drawing.Point(12, 185);
            this.parentControlAdvancedTextBox.Name = "parentControlAdvancedTextBox";
            this.parentControlAdvancedTextBox.ReadOnly = false;
            this.parentControlAdvancedTextBox.Size = new System.Drawing.Size(519, 20);
            this.parentControlAdvancedTextBox.TabIndex = 3;
            // 
            // servControlAdvancedTextBox
            // 
            this.servControlAdvancedTextBox.AllowEdit = true;
            this.servControlAdvancedTextBox.AllowRemove = true;
            this.servControlAdvancedTextBox.Location = new System.Drawing.Point(12, 241);
            this.servControlAdvancedTextBox.Name = "servControlAdvancedTextBox";
            this.servControlAdvancedTextBox.ReadOnly = false;
            this.servControlAdvancedTextBox.Size = new System.Drawing.Size(519, 20);
            this.servControlAdvancedTextBox.TabIndex = 4;
            // 
            // workerControlAdvancedTextBox
            // 
            this.workerControlAdvancedTextBox.AllowEdit = true;
            this.workerControlAdvancedTextBox.AllowRemove = true;
            this.workerControlAdvancedTextBox.Location = new System.Drawing.Point(12, 298);
            this.workerControlAdvancedTextBox.Name = "workerControlAdvancedTextBox";
            this.workerControlAdvancedTextBox.ReadOnly = false;
            this.workerControlAdvancedTextBox.Size = new System.Drawing.Size(519, 20);
            this.workerControlAdvancedTextBox.TabIndex = 5;
            // 
            // popSovetCheckBox
            // 
            this.popSovetCheckBox.AutoSize = true;
            this.popSovetCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.popSovetCheckBox.Location = new System.Drawing.Point(12, 333);
            this.popSovetCheckBox.Name = "popSovetCheckBox";
            this.popSovetCheckBox.Size = new System.Drawing.Size(176, 17);
            this.popSovetCheckBox.TabIndex = 6;
            this.popSovetCheckBox.Text = "Имеет попечительский совет";
            this.popSovetCheckBox.UseVisualStyleBackColor = true;
            this.popSovetCheckBox.CheckedChanged += new System.EventHandler(this.popSovetCheckBox_CheckedChanged);
            // 
            // SelfGovermentView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popSovetCheckBox);
            this.Controls.Add(this.workerControlAdvancedTextBox);
            this.Controls.Add(this.servControlAdvancedTextBox);
            this.Controls.Add(this.parentControlAdvancedTextBox);
            this.Controls.Add(this.studentControlAdvancedTextBox);
            this.Controls.Add(this.pedControlAdvancedTextBox);
            this.Controls.Add(this.selfControlAdvancedTextBox);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Name = "SelfGovermentView";
            this.Size = new System.Drawing.Size(553, 358);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label18;
        private GUI.Core.Controls.AdvancedTextBox selfControlAdvancedTextBox;
        private GUI.Core.Controls.AdvancedTextBox pedControlAdvancedTextBox;
        private GUI.Core.Controls.AdvancedTextBox studentControlAdvancedTextBox;
        private GUI.Core.Controls.AdvancedTextBox parentControlAdvancedTextBox;
        private GUI.Core.Controls.AdvancedTextBox servControlAdvancedTextBox;
        private GUI.Core.Controls.AdvancedTextBox workerControlAdvancedTextBox;
        private System.Windows.Forms.CheckBox popSovetCheckBox;
    }
}
