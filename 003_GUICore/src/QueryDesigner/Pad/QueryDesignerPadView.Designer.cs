namespace GUI.Core.QueryDesigner.Pad
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	class QueryDesignerPadView : GUI.Core.Documents.DocumentViewBase, IQueryDesignerPadView
	{
		System.Windows.Forms.TreeView treeView;
		System.Windows.Forms.Button button;
		System.Windows.Forms.ListBox savedDiagramsListBox;
		System.Windows.Forms.Label label1;
		System.ComponentModel.IContainer components;
		ToolTip toolTip;

		SplitContainer splitContainer1;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

		public QueryDesignerPadView()
		{
			InitializeComponent();
			Presenter = new QueryDesignerPadViewPresenter(this);
		}

		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.button = new Button();
			this.savedDiagramsListBox = new ListBox();
			this.label1 = new Label();
			this.toolTip = new ToolTip(this.components);
			this.splitContainer1 = new SplitContainer();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.treeView = new TreeView();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// button
			// 
			this.button.Dock = DockStyle.Fill;
			this.button.Location = new Point(3, 3);
			this.button.Name = "button";
			this.button.Size = new Size(205, 23);
			this.button.TabIndex = 0;
			this.button.Text = "Добавить окно";
			this.button.Click += new EventHandler(this.button_Click);
			// 
			// savedDiagramsListBox
			// 
			this.savedDiagramsListBox.Dock = DockStyle.Fill;
			this.savedDiagramsListBox.Location = new Point(3, 16);
			this.savedDiagramsListBox.Name = "savedDiagramsListBox";
			this.savedDiagramsListBox.Size = new Size(205, 82);
			this.savedDiagramsListBox.Sorted = true;
			this.savedDiagramsListBox.TabIndex = 0;
			this.savedDiagramsListBox.DoubleClick += new EventHandler(this.savedDiagramsListBox_DoubleClick);
			this.savedDiagramsListBox.MouseMove += new MouseEventHandler(this.savedDiagramsListBox_MouseMove);
			// 
			// label1
			// 
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Fill;
			this.label1.Location = new Point(3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(205, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Сохраненные диаграммы";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.Location = new Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel2);
			this.splitContainer1.Size = new Size(211, 416);
			this.splitContainer1.SplitterDistance = 309;
			this.splitContainer1.TabIndex = 4;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.button, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.treeView, 0, 1);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new Size(211, 309);
			this.tableLayoutPanel1.TabIndex = 5;
			// 
			// treeView
			// 
            this.treeView.AllowDrop = true;
			this.treeView.Dock = DockStyle.Fill;
			this.treeView.Location = new Point(3, 32);
			this.treeView.Name = "treeView";
			this.treeView.Size = new Size(205, 274);
			this.treeView.TabIndex = 1;
			this.treeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            this.treeView.ItemDrag += new ItemDragEventHandler(this.treeView_ItemDrag);
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.savedDiagramsListBox, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel2.Dock = DockStyle.Fill;
			this.tableLayoutPanel2.Location = new Point(0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 2;
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new Size(211, 103);
			this.tableLayoutPanel2.TabIndex = 5;
			// 
			// QueryDesignerPadView
			// 
			this.Controls.Add(this.splitContainer1);
			this.Name = "QueryDesignerPadView";
			this.Size = new Size(211, 416);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);

		}

		public Contracts.QueryDesigner.DtoXmlDiagram[] Diagrams
		{
			set
			{
				savedDiagramsListBox.Items.Clear();
				savedDiagramsListBox.DisplayMember = "Name";
				savedDiagramsListBox.Items.AddRange(value);
			}
		}

		public TreeNode[] ClassesTree
		{
			set
			{
				treeView.Nodes.Clear();
				treeView.Nodes.AddRange(value);
			}
		}

		public event Action CreateQDView;
		public event Action<string> ClassSelected;
		public event Action<string> LoadDiagram;

		void button_Click(object sender, EventArgs e)
		{
			if (CreateQDView != null)
				CreateQDView();
		}

		void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (ClassSelected != null)
			{
                if (!String.IsNullOrEmpty(e.Node.Tag as string))
                    ClassSelected(e.Node.Text);
			}
		}

		void savedDiagramsListBox_DoubleClick(object sender, EventArgs e)
		{
			if ((LoadDiagram != null) && (savedDiagramsListBox.SelectedItem != null))
				LoadDiagram(((Contracts.QueryDesigner.DtoXmlDiagram)savedDiagramsListBox.SelectedItem).Name);
		}

		void savedDiagramsListBox_MouseMove(object sender, MouseEventArgs e)
		{
			Point p = new Point(e.X, e.Y);
			for (Int32 i = 0; i < savedDiagramsListBox.Items.Count; ++i)
				if (savedDiagramsListBox.GetItemRectangle(i).Contains(p))
				{
					toolTip.SetToolTip(savedDiagramsListBox, ((Contracts.QueryDesigner.DtoXmlDiagram)savedDiagramsListBox.Items[i]).Description);
					return;
				}

			toolTip.RemoveAll();
		}

		void treeView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			if (e.Item is TreeNode)
			{
                String obj = ((TreeNode)e.Item).Tag as String;
				if (!String.IsNullOrEmpty(obj))
					treeView.DoDragDrop(obj, DragDropEffects.Copy | DragDropEffects.Move);
			}
		}
	}
}
