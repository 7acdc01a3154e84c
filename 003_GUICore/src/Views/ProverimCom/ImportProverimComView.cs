/*
 * Hosts the import wizard's screen, stacked in a five-row table: a status line, a progress bar, a
 * panel for the current step's view, a read-only log, and the Abort and Next buttons. The
 * presenter created in the constructor drives the screen only through the setters and AppendLog.
 * It hears the buttons through the Abort and Next events. Both buttons start disabled until the
 * presenter enables them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.ProverimCom
{
    /// <summary>
    /// Screen of the import wizard: the step's process and progress, the step's view, the log and
    /// the Abort and Next buttons. The presenter is created here and swaps the steps.
    /// </summary>
    public class ImportProverimComView : DocumentViewBase, IImportProverimComView
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Label processLabel;
        private ProgressBar progressBar1;
        private Panel subViewPanel;
        private TextBox logTextBox;
        private FlowLayoutPanel buttonsPanel;
        private Button abortButton;
        private Button nextButton;

        public ImportProverimComView()
        {
            InitializeComponent();
            Presenter = new ImportProverimComViewPresenter(this);
        }

        public event Action Abort;

        public event Action Next;

        /// <summary>
        /// The step's view fills the middle of the screen in place of the one before.
        /// </summary>
        public IDocumentView SubView
        {
            set
            {
                // The old views are copied out before Clear so they can still be disposed
                // afterwards. A disposed view cannot be shown again, so every step needs a new
                // view instance.
                var old = new Control[subViewPanel.Controls.Count];
                subViewPanel.Controls.CopyTo(old, 0);
                subViewPanel.Controls.Clear();
                foreach (var c in old)
                {
                    c.Dispose();
                }
                // The value must be a Control; any other IDocumentView fails this cast.
                var control = (Control)value;
                control.Dock = DockStyle.Fill;
                subViewPanel.Controls.Add(control);
            }
        }

        public string Process
        {
            set { processLabel.Text = value; }
        }

        /// <summary>
        /// A percentage; what lies outside 0 to 100 is held to it.
        /// </summary>
        public int Progress
        {
            // For example, 130 is shown as 100 and -5 as 0. Without the clamp, the bar's default 0
            // to 100 range would make the setter throw.
            set { progressBar1.Value = Math.Max(0, Math.Min(100, value)); }
        }

        public bool AbortEnabled
        {
            set { abortButton.Enabled = value; }
        }

        public bool AllowNext
        {
            set { nextButton.Enabled = value; }
        }

        public void AppendLog(string log)
        {
            // Each entry goes on its own line, and AppendText keeps the box scrolled to the newest
            // text.
            logTextBox.AppendText(log + Environment.NewLine);
        }

        private void abortButton_Click(object sender, EventArgs e)
        {
            // If no handler is subscribed, the click does nothing.
            if (Abort != null) Abort();
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            if (Next != null) Next();
        }

        /// <summary>
        /// The rows from the top are: the status line, a 20-pixel progress bar, the step view and
        /// the log sharing the remaining height 75 to 25, then the buttons. The right-to-left flow
        /// puts Next at the right edge with Abort to its left.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.processLabel = new Label();
            this.progressBar1 = new ProgressBar();
            this.subViewPanel = new Panel();
            this.logTextBox = new TextBox();
            this.buttonsPanel = new FlowLayoutPanel();
            this.abortButton = new Button();
            this.nextButton = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // processLabel
            // 
            this.processLabel.AutoSize = true;
            this.processLabel.Dock = DockStyle.Fill;
            this.processLabel.Name = "processLabel";
            this.processLabel.Padding = new Padding(0, 4, 0, 4);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = DockStyle.Fill;
            this.progressBar1.Name = "progressBar1";
            // 
            // subViewPanel
            // 
            this.subViewPanel.Dock = DockStyle.Fill;
            this.subViewPanel.Name = "subViewPanel";
            // 
            // logTextBox
            // 
            this.logTextBox.Dock = DockStyle.Fill;
            this.logTextBox.Multiline = true;
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ReadOnly = true;
            this.logTextBox.ScrollBars = ScrollBars.Vertical;
            // 
            // abortButton
            // 
            this.abortButton.AutoSize = true;
            this.abortButton.Enabled = false;
            this.abortButton.Name = "abortButton";
            this.abortButton.Text = "Прервать";
            this.abortButton.UseVisualStyleBackColor = true;
            this.abortButton.Click += new EventHandler(this.abortButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.AutoSize = true;
            this.nextButton.Enabled = false;
            this.nextButton.Name = "nextButton";
            this.nextButton.Text = "Далее >";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new EventHandler(this.nextButton_Click);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.AutoSize = true;
            this.buttonsPanel.Dock = DockStyle.Fill;
            this.buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
            this.buttonsPanel.Controls.Add(this.nextButton);
            this.buttonsPanel.Controls.Add(this.abortButton);
            this.buttonsPanel.Name = "buttonsPanel";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.processLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.progressBar1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.subViewPanel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.logTextBox, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.buttonsPanel, 0, 4);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 75F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            // 
            // ImportProverimComView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ImportProverimComView";
            this.Size = new Size(875, 700);
            this.buttonsPanel.ResumeLayout(false);
            this.buttonsPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
