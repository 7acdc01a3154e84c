namespace GUI.Core.Views.FindStudentOrWorker
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Базовый класс для форм поиска ученика и работника
    /// </summary>
    /// <typeparam name="TPresenter">Тип презентора</typeparam>
    public class BaseFindView<TPresenter> : GUI.Core.Documents.DocumentViewBase, IBaseFindView where TPresenter : BaseFindViewPresenter, new()
    {
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private TextBox patronymicTextBox;
        private Label label3;
        private TextBox nameTextBox;
        private Label label2;
        private TextBox familyTextBox;
        private Label label1;
        private Label label5;
        private Button findButton;
        private Label label4;
        private VelneLin.NullableControls.Windows.NullableDateTimePicker birthDatePicker;
        private VelneLin.BODataGridView.BODataGridView boDataGrid1;

        string IBaseFindView.Name
        {
            get
            {
                return this.nameTextBox.Text;
            }

            set
            {
                this.nameTextBox.Text = value;
            }
        }

        /// <summary>
        /// Создает новый экземпляр класса.
        /// </summary>
        public BaseFindView()
            : base()
        {
            this.InitializeComponent();

            BaseFindViewPresenter newPresenter = new TPresenter();
            newPresenter.View = this;
            this.Presenter = newPresenter;
        }

        /// <summary>
        /// Gets or sets the birth date used for find.
        /// </summary>
        /// <value>The birth date.</value>
        public DateTime? BirthDate
        {
            get
            {
                return this.birthDatePicker.Value;
            }

            set
            {
                this.birthDatePicker.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the family used for find.
        /// </summary>
        /// <value>The family.</value>
        public string Family
        {
            get
            {
                return this.familyTextBox.Text;
            }

            set
            {
                this.familyTextBox.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the patronymic used for find.
        /// </summary>
        /// <value>The patronymic.</value>
        public string Patronymic
        {
            get
            {
                return this.patronymicTextBox.Text;
            }

            set
            {
                this.patronymicTextBox.Text = value;
            }
        }

        /// <summary>
        /// Occurs when find button was pressed.
        /// </summary>
        public event EventHandler FindPressed;

        /// <summary>
        /// Gets or sets the DTO objects presented on view.
        /// </summary>
        /// <value>The data.</value>
        public System.Collections.Generic.IList<Contracts.DTO.DtoIdentified> Data
        {
            set
            {
                this.boDataGrid1.DataSource = new VelneLin.BODataSource(((BaseFindViewPresenter)this.Presenter).ObjectType, new System.Collections.Generic.List<Contracts.DTO.DtoIdentified>(value), ((BaseFindViewPresenter)this.Presenter).Style);
            }
        }

        /// <summary>
        /// Occurs when object cell was double clicked in grid.
        /// </summary>
        public event EventHandler<Spring.WinForms.Events.EventArgs<Contracts.DTO.DtoIdentified>> ObjectDoubleClick;

        private void findButton_Click(object sender, EventArgs e)
        {
            // Обрабатывает всплытие события нажатия кнопки поиска 
            this.FindPressed(sender, e);
        }

        private void OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            this.ObjectDoubleClick(sender, new Spring.WinForms.Events.EventArgs<Contracts.DTO.DtoIdentified>((Contracts.DTO.DtoIdentified)((System.Collections.IList)this.boDataGrid1.DataSource)[e.RowIndex]));
        }

        private void CheckEnterPressed(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (Char)13)
            {
                this.FindPressed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Освобождает неуправляемые ресурсы и удаляет объекты сами.
        /// </summary>
        /// <param name="disposing">
        /// Значение true, чтобы освободить и неуправляемые, и управляемые ресурсы.
        /// Значение false, чтобы освободить только неуправляемые ресурсы.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.birthDatePicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.findButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.patronymicTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.familyTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.boDataGrid1 = new VelneLin.BODataGridView.BODataGridView();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.boDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.boDataGrid1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(792, 320);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.birthDatePicker);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.findButton);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.patronymicTextBox);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.nameTextBox);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.familyTextBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(786, 84);
            this.panel1.TabIndex = 0;
            // 
            // birthDatePicker
            // 
            this.birthDatePicker.Location = new System.Drawing.Point(394, 3);
            this.birthDatePicker.Name = "birthDatePicker";
            this.birthDatePicker.Size = new System.Drawing.Size(200, 20);
            this.birthDatePicker.TabIndex = 4;
            this.birthDatePicker.Value = new System.DateTime(2008, 4, 29, 14, 47, 47, 677);
            this.birthDatePicker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckEnterPressed);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(299, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(303, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "ВНИМАНИЕ! Все незаданные параметры не учитываются";
            // 
            // findButton
            // 
            this.findButton.Location = new System.Drawing.Point(302, 53);
            this.findButton.Name = "findButton";
            this.findButton.Size = new System.Drawing.Size(292, 23);
            this.findButton.TabIndex = 5;
            this.findButton.Text = "Искать";
            this.findButton.UseVisualStyleBackColor = true;
            this.findButton.Click += new System.EventHandler(this.findButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(299, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Дата рождения ";
            // 
            // patronymicTextBox
            // 
            this.patronymicTextBox.Location = new System.Drawing.Point(80, 55);
            this.patronymicTextBox.Name = "patronymicTextBox";
            this.patronymicTextBox.Size = new System.Drawing.Size(201, 20);
            this.patronymicTextBox.TabIndex = 3;
            this.patronymicTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckEnterPressed);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Отчество";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(80, 29);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(201, 20);
            this.nameTextBox.TabIndex = 2;
            this.nameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckEnterPressed);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Имя";
            // 
            // familyTextBox
            // 
            this.familyTextBox.Location = new System.Drawing.Point(80, 3);
            this.familyTextBox.Name = "familyTextBox";
            this.familyTextBox.Size = new System.Drawing.Size(201, 20);
            this.familyTextBox.TabIndex = 1;
            this.familyTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckEnterPressed);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Фамилия";
            // 
            // boDataGrid1
            // 
            this.boDataGrid1.AllowUserToResizeRows = false;
            this.boDataGrid1.CheckBoxes = false;
            this.boDataGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.boDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boDataGrid1.Location = new System.Drawing.Point(3, 93);
            this.boDataGrid1.Name = "boDataGrid1";
            this.boDataGrid1.RowHeadersWidth = 33;
            this.boDataGrid1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.boDataGrid1.RowTemplate.Height = 20;
            this.boDataGrid1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.boDataGrid1.SelectRowOnClick = true;
            this.boDataGrid1.ShowEditingIcon = false;
            this.boDataGrid1.Size = new System.Drawing.Size(786, 224);
            this.boDataGrid1.TabIndex = 1;
            this.boDataGrid1.VirtualMode = true;
            this.boDataGrid1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellDoubleClick);
            // 
            // BaseFindView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "BaseFindView";
            this.Size = new System.Drawing.Size(792, 320);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.boDataGrid1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
