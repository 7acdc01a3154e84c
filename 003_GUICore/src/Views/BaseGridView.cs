/*
 * Shows a list of DTOs in a BODataGridView laid out by a ClassDisplayStyle, and turns toolbar
 * clicks, row double-clicks and finished cell edits into events for a presenter. When App.IsRuning
 * is true the constructor creates a TPresenter and sets itself as the presenter's View, which is
 * where that presenter can subscribe to these events. Validation results come back through
 * SetGridErrors, which caches them per DTO and writes them into each cell's ErrorText; after a
 * sort, RememberErrors puts the cached errors back on the rows where those DTOs now sit. Style
 * should be set before DataList, because the DataList setter builds the data source from Style and
 * iterates its fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.Exceptions;
using Contracts.Utils;
using GUI.Core.Documents;
using Spring.Validation;
using Spring.WinForms;
using Spring.WinForms.Events;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;

namespace GUI.Core.Views
{
    public partial class BaseGridView<TDto, TPresenter> :
        EditableDocumentView, IBaseGridView<TDto> 
        where TPresenter : BaseGridViewPresenter<TDto>, new()
    {
        #region Realization of the IBaseGridView<TDto> Members
        private IList<TDto> dataList;

        public bool AutoSizeAfterDataListSet { get; set; }

        private ClassDisplayStyle style;
        /// <summary>
        /// Last errors passed to SetGridErrors, keyed by DTO so they can be reapplied after rows
        /// move; lookups use the DTO's Equals and GetHashCode, so a DTO whose hash changes after
        /// being stored is no longer found.
        /// </summary>
        private readonly Dictionary<TDto, ValidationErrors> errorsCache =
            new Dictionary<TDto, ValidationErrors>();


        public BaseGridView()
        {
            InitializeComponent();
            dataGrid.CellEndEdit += cellEndEdit;
            AutoSizeAfterDataListSet = true;
            // Sorting moves DTOs to other row indexes, so errors placed by row would sit on the
            // wrong objects; RememberErrors rewrites them from the cache by DTO.
            dataGrid.Sorted += delegate { RememberErrors(); };
            dataGrid.DataError += dataError;
            // Outside this condition no presenter is created, so nothing in this class subscribes
            // to the view's events.
            if (App.IsRuning)
            {
                Presenter = new TPresenter();
                TPresenter presenter = (TPresenter) Presenter;
                presenter.View = this;
            }
        }

        /// <summary>
        /// Runs after each finished cell edit; asks subscribers to validate the edited row's DTO,
        /// then resizes columns to the new content.
        /// </summary>
        private void cellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A row index at or past the data source count has no DTO behind it, so validation is
            // skipped; with 3 items, an edit ending on row 3 only resizes columns.
            if (e.RowIndex < dataGrid.DataSource.Count)
            {
                TDto dto = (TDto) dataGrid.DataSource[e.RowIndex];
                OnNeedItemValidation(dto);
            }
            dataGrid.AutoResizeColumnsLastColumnFill(
                    DataGridViewAutoSizeColumnsMode.AllCells);
        }


        /// <summary>
        /// A value the grid cannot accept is shown by turning the editing control's text red; the
        /// event arguments are left unchanged.
        /// </summary>
        private void dataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (dataGrid.EditingControl != null)
            {
                dataGrid.EditingControl.ForeColor = Color.Red;
            }
        }

        public IList<TDto> DataList
        {
            get { return dataList; }
            // A non-null list is wrapped in a new BODataSource built with the current Style; null
            // detaches the grid from any data source.
            set
            {
                dataList = value;
                if (dataList != null)
                {
                    dataGrid.DataSource = new BODataSource<TDto>(dataList, Style);
                    foreach (FieldDisplayStyle fieldStyle in Style)
                    {
                        // Only positive widths set a minimum; Columns[fieldStyle.Name] must name
                        // an existing column for each such field.
                        if (fieldStyle.Width > 0)
                        {
                            dataGrid.Columns[fieldStyle.Name].MinimumWidth = fieldStyle.Width;
                        }
                    }
                    if (AutoSizeAfterDataListSet)
                    {
                        dataGrid.AutoResizeColumnsLastColumnFill(
                            DataGridViewAutoSizeColumnsMode.AllCells);
                    }
                }
                else
                {
                    dataGrid.DataSource = null;
                }
            }
        }

        [Browsable(false)]
        public virtual ClassDisplayStyle Style
        {
            get { return style; }
            // Null is ignored, so once a style is assigned it can be replaced but never cleared.
            set
            {
                if (value != null)
                {
                    style = value;
                }
            }
        }

        public event EventHandler<EventArgs<TDto>> DoubleClickReactionNeeded;

        public ContextMenuStrip GridContextMenu
        {
            set { dataGrid.ContextMenuStrip = value; }
        }

        /// <summary>
        /// Only the switch to read-only is applied: the grid becomes read-only and the toolbar is
        /// disabled; when readOnly is false this method changes neither.
        /// </summary>
        protected override void ReadOnlyChanged()
        {
            if (readOnly)
            {
                dataGrid.ReadOnly = readOnly;
                toolStrip.Enabled = !readOnly;
            }
        }

        public bool ToolbarVisible
        {
            get { return toolStrip.Visible; }
            set { toolStrip.Visible = value; }
        }

        /// <summary>
        /// Кнопка добавления записи
        /// </summary>
        public ToolStripItem AddRecordToolStripItem
        {
            get { return addRecordButton; }
            // The Click handler is moved from the old item to the new one so only the item on the
            // toolbar raises AddRecordClick, then the toolbar is rebuilt to show it.
            set
            {
                if (addRecordButton != null)
                {
                    addRecordButton.Click -= OnAddRecordClick;
                }
                addRecordButton = value;
                if (addRecordButton != null)
                {
                    addRecordButton.Click += OnAddRecordClick;
                }
                resetButtons();
            }
        }

        //Проинициализировать компоненты кнопок
        private void resetButtons()
        {
            // The toolbar is emptied and refilled in the fixed order add button, separator, remove
            // button, so a replaced button takes the old one's place.
            toolStrip.Items.Clear();
            toolStrip.Items.AddRange(new ToolStripItem[] {
                addRecordButton,
                toolStripSeperator,
                removeRecordButton
            });
        }

        /// <summary>
        /// Кнопка удаления записи
        /// </summary>
        public ToolStripItem RemoveRecordToolStripItem
        {
            get { return removeRecordButton; }
            // Same rebinding as for the add button: the old item stops raising RemoveRecordClick,
            // the new one starts, and the toolbar is rebuilt.
            set
            {
                if (removeRecordButton != null)
                {
                    removeRecordButton.Click -= OnRemoveRecordClick;
                }
                removeRecordButton = value;
                if (removeRecordButton != null)
                {
                    removeRecordButton.Click += OnRemoveRecordClick;
                }
                resetButtons();
            }
        }

        public event EventHandler<System.EventArgs> AddRecordClick;

        public event EventHandler<EventArgs<ICollection<TDto>>> RemoveRecordClick;

        /// <summary>
        /// Requires a data source; each DTO is removed from it by the list's own matching. Cached
        /// errors for removed DTOs stay in errorsCache until ClearGridErrors.
        /// </summary>
        public void RemoveObjects(ICollection<TDto> data)
        {
            KAssert.IsNotNull(dataGrid.DataSource);
            foreach (TDto oneObj in data)
            {
                dataGrid.DataSource.Remove(oneObj);
            }
            dataGrid.AutoResizeColumnsLastColumnFill(
                DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>
        /// With no data source yet, a one-item list is assigned through DataList, which also builds
        /// the columns; otherwise the DTO is appended without resizing columns.
        /// </summary>
        public void AddObject(TDto obj)
        {
            if (dataGrid.DataSource != null)
            {
                dataGrid.DataSource.Add(obj);
            }
            else
            {
                DataList = new List<TDto> { obj };
            }
        }

        public void InvalidateGrid()
        {
            dataGrid.Invalidate();
        }


        /// <summary>
        /// Empties the cache first so a later sort cannot bring old errors back, then clears
        /// ErrorText on every cell.
        /// </summary>
        public void ClearGridErrors()
        {
            errorsCache.Clear();
            for (int i = 0; i < dataGrid.RowCount; i++)
            {
                for (int j = 0; j < dataGrid.ColumnCount; j++)
                {
                    dataGrid[j, i].ErrorText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Reads a DTO from each visible row and reapplies its cached errors; rows whose DTO has no
        /// cache entry keep their current error text.
        /// </summary>
        public void RememberErrors()
        {
            for (int i = 0; i < dataGrid.RowCount; i++)
            {
                TDto dto = (TDto) dataGrid.DataSource[i];
                if (errorsCache.ContainsKey(dto))
                {
                    SetGridErrors(dto, errorsCache[dto]);
                }
            }
        }

        public event EventHandler<EventArgs<TDto>> NeedItemValidation;

        /// <summary>
        /// Выделяет ячейку при нажатии
        /// </summary>
        public DataGridViewSelectionMode SelectionMode
        {
            get { return dataGrid.SelectionMode; }
            set { dataGrid.SelectionMode = value; }
        }

        /// <summary>
        /// Можно ли выделить несколько ячеек за раз
        /// </summary>
        public bool MultiSelect
        {
            get { return dataGrid.MultiSelect; }
            set { dataGrid.MultiSelect = value; }
        }

        /// <summary>
        /// Вывод диалога
        /// </summary>
        public DialogResult MessageBox(string message, MessageBoxButtons buttons,
                                       MessageBoxIcon icon,
                                       MessageBoxDefaultButton defaultButton)
        {
            return System.Windows.Forms.MessageBox.Show(message, "КИАСУО",
                             buttons, icon, defaultButton);
        }

        /// <summary>
        /// Выбранные данные в гриде
        /// </summary>
        public IList<TDto> Selection
        {
            get { return dataGrid.SelectedItems<TDto>(); }
        }

        /// <summary>
        /// Overwrites any earlier cache entry for this DTO before displaying, so the cache always
        /// holds the most recent result.
        /// </summary>
        public void SetGridErrors(TDto dto, ValidationErrors errors)
        {
            errorsCache[dto] = errors;
            SetGridErrors(dataGrid, dto, errors);
        }

        /// <summary>
        /// Finds the DTO's row by Equals in a linear scan and throws IxmenexException if it is
        /// absent. Columns are matched to style fields by position, so grid column order must
        /// follow the data source's DisplayStyle. Each field's messages are joined by newlines with
        /// the trailing one trimmed: errors "A" and "B" give "A\nB". Fields with no errors get an
        /// empty ErrorText, which clears text left by an earlier call.
        /// </summary>
        protected void SetGridErrors(BODataGridView grid, object dto, ValidationErrors errors)
        {
            if (grid.DataSource == null)
            {
                return;
            }

            int index=-1;
            IList list = grid.DataSource;
            // This local hides the style field and is taken from the grid's data source, so the
            // grid passed in decides the field order.
            ClassDisplayStyle style = grid.DataSource.DisplayStyle;
            for (int row = 0; row < list.Count; row++)
            {
                if (list[row].Equals(dto))
                {
                    index = row;
                    break;
                }
            }
            if(index==-1)
            {
                throw new IxmenexException("Невозможно показать ошибки в гриде. Ошибочный объект не найден");
            }
            for (int column = 0; column < style.Count; column++)
            {
                IList fieldErrors = errors.GetErrors(style[column].Name);
                if (fieldErrors != null && fieldErrors.Count > 0)
                {
                    StringBuilder messages = new StringBuilder();
                    foreach (ErrorMessage error in fieldErrors)
                    {
                        messages.AppendFormat("{0}\n", error.GetMessage(MessageSource));
                    }
                    grid[column, index].ErrorText = messages.ToString().TrimEnd(new[] { '\n' });
                }
                else
                {
                    grid[column, index].ErrorText = string.Empty;
                }
            }
        }

        private void DataGrid_OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header row, which has no DTO.
            if (e.RowIndex == -1)
            { return; }

            if (DoubleClickReactionNeeded != null)
            {
                TDto dto = (TDto)dataGrid.DataSource[e.RowIndex];
                DoubleClickReactionNeeded(this, new EventArgs<TDto>(dto));
            }
        }

        protected virtual void OnAddRecordClick(object sender, System.EventArgs e)
        {
            if (AddRecordClick != null)
            {
                AddRecordClick(this, e);
            }
        }

        /// <summary>
        /// Sends the currently selected DTOs to subscribers; this handler removes nothing itself,
        /// removal is left to whoever handles the event.
        /// </summary>
        protected virtual void OnRemoveRecordClick(object sender, System.EventArgs e)
        {
            if (RemoveRecordClick != null)
            {
                RemoveRecordClick(this, new EventArgs<ICollection<TDto>>(dataGrid.SelectedItems<TDto>()));
            }
        }

        protected void OnNeedItemValidation(TDto dto)
        {
            if (NeedItemValidation != null)
            {
                NeedItemValidation(this, new EventArgs<TDto>(dto));
            }
        }

        /// <summary>
        /// Unhooks the whole cellEndEdit handler, so besides stopping column resizing after edits
        /// it also stops NeedItemValidation from being raised for edited rows.
        /// </summary>
        public void BlockCellResize()
        {
            dataGrid.CellEndEdit -= cellEndEdit;
        }
        #endregion
    }

}
