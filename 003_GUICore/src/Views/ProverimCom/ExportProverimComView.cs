/*
 * A WinForms control for exporting student data, either to a file or by sending it, with a
 * read-only log and a progress bar. The constructor builds the controls and then creates the
 * presenter, which subscribes to the Export event. The radio buttons decide which controls are
 * enabled. The start button raises Export, and the presenter then drives the control through
 * Progress, AppendLog, AllowExport and Show, and reads back Path, Pass and ExportToFile.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GUI.Core.Views.ProverimCom
{
    public class ExportProverimComView : Documents.DocumentViewBase, IExportProverimComView
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Button button2;
        private GroupBox groupBox1;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private TableLayoutPanel tableLayoutPanel1;
        private Button button1;
        private TextBox pathTextBox;
        private TextBox logTextBox;
        private MaskedTextBox maskedTextBox1;
        private ProgressBar progressBar1;

        public ExportProverimComView()
        {
            InitializeComponent();
            // The presenter is created after InitializeComponent because it calls back into
            // members that touch the controls, so those controls must already exist.
            Presenter = new ExportProverimComViewPresenter(this);
        }

        /// <summary>
        /// Both radio buttons share this handler, and switching mode fires it once for each button.
        /// File mode enables path picking, and it enables the start button only once a path is set.
        /// Send mode always enables the start button and is the only mode that enables the number
        /// box.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            button1.Enabled = radioButton1.Checked;
            button2.Enabled = radioButton2.Checked || (radioButton1.Checked && IsPathSet());
            maskedTextBox1.Enabled = radioButton2.Checked;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            var sfd = new SaveFileDialog
                          {
                              Filter = String.Format("Файл {0}|*.{0}", "pcom"),
                              DefaultExt = "pcom",
                              AddExtension = true,
                              FileName = "StudentsExportFromIXMENEXForProverimCom"
                          };

            // The path is stored, and the start button re-checked, only when the dialog is
            // confirmed with OK. Cancelling leaves the earlier path as it was.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                pathTextBox.Text = sfd.FileName;
                button2.Enabled = IsPathSet();
            }
        }

        public string Path
        {
            get { return pathTextBox.Text; }
        }

        public int Pass
        {
            // Empty text gives 0. The mask "00000" allows at most five digits, so the parse stays
            // within 0 to 99999.
            get { return string.IsNullOrEmpty(maskedTextBox1.Text) ? 0 : int.Parse(maskedTextBox1.Text); }
        }

        public bool ExportToFile
        {
            get { return radioButton1.Checked; }
            // Both buttons are set explicitly, which also fires radioButton_CheckedChanged. The
            // start button is then re-set so that file mode starts disabled until a file is
            // chosen.
            set
            {
                radioButton1.Checked = value;
                radioButton2.Checked = !value;
                button2.Enabled = radioButton2.Checked;
            }
        }

        public int Progress
        {
            set
            {
                // Only the bar style follows the value, never its position. For example, 1 or 50
                // gives Marquee, while 0 or 100 gives Blocks and stops the animation.
                var b = 0 < value && value < 100;
                progressBar1.Style = b ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
            }
        }

        public void AllowExport(bool allow)
        {
            button2.Enabled = allow;
        }

        public event Action Export;

        public void Show(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            MessageBox.Show(message, "КИАСУО", buttons, icon);
        }

        public void AppendLog(string format, params object[] objects)
        {
            logTextBox.AppendText(String.Format(format, objects) + Environment.NewLine);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // This repeats the enable rule as a guard. File mode without a path does nothing, and
            // the event is raised only if it has a subscriber.
            if (radioButton2.Checked || IsPathSet())
            {
                if (Export != null) Export();
            }
        }

        private bool IsPathSet()
        {
            return !String.IsNullOrEmpty(pathTextBox.Text);
        }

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
            this.label1 = new Label();
            this.button2 = new Button();
            this.groupBox1 = new GroupBox();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.logTextBox = new TextBox();
            this.pathTextBox = new TextBox();
            this.button1 = new Button();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.maskedTextBox1 = new MaskedTextBox();
            this.progressBar1 = new ProgressBar();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new Point(137, 29);
            this.label1.Name = "label1";
            this.label1.Size = new Size(155, 30);
            this.label1.TabIndex = 9;
            this.label1.Text = "Введите число от 0 до 99999:";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // button2
            // 
            this.button2.AutoSize = true;
            this.button2.Dock = DockStyle.Fill;
            this.button2.Enabled = false;
            this.button2.Location = new Point(404, 32);
            this.button2.Name = "button2";
            this.button2.Size = new Size(145, 24);
            this.button2.TabIndex = 1;
            this.button2.Text = "Начать экспорт";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.tableLayoutPanel1.SetRowSpan(this.groupBox1, 2);
            this.groupBox1.Size = new Size(128, 53);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new Point(6, 31);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(79, 17);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Отправить";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(6, 8);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(61, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "В файл";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // logTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.logTextBox, 5);
            this.logTextBox.Dock = DockStyle.Fill;
            this.logTextBox.Location = new Point(3, 82);
            this.logTextBox.Multiline = true;
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ReadOnly = true;
            this.logTextBox.Size = new Size(543, 228);
            this.logTextBox.TabIndex = 5;
            // 
            // pathTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pathTextBox, 2);
            this.pathTextBox.Dock = DockStyle.Fill;
            this.pathTextBox.Location = new Point(137, 3);
            this.pathTextBox.Name = "pathTextBox";
            this.pathTextBox.ReadOnly = true;
            this.pathTextBox.Size = new Size(261, 20);
            this.pathTextBox.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.AutoSize = true;
            this.button1.Dock = DockStyle.Fill;
            this.button1.Enabled = false;
            this.button1.Location = new Point(404, 3);
            this.button1.Name = "button1";
            this.button1.Size = new Size(145, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Выбрать файл ...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.button1, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.pathTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.logTextBox, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.button2, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.maskedTextBox1, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.progressBar1, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(549, 313);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // maskedTextBox1
            // 
            this.maskedTextBox1.Dock = DockStyle.Fill;
            this.maskedTextBox1.Location = new Point(298, 32);
            this.maskedTextBox1.Mask = "00000";
            this.maskedTextBox1.Name = "maskedTextBox1";
            this.maskedTextBox1.Size = new Size(100, 20);
            this.maskedTextBox1.TabIndex = 10;
            this.maskedTextBox1.ValidatingType = typeof(int);
            // 
            // progressBar1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.progressBar1, 5);
            this.progressBar1.Dock = DockStyle.Fill;
            this.progressBar1.Location = new Point(3, 62);
            this.progressBar1.MarqueeAnimationSpeed = 50;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(543, 14);
            this.progressBar1.TabIndex = 11;
            // 
            // ExportProverimComView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ExportProverimComView";
            this.Size = new Size(549, 313);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
