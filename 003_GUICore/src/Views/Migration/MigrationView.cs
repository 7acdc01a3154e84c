/*
 * A WinForms view for migration work, handing every user action to a presenter through events and
 * taking data back through write-only properties. The app-server grid sits top left, the
 * migration-record grid with four buttons top right, and the update-queue grid below both. Each
 * list setter copies the incoming list into a BODataSource with a column style that is built once.
 * After load, a background thread fires NeedUpdateQueueRefresh on the UI thread every five
 * seconds. Grouping menu items exist only after CreateContextMenu runs; the menu's Opening handler
 * enables them from the current selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Migration;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;

namespace GUI.Core.Views.Migration
{
	public class MigrationView : Documents.DocumentViewBase, IMigrationView
	{
		/// <summary>
		/// Display styles built on first use by the three style properties and reused for every
		/// later data assignment.
		/// </summary>
		ClassDisplayStyle _migrationDataStyle;

		ClassDisplayStyle _migrationInfoStyle;

		ClassDisplayStyle _updateQueueInfoStyle;

		/// <summary>
		/// Stays null until CreateContextMenu runs, as does _unGroupMenuItem; their handlers can
		/// only fire after that, because the menu is attached there.
		/// </summary>
		ToolStripMenuItem _groupMenuItem;

		ToolStripMenuItem _unGroupMenuItem;

		#region Дизайнер.
		IContainer _components;

		TableLayoutPanel _tableLayoutPanel2;

		SplitContainer _splitContainer1;

		Panel _panel1;

		Button _acceptButton;

		Button _createButton;

		Button _extractButton;

		BODataGridView _migrationInfoGrid;

		BODataGridView _migrationDataGrid;

		Button _openButton;

		OpenFileDialog _openFileDialog;

		BODataGridView _updateQueueGrid;

		SplitContainer _splitContainer2;

		SaveFileDialog _saveFileDialog;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (_components != null))
				_components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Nests two splitters: the horizontal _splitContainer2 holds _splitContainer1 on top and
		/// the update-queue grid below; _splitContainer1 holds the app-server grid on the left and
		/// the info grid plus button panel on the right.
		/// </summary>
		void InitializeComponent()
		{
			_tableLayoutPanel2 = new TableLayoutPanel();
			_migrationInfoGrid = new BODataGridView();
			_panel1 = new Panel();
			_openButton = new Button();
			_acceptButton = new Button();
			_createButton = new Button();
			_extractButton = new Button();
			_updateQueueGrid = new BODataGridView();
			_splitContainer1 = new SplitContainer();
			_migrationDataGrid = new BODataGridView();
			_openFileDialog = new OpenFileDialog();
			_splitContainer2 = new SplitContainer();
			_saveFileDialog = new SaveFileDialog();
			_tableLayoutPanel2.SuspendLayout();
			((ISupportInitialize) (_migrationInfoGrid)).BeginInit();
			_panel1.SuspendLayout();
			((ISupportInitialize) (_updateQueueGrid)).BeginInit();
			_splitContainer1.Panel1.SuspendLayout();
			_splitContainer1.Panel2.SuspendLayout();
			_splitContainer1.SuspendLayout();
			((ISupportInitialize) (_migrationDataGrid)).BeginInit();
			_splitContainer2.Panel1.SuspendLayout();
			_splitContainer2.Panel2.SuspendLayout();
			_splitContainer2.SuspendLayout();
			SuspendLayout();
			//
			// _tableLayoutPanel2
			//
			_tableLayoutPanel2.AutoSize = true;
			_tableLayoutPanel2.ColumnCount = 1;
			_tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanel2.Controls.Add(_migrationInfoGrid, 0, 0);
			_tableLayoutPanel2.Controls.Add(_panel1, 0, 1);
			_tableLayoutPanel2.Dock = DockStyle.Fill;
			_tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			_tableLayoutPanel2.Name = "tableLayoutPanel2";
			_tableLayoutPanel2.RowCount = 2;
			_tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 81.103F));
			_tableLayoutPanel2.RowStyles.Add(new RowStyle());
			_tableLayoutPanel2.Size = new System.Drawing.Size(535, 423);
			_tableLayoutPanel2.TabIndex = 1;
			//
			// _migrationInfoGrid
			//
			_migrationInfoGrid.AllowUserToResizeRows = false;
			_migrationInfoGrid.CheckBoxes = false;
			_migrationInfoGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			_migrationInfoGrid.Dock = DockStyle.Fill;
			_migrationInfoGrid.Location = new System.Drawing.Point(3, 3);
			_migrationInfoGrid.Name = "migrationInfoGrid";
			_migrationInfoGrid.RowHeadersWidth = 33;
			_migrationInfoGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			_migrationInfoGrid.RowTemplate.Height = 20;
			_migrationInfoGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
			_migrationInfoGrid.SelectRowOnClick = false;
			_migrationInfoGrid.ShowEditingIcon = false;
			_migrationInfoGrid.Size = new System.Drawing.Size(529, 382);
			_migrationInfoGrid.TabIndex = 2;
			_migrationInfoGrid.VirtualMode = true;
			_migrationInfoGrid.CellDoubleClick += migrationInfoGrid_CellDoubleClick;
			//
			// _panel1
			//
			_panel1.AutoSize = true;
			_panel1.Controls.Add(_openButton);
			_panel1.Controls.Add(_acceptButton);
			_panel1.Controls.Add(_createButton);
			_panel1.Controls.Add(_extractButton);
			_panel1.Location = new System.Drawing.Point(3, 391);
			_panel1.Name = "panel1";
			_panel1.Size = new System.Drawing.Size(324, 29);
			_panel1.TabIndex = 1;
			//
			// _openButton
			//
			_openButton.Location = new System.Drawing.Point(165, 3);
			_openButton.Name = "openButton";
			_openButton.Size = new System.Drawing.Size(75, 23);
			_openButton.TabIndex = 3;
			_openButton.Text = "Открыть";
			_openButton.UseVisualStyleBackColor = true;
			_openButton.Click += new EventHandler(openButton_Click);
			//
			// _acceptButton
			//
			_acceptButton.Location = new System.Drawing.Point(84, 3);
			_acceptButton.Name = "acceptButton";
			_acceptButton.Size = new System.Drawing.Size(75, 23);
			_acceptButton.TabIndex = 2;
			_acceptButton.Text = "Принять";
			_acceptButton.UseVisualStyleBackColor = true;
			_acceptButton.Click += acceptButton_Click;
			//
			// _createButton
			//
			_createButton.Location = new System.Drawing.Point(3, 3);
			_createButton.Name = "createButton";
			_createButton.Size = new System.Drawing.Size(75, 23);
			_createButton.TabIndex = 1;
			_createButton.Text = "Создать";
			_createButton.UseVisualStyleBackColor = true;
			_createButton.Click += createButton_Click;
			//
			// _extractButton
			//
			_extractButton.Location = new System.Drawing.Point(246, 3);
			_extractButton.Name = "extractButton";
			_extractButton.Size = new System.Drawing.Size(75, 23);
			_extractButton.TabIndex = 0;
			_extractButton.Text = "Выгрузить";
			_extractButton.UseVisualStyleBackColor = true;
			_extractButton.Click += extractButton_Click;
			//
			// _updateQueueGrid
			//
			_updateQueueGrid.AllowUserToResizeRows = false;
			_updateQueueGrid.CheckBoxes = false;
			_updateQueueGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			_updateQueueGrid.Dock = DockStyle.Fill;
			_updateQueueGrid.Location = new System.Drawing.Point(0, 0);
			_updateQueueGrid.Name = "updateQueueGrid";
			_updateQueueGrid.RowHeadersWidth = 33;
			_updateQueueGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			_updateQueueGrid.RowTemplate.Height = 20;
			_updateQueueGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
			_updateQueueGrid.SelectRowOnClick = false;
			_updateQueueGrid.ShowEditingIcon = false;
			_updateQueueGrid.Size = new System.Drawing.Size(776, 128);
			_updateQueueGrid.TabIndex = 3;
			_updateQueueGrid.VirtualMode = true;
			//
			// _splitContainer1
			//
			_splitContainer1.Dock = DockStyle.Fill;
			_splitContainer1.Location = new System.Drawing.Point(0, 0);
			_splitContainer1.Name = "splitContainer1";
			//
			// _splitContainer1.Panel1
			//
			_splitContainer1.Panel1.Controls.Add(_migrationDataGrid);
			//
			// _splitContainer1.Panel2
			//
			_splitContainer1.Panel2.Controls.Add(_tableLayoutPanel2);
			_splitContainer1.Size = new System.Drawing.Size(776, 423);
			_splitContainer1.SplitterDistance = 237;
			_splitContainer1.TabIndex = 1;
			//
			// _migrationDataGrid
			//
			_migrationDataGrid.AllowUserToResizeRows = false;
			_migrationDataGrid.CheckBoxes = false;
			_migrationDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			_migrationDataGrid.Dock = DockStyle.Fill;
			_migrationDataGrid.Location = new System.Drawing.Point(0, 0);
			_migrationDataGrid.Name = "migrationDataGrid";
			_migrationDataGrid.RowHeadersWidth = 33;
			_migrationDataGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			_migrationDataGrid.RowTemplate.Height = 20;
			_migrationDataGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
			_migrationDataGrid.SelectRowOnClick = false;
			_migrationDataGrid.ShowEditingIcon = false;
			_migrationDataGrid.Size = new System.Drawing.Size(237, 423);
			_migrationDataGrid.TabIndex = 0;
			_migrationDataGrid.VirtualMode = true;
			_migrationDataGrid.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(migrationDataGrid_CellToolTipTextNeeded);
			_migrationDataGrid.SelectionChanged += new EventHandler(migrationDataGrid_SelectionChanged);
			_migrationDataGrid.CellContentDoubleClick += new DataGridViewCellEventHandler(AppServerCellDoubleClick);
			//
			// _openFileDialog
			//
			_openFileDialog.Filter = "Файлы миграции|*.upd|Все файлы|*.*";
			_openFileDialog.ReadOnlyChecked = true;
			//
			// _splitContainer2
			//
			_splitContainer2.Dock = DockStyle.Fill;
			_splitContainer2.Location = new System.Drawing.Point(0, 0);
			_splitContainer2.Name = "splitContainer2";
			_splitContainer2.Orientation = Orientation.Horizontal;
			//
			// _splitContainer2.Panel1
			//
			_splitContainer2.Panel1.Controls.Add(_splitContainer1);
			//
			// _splitContainer2.Panel2
			//
			_splitContainer2.Panel2.Controls.Add(_updateQueueGrid);
			_splitContainer2.Size = new System.Drawing.Size(776, 555);
			_splitContainer2.SplitterDistance = 423;
			_splitContainer2.TabIndex = 4;
			//
			// _saveFileDialog
			//
			_saveFileDialog.DefaultExt = "upd";
			_saveFileDialog.Filter = "Файлы миграции|*.upd|Все файлы|*.*";
			//
			// MigrationView
			//
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(_splitContainer2);
			Name = "MigrationView";
			Size = new System.Drawing.Size(776, 555);
			_tableLayoutPanel2.ResumeLayout(false);
			_tableLayoutPanel2.PerformLayout();
			((ISupportInitialize) (_migrationInfoGrid)).EndInit();
			_panel1.ResumeLayout(false);
			((ISupportInitialize) (_updateQueueGrid)).EndInit();
			_splitContainer1.Panel1.ResumeLayout(false);
			_splitContainer1.Panel2.ResumeLayout(false);
			_splitContainer1.Panel2.PerformLayout();
			_splitContainer1.ResumeLayout(false);
			((ISupportInitialize) (_migrationDataGrid)).EndInit();
			_splitContainer2.Panel1.ResumeLayout(false);
			_splitContainer2.Panel2.ResumeLayout(false);
			_splitContainer2.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion

		public MigrationView()
		{
			InitializeComponent();
			// InitializeComponent runs first so the grids already exist when the presenter
			// receives this view.
			Presenter = new MigrationViewPresenter(this);
			// Replaces the designer's CellSelect; SelectedAppServer reads SelectedRows[0], which
			// relies on whole-row selection.
			_migrationDataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			_migrationInfoGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			_updateQueueGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		}

		/// <summary>
		/// Enables only Ungroup for a single selected group master, and only Group for two or more
		/// rows with no master among them; any other selection disables both, e.g. three rows
		/// including one master.
		/// </summary>
		void ContextMenuStripOnOpening(object sender, CancelEventArgs args)
		{
			IList<DtoAppServerForMigration> selected = _migrationDataGrid.SelectedItems<DtoAppServerForMigration>();

			if (selected.Count == 1 && selected[0].GroupMaster)
			{
				_groupMenuItem.Enabled = false;
				_unGroupMenuItem.Enabled = true;
			}
			else if (selected.Count >= 2 && selected.Any(m => m.GroupMaster) == false)
			{
				_groupMenuItem.Enabled = true;
				_unGroupMenuItem.Enabled = false;
			}
			else
			{
				_unGroupMenuItem.Enabled = false;
				_groupMenuItem.Enabled = false;
			}
		}

		void OnGroupOu(object sender, EventArgs e)
		{
			// Sends the Ids of all selected rows and needs more than one, matching the Opening
			// rule.
			if (GroupOuPressed != null && _migrationDataGrid.SelectedItems().Count > 1)
			{
				IList<DtoAppServerForMigration> selected = _migrationDataGrid.SelectedItems<DtoAppServerForMigration>();
				GroupOuPressed(new List<long>(selected.Select(migration => migration.Id)));
			}
		}

		void OnUnGroupOu(object sender, EventArgs e)
		{
			// The event is raised only when the selected item is a group master.
			DtoAppServerForMigration dtoAppServerGroup = _migrationDataGrid.SelectedItem<DtoAppServerForMigration>();
			if (UnGroupOuPressed != null && dtoAppServerGroup.GroupMaster)
				UnGroupOuPressed(dtoAppServerGroup);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Polls every 5000 ms and ends once the control is disposing or disposed; Invoke runs
			// the handler synchronously on the UI thread.
			var refresher = new Thread(
				_ =>
				{
					while (true)
					{
						Thread.Sleep(5000);
						if (Disposing || IsDisposed)
							return;
						try
						{
							if (NeedUpdateQueueRefresh != null)
								Invoke(NeedUpdateQueueRefresh);
						}
						catch (InvalidOperationException)
						{
							// Disposed meanwhile: the thread ends. Without a handle for now: it tries
							// again on the next round.
							if (Disposing || IsDisposed)
								return;
							// Invoke throws InvalidOperationException while the window handle does
							// not exist yet, so the loop waits for the next round; any other such
							// failure is rethrown.
							if (!IsHandleCreated)
								continue;
							throw;
						}
					}
				});

			refresher.Start();
			// Stops the refresher when the view is disposed; a ThreadStateException from Abort is
			// swallowed.
			Disposed += (a, b) =>
				{
					try
					{
						refresher.Abort();
					}
					catch (ThreadStateException)
					{
					}
				};
		}

		ClassDisplayStyle MigrationDataStyle
		{
			get
			{
				// Colors the three columns with DtoAppServerForMigrationColorer; the progress cell
				// also shows a one-letter marker when NeedExtract is true and nothing otherwise.
				return _migrationDataStyle ?? (_migrationDataStyle = new ClassDisplayStyle(
						new FieldDefinition("Code", "Код", true) { ColorerType = typeof(DtoAppServerForMigrationColorer) },
						new FieldDefinition("Name", "Наименование", true) { ColorerType = typeof(DtoAppServerForMigrationColorer) },
						new FieldDefinition("Progress", "Прогресс", true, CellStyle.Progress)
						{
							ColorerType = typeof(DtoAppServerForMigrationColorer),
							StringSourceForProgress = t => ((DtoAppServerForMigration)t).NeedExtract ? "В" : string.Empty
						}));
			}
		}

		ClassDisplayStyle MigrationInfoStyle
		{
			get
			{
				// Both dates are shown without the time part.
				return _migrationInfoStyle ?? (_migrationInfoStyle = new ClassDisplayStyle(
						new FieldDefinition("Generation", "Поколение"),
						new FieldDefinition("CreateDate", "Дата создания")
						{
							DateTimeFormat = DateTimeFormat.Date
						},
						new FieldDefinition("ReceiveDate", "Дата приема")
						{
							DateTimeFormat = DateTimeFormat.Date
						},
						new FieldDefinition("MigrationStatusText", "Статус"),
						new FieldDefinition("Code", "Код")
						));
			}
		}

		ClassDisplayStyle UpdateQueueInfoStyle
		{
			get
			{
				return _updateQueueInfoStyle ?? (_updateQueueInfoStyle = new ClassDisplayStyle(
						new FieldDefinition("Sender", "Отправитель"),
						new FieldDefinition("EnqueueTime", "В очереди с")
						{
							DateTimeFormat = DateTimeFormat.Date
						},
						new FieldDefinition("RecievingTime", "В обработке с")
						{
							DateTimeFormat = DateTimeFormat.Date
						},
						new FieldDefinition("Errors", "Ошибки")
						));
			}
		}

		#region Члены IMigrationView

		public IList<DtoAppServerForMigration> AppServers
		{
			set
			{
				// SelectedAppServer and the tooltip handler cast this DataSource to IList and
				// index it by grid row index.
				_migrationDataGrid.DataSource = new BODataSource<DtoAppServerForMigration>(
					new List<DtoAppServerForMigration>(value), MigrationDataStyle);
			}
		}

		public IList<DtoMigrationRecord> Migrations
		{
			set
			{
				_migrationInfoGrid.DataSource = new BODataSource(typeof(DtoMigrationRecord), new List<DtoMigrationRecord>(value), MigrationInfoStyle);
				// Column widths are refitted after each assignment, since the record text changes
				// with every new list.
				_migrationInfoGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
			}
		}

		#region Очередь обновлений.

		public IList<UpdateQueueItem> UpdateQueue
		{
			set
			{
				_updateQueueGrid.DataSource = new BODataSource(typeof(UpdateQueueItem), new List<UpdateQueueItem>(value), UpdateQueueInfoStyle);
				_updateQueueGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
			}
		}

		public event Action NeedUpdateQueueRefresh;

		#endregion

		public DtoAppServerForMigration SelectedAppServer
		{
			get
			{
				// Returns null when nothing is selected, which migrationDataGrid_SelectionChanged
				// checks before raising AppServSelected.
				if (_migrationDataGrid.SelectedRows.Count == 0)
					return null;

				return (DtoAppServerForMigration)((IList)_migrationDataGrid.DataSource)[_migrationDataGrid.SelectedRows[0].Index];
			}
		}

		public event Action ExtractPressed;

		public event Action CreatePressed;

		public event Action AcceptPressed;

		public event Action OpenPressed;

		public event Action<DtoAppServerForMigration> AppServSelected;

		public event Action<DtoMigrationRecord> MigrationRecordDoubleClick;

		public event Action<DtoAppServerForMigration> AppServerDoubleClick;

		public event Action<IList<long>> GroupOuPressed;

		public event Action<DtoAppServerForMigration> UnGroupOuPressed;

		public event Func<DtoAppServerForMigration, string> NeedToolTip;

		/// <summary>
		/// Returns null when the dialog is cancelled.
		/// </summary>
		public string SelectFile()
		{
			if (_openFileDialog.ShowDialog() != DialogResult.OK)
				return null;
			return _openFileDialog.FileName;
		}

		/// <summary>
		/// Returns null on cancel; otherwise it adds ".upd" if missing after stripping trailing
		/// dots, so "data." and "data" both become "data.upd".
		/// </summary>
		public string SelectFileForSave(string name)
		{
			string result = null;

			_saveFileDialog.FileName = name;
			if (_saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				result = _saveFileDialog.FileName;
				if (result.EndsWith(".upd") == false)
					result = result.TrimEnd('.') + ".upd";
			}

			return result;
		}

		/// <summary>
		/// Hides the extract button entirely rather than disabling it.
		/// </summary>
		public bool CanExtract
		{
			set
			{
				_extractButton.Visible = value;
			}
		}

		/// <summary>
		/// Disables the create, accept and open buttons and leaves extract untouched.
		/// </summary>
		public bool ExtractOnly
		{
			set
			{
				_createButton.Enabled = !value;
				_acceptButton.Enabled = !value;
				_openButton.Enabled = !value;
			}
		}
		#endregion

		#region Контролы.

		public DialogResult ShowMessageBox(string text, string caption)
		{
			// Defaults to OK/Cancel buttons with a question icon.
			return ShowMessageBox(text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
		}

		public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons,
			MessageBoxIcon icon)
		{
			return MessageBox.Show(text, caption, buttons, icon);
		}

		/// <summary>
		/// Must be called for grouping to be offered; calling it again replaces both menu items and
		/// the grid's menu.
		/// </summary>
		public void CreateContextMenu()
		{
			var contextMenuStrip = new ContextMenuStrip();
			_groupMenuItem = new ToolStripMenuItem("Сгруппировать ОУ", null, OnGroupOu);
			_unGroupMenuItem = new ToolStripMenuItem("Разгруппировать ОУ", null, OnUnGroupOu);
			contextMenuStrip.Items.Add(_groupMenuItem);
			contextMenuStrip.Items.Add(_unGroupMenuItem);
			contextMenuStrip.Opening += ContextMenuStripOnOpening;
			_migrationDataGrid.ContextMenuStrip = contextMenuStrip;
		}

		#region Обработчики событий контролов.

		void createButton_Click(object sender, EventArgs e)
		{
			if (CreatePressed != null)
				CreatePressed();
		}

		void acceptButton_Click(object sender, EventArgs e)
		{
			if (AcceptPressed != null)
				AcceptPressed();
		}

		void extractButton_Click(object sender, EventArgs e)
		{
			if (ExtractPressed != null)
				ExtractPressed();
		}

		void migrationDataGrid_SelectionChanged(object sender, EventArgs e)
		{
			DtoAppServerForMigration dto = SelectedAppServer;
			if (AppServSelected != null && dto != null)
				AppServSelected(dto);
		}

		void AppServerCellDoubleClick(object sender, DataGridViewCellEventArgs args)
		{
			if (AppServerDoubleClick != null)
				AppServerDoubleClick(_migrationDataGrid.SelectedItem<DtoAppServerForMigration>());
		}

		void openButton_Click(object sender, EventArgs e)
		{
			if (OpenPressed != null)
				OpenPressed();
		}

		void migrationInfoGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			var dtoMigrationInfo = _migrationInfoGrid.SelectedItem<DtoMigrationRecord>();
			// Only records in Created status are passed on to the double-click handler. Records
			// in any other status are ignored.
			if (dtoMigrationInfo != null && dtoMigrationInfo.Status == MigrationStatus.Created && MigrationRecordDoubleClick != null)
				MigrationRecordDoubleClick(dtoMigrationInfo);
		}

		void migrationDataGrid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
		{
			// RowIndex -1 is the column header row, which has no item in the data source.
			if (e.RowIndex > -1 && NeedToolTip != null)
				e.ToolTipText = NeedToolTip((DtoAppServerForMigration)((IList)_migrationDataGrid.DataSource)[e.RowIndex]);
		}

		#endregion

		#endregion
	}
}
