namespace GUI.Core.QueryDesigner.Windows
{
    partial class QueryDesignerView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryDesignerView));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.qdGraphControl = new GUI.Core.QueryDesigner.Windows.QDGraphControl();
            this.queryTextBox = new System.Windows.Forms.TextBox();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.writeQueryToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.executeQueryToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openDiagramToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveAsDiagramToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveDiagramToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.qdGraphControl);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.queryTextBox);
            this.splitContainer.Panel2.Controls.Add(this.toolStrip);
            this.splitContainer.Size = new System.Drawing.Size(542, 380);
            this.splitContainer.SplitterDistance = 301;
            this.splitContainer.TabIndex = 1;
            // 
            // qdGraphControl
            // 
            this.qdGraphControl.AllowAddConnection = true;
            this.qdGraphControl.AllowAddShape = true;
            this.qdGraphControl.AllowDeleteShape = true;
            this.qdGraphControl.AllowDrop = true;
            this.qdGraphControl.AllowMoveShape = true;
            this.qdGraphControl.AutomataPulse = 10;
            this.qdGraphControl.AutoScroll = true;
            this.qdGraphControl.BackgroundColor = System.Drawing.Color.White;
            this.qdGraphControl.BackgroundImagePath = null;
            this.qdGraphControl.BackgroundType = Netron.GraphLib.CanvasBackgroundType.FlatColor;
            this.qdGraphControl.DefaultConnectionEnd = Netron.GraphLib.ConnectionEnd.BothOpenArrow;
            this.qdGraphControl.DefaultConnectionPath = "Default";
            this.qdGraphControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qdGraphControl.DoTrack = false;
            this.qdGraphControl.EnableContextMenu = true;
            this.qdGraphControl.EnableLayout = false;
            this.qdGraphControl.EnableToolTip = true;
            this.qdGraphControl.FileName = null;
            this.qdGraphControl.GradientBottom = System.Drawing.Color.White;
            this.qdGraphControl.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.qdGraphControl.GradientTop = System.Drawing.Color.LightSteelBlue;
            this.qdGraphControl.GraphLayoutAlgorithm = Netron.GraphLib.GraphLayoutAlgorithms.SpringEmbedder;
            this.qdGraphControl.GridSize = 20;
            this.qdGraphControl.Location = new System.Drawing.Point(0, 0);
            this.qdGraphControl.Name = "qdGraphControl";
            this.qdGraphControl.RestrictToCanvas = true;
            this.qdGraphControl.ShowAutomataController = false;
            this.qdGraphControl.ShowGrid = false;
            this.qdGraphControl.Size = new System.Drawing.Size(540, 299);
            this.qdGraphControl.Snap = false;
            this.qdGraphControl.TabIndex = 0;
            this.qdGraphControl.Text = "qdGraphControl1";
            this.qdGraphControl.Zoom = 1F;
            this.qdGraphControl.ZOrder = -1;
            // 
            // queryTextBox
            // 
            this.queryTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.queryTextBox.Location = new System.Drawing.Point(0, 25);
            this.queryTextBox.Multiline = true;
            this.queryTextBox.Name = "queryTextBox";
            this.queryTextBox.Size = new System.Drawing.Size(540, 48);
            this.queryTextBox.TabIndex = 1;
            this.queryTextBox.TextChanged += new System.EventHandler(this.queryTextBox_TextChanged);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.writeQueryToolStripButton,
            this.executeQueryToolStripButton,
            this.openDiagramToolStripButton,
            this.saveAsDiagramToolStripButton,
            this.saveDiagramToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(540, 25);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip1";
            // 
            // writeQueryToolStripButton
            // 
            this.writeQueryToolStripButton.Checked = true;
            this.writeQueryToolStripButton.CheckOnClick = true;
            this.writeQueryToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.writeQueryToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.writeQueryToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("writeQueryToolStripButton.Image")));
            this.writeQueryToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.writeQueryToolStripButton.Name = "writeQueryToolStripButton";
            this.writeQueryToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.writeQueryToolStripButton.Text = "Синхронизировать запрос с диаграммой";
            this.writeQueryToolStripButton.CheckedChanged += new System.EventHandler(this.writeQueryToolStripButton_CheckedChanged);
            // 
            // executeQueryToolStripButton
            // 
            this.executeQueryToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.executeQueryToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("executeQueryToolStripButton.Image")));
            this.executeQueryToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.executeQueryToolStripButton.Name = "executeQueryToolStripButton";
            this.executeQueryToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.executeQueryToolStripButton.Text = "Запустить запрос";
            this.executeQueryToolStripButton.Click += new System.EventHandler(this.executeQueryToolStripButton_Click);
            // 
            // openDiagramToolStripButton
            // 
            this.openDiagramToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.openDiagramToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openDiagramToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openDiagramToolStripButton.Image")));
            this.openDiagramToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openDiagramToolStripButton.Name = "openDiagramToolStripButton";
            this.openDiagramToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openDiagramToolStripButton.Text = "Открыть запрос из файла ...";
            this.openDiagramToolStripButton.Click += new System.EventHandler(this.openDiagramToolStripButton_Click);
            // 
            // saveAsDiagramToolStripButton
            // 
            this.saveAsDiagramToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.saveAsDiagramToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveAsDiagramToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveAsDiagramToolStripButton.Image")));
            this.saveAsDiagramToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveAsDiagramToolStripButton.Name = "saveAsDiagramToolStripButton";
            this.saveAsDiagramToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveAsDiagramToolStripButton.Text = "Сохранить запрос как ...";
            this.saveAsDiagramToolStripButton.Click += new System.EventHandler(this.saveAsDiagramToolStripButton_Click);
            // 
            // saveDiagramToolStripButton
            // 
            this.saveDiagramToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.saveDiagramToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveDiagramToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveDiagramToolStripButton.Image")));
            this.saveDiagramToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveDiagramToolStripButton.Name = "saveDiagramToolStripButton";
            this.saveDiagramToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveDiagramToolStripButton.Text = "Сохранить запрос";
            this.saveDiagramToolStripButton.Click += new System.EventHandler(this.saveDiagramToolStripButton_Click);
            // 
            // QueryDesignerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "QueryDesignerView";
            this.Size = new System.Drawing.Size(542, 380);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer;
        private QDGraphControl qdGraphControl;
        private System.Windows.Forms.TextBox queryTextBox;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton writeQueryToolStripButton;
        private System.Windows.Forms.ToolStripButton executeQueryToolStripButton;
        private System.Windows.Forms.ToolStripButton openDiagramToolStripButton;
        private System.Windows.Forms.ToolStripButton saveDiagramToolStripButton;
        private System.Windows.Forms.ToolStripButton saveAsDiagramToolStripButton;
    }
}
