/*
 * WinForms control for a cancel order. It shows the cancelled order's caption, number and date in
 * labels and lets the user edit the family name, given name and patronymic of the responsible
 * person. A text change in any of the three boxes calls FireValidate. The constructor binds each
 * box to an error key so errors appear beside it. The presenter is created after
 * InitializeComponent, so the controls already exist when it is attached.
 */
using System.Windows.Forms;
using VelneLin;
using GUI.Core.Documents;

namespace GUI.Core.Views.Orders
{
    public class OrderCancelOrderView : EditableDocumentView, IOrderCancelOrderView
    {
        private ClassDisplayStyle classDisplayStyle;
        private System.ComponentModel.IContainer components;
        private TextBox PatronymictextBox;
        private Label label6;
        private TextBox NameTextBox;
        private Label label5;
        private TextBox FamilyTextBox;
        private Label label4;
        private Label label1;
        private Label label2;
        private Label OrderCaptionLabel;
        private Label label3;
        private Label OrderNumberLabel;
        private Label label7;
        private Label OrderDateLabel;

        public OrderCancelOrderView()
        {
            InitializeComponent();
            Presenter = new OrderCancelOrderViewPresenter(this);
            // The keys Family, Name and Surname choose where errors are shown; Surname goes to the
            // patronymic box, matching CancellorSurname.
            errorProvider.BindControl("Family", FamilyTextBox);
            errorProvider.BindControl("Name", NameTextBox);
            errorProvider.BindControl("Surname", PatronymictextBox);
        }

        /// <summary>
        /// Created on first access and cached; the format string is passed on unchanged.
        /// </summary>
        public ClassDisplayStyle ListDisplayStyle
        {
            get
            {
                return classDisplayStyle
                       ?? (classDisplayStyle = new ClassDisplayStyle("Id:Caption = id"));
            }
        }

        /// <summary>
        /// Only the three text boxes are disabled; the labels are display-only.
        /// </summary>
        protected override void ReadOnlyChanged()
        {
            FamilyTextBox.Enabled = !readOnly;
            NameTextBox.Enabled = !readOnly;
            PatronymictextBox.Enabled = !readOnly;
        }

        public string CancellorFamily
        {
            get { return FamilyTextBox.Text; }
            set { FamilyTextBox.Text = value; }
        }

        public string CancellorName
        {
            get { return NameTextBox.Text; }
            set { NameTextBox.Text = value; }
        }

        public string CancellorSurname
        {
            get { return PatronymictextBox.Text; }
            set { PatronymictextBox.Text = value; }
        }

        /// <summary>
        /// The order fields are write-only and go to labels, so the user cannot edit them.
        /// </summary>
        public string OrderName
        {
            set { OrderCaptionLabel.Text = value; }
        }

        public string OrderDate
        {
            set { OrderDateLabel.Text = value; }
        }

        public string OrderNumber
        {
            set { OrderNumberLabel.Text = value; }
        }

        /// <summary>
        /// Wired to TextChanged of all three text boxes in InitializeComponent.
        /// </summary>
        private void Validate(object sender, System.EventArgs e)
        {
            FireValidate();
        }

        /// <summary>
        /// Disposes the designer's components container before the base control.
        /// </summary>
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
            this.PatronymictextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.FamilyTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.OrderCaptionLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.OrderNumberLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.OrderDateLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // PatronymictextBox
            // 
            this.PatronymictextBox.Location = new System.Drawing.Point(100, 138);
            this.PatronymictextBox.Name = "PatronymictextBox";
            this.PatronymictextBox.Size = new System.Drawing.Size(361, 20);
            this.PatronymictextBox.TabIndex = 28;
            this.PatronymictextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 142);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 31;
            this.label6.Text = "Отчество";
            // 
            // NameTextBox
            // 
            this.NameTextBox.Location = new System.Drawing.Point(100, 112);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(361, 20);
            this.NameTextBox.TabIndex = 27;
            this.NameTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 30;
            this.label5.Text = "Имя";
            // 
            // FamilyTextBox
            // 
            this.FamilyTextBox.Location = new System.Drawing.Point(100, 86);
            this.FamilyTextBox.Name = "FamilyTextBox";
            this.FamilyTextBox.Size = new System.Drawing.Size(361, 20);
            this.FamilyTextBox.TabIndex = 26;
            this.FamilyTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 29;
            this.label4.Text = "Фамилия";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(103, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(351, 13);
            this.label1.TabIndex = 32;
            this.label1.Text = "Ответственный за внесение изменений в нормативные документы";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 33;
            this.label2.Text = "Отмена приказа ";
            // 
            // OrderCaptionLabel
            // 
            this.OrderCaptionLabel.AutoSize = true;
            this.OrderCaptionLabel.Location = new System.Drawing.Point(103, 10);
            this.OrderCaptionLabel.Name = "OrderCaptionLabel";
            this.OrderCaptionLabel.Size = new System.Drawing.Size(94, 13);
            this.OrderCaptionLabel.TabIndex = 34;
            this.OrderCaptionLabel.Text = "Отмена приказа ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(18, 13);
            this.label3.TabIndex = 35;
            this.label3.Text = "№";
            // 
            // OrderNumberLabel
            // 
            this.OrderNumberLabel.AutoSize = true;
            this.OrderNumberLabel.Location = new System.Drawing.Point(34, 33);
            this.OrderNumberLabel.Name = "OrderNumberLabel";
            this.OrderNumberLabel.Size = new System.Drawing.Size(94, 13);
            this.OrderNumberLabel.TabIndex = 36;
            this.OrderNumberLabel.Text = "Отмена приказа ";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(179, 33);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 13);
            this.label7.TabIndex = 37;
            this.label7.Text = "от";
            // 
            // OrderDateLabel
            // 
            this.OrderDateLabel.AutoSize = true;
            this.OrderDateLabel.Location = new System.Drawing.Point(211, 33);
            this.OrderDateLabel.Name = "OrderDateLabel";
            this.OrderDateLabel.Size = new System.Drawing.Size(18, 13);
            this.OrderDateLabel.TabIndex = 38;
            this.OrderDateLabel.Text = "от";
            // 
            // OrderCancelOrderView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OrderDateLabel);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.OrderNumberLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.OrderCaptionLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PatronymictextBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.FamilyTextBox);
            this.Controls.Add(this.label4);
            this.Name = "OrderCancelOrderView";
            this.Size = new System.Drawing.Size(487, 186);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
