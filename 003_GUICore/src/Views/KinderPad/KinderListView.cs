/*
 * Grid view that lists the kinders of one group. The KinderList setter binds the list through a
 * four-column style and sizes the columns. Double-clicking a data row raises ShowKinder with that
 * row's DtoNewKinder, and the presenter created in the constructor subscribes to it to open the
 * card.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;
using GUI.Core.Controls.ContextMenu;
using GUI.Core.Documents;
using VelneLin;
using VelneLin.Generic;

namespace GUI.Core.Views.KinderPad
{
    public partial class KinderListView : DocumentViewBase, IKinderListView
    {
        private IList<DtoNewKinder> kinderList;
        private event Action<DtoNewKinder> showKinderHandler;

        /// <summary>
        /// Four columns in order; BirthDate is shown as a date only.
        /// </summary>
        private readonly ClassDisplayStyle style = new ClassDisplayStyle(
                "Family:Caption=Фамилия",
                "Name:Caption=Имя",
                "Surname:Caption=Отчество",
                new FieldDefinition("BirthDate", "Дата рождения", true, CellStyle.Ordinal, DateTimeFormat.Date));

        public KinderListView()
        {
            InitializeComponent();
            // The controller gets the menu and the grid to work on; no reference to it is kept
            // here.
            new KIndersCMController(contextMenu, kinderListDataGridView);
            // Created last, after InitializeComponent has built the grid and menu.
            Presenter = new KinderListViewPresenter(this);
        }

        public IList<DtoNewKinder> KinderList
        {
            set
            {
                kinderList = value;
                kinderListDataGridView.DataSource = new BODataSource<DtoNewKinder>(kinderList, style);
                kinderListDataGridView.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.NotSet;
                // Columns are first sized to the visible cells, and then the last column,
                // BirthDate, takes up the remaining width.
                kinderListDataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                kinderListDataGridView.Columns[kinderListDataGridView.ColumnCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        public event Action<DtoNewKinder> ShowKinder
        {
            add { showKinderHandler += value; }
            remove { showKinderHandler -= value; }
        }

        private void OnKinderDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks have RowIndex -1 and are ignored. The row's object is read from
            // the data source as a plain IList at that index.
            if (showKinderHandler != null && e.RowIndex >= 0)
                showKinderHandler((DtoNewKinder)((System.Collections.IList)kinderListDataGridView.DataSource)[e.RowIndex]);
        }
    }
}
