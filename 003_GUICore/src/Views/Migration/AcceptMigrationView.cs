/*
 * A window for looking through an update file before it is accepted. Three buttons raise
 * parameterless events, and choosing a row in the order grid raises OrderSelected with that order.
 * The presenter fills a read-only info box and two grids, orders above and students below, and
 * asks the view for a file name and for message boxes. The grid styles are kept in fields and are
 * used each time a data list is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Migration;
using Contracts.DTO.Replication;
using GUI.Core.Documents;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;

namespace GUI.Core.Views.Migration
{
    /// <summary>
    /// An update file opened before it is accepted: what it is, its orders and the students of the
    /// chosen order.
    /// </summary>
    public class AcceptMigrationView : DocumentViewBase, IAcceptMigrationView
    {
        private readonly TextBox infoTextBox = new TextBox { Dock = DockStyle.Top, Height = 60, Multiline = true, ReadOnly = true };
        private readonly BODataGridView orderGrid = new BODataGridView { Dock = DockStyle.Fill, ReadOnly = true };
        private readonly BODataGridView studentGrid = new BODataGridView { Dock = DockStyle.Bottom, Height = 150, ReadOnly = true };
        private ClassDisplayStyle orderStyle;
        private ClassDisplayStyle studentStyle;

        public AcceptMigrationView()
        {
            Size = new Size(700, 450);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            var openButton = new Button { Text = "Открыть...", AutoSize = true };
            var acceptButton = new Button { Text = "Принять", AutoSize = true };
            var closeButton = new Button { Text = "Закрыть", AutoSize = true };
            buttons.Controls.AddRange(new Control[] { openButton, acceptButton, closeButton });
            // Docked controls are placed in reverse order of adding. The button bar, added last,
            // goes topmost, then the info box under it and the student grid at the bottom; the
            // order grid fills the space left.
            Controls.Add(orderGrid);
            Controls.Add(studentGrid);
            Controls.Add(infoTextBox);
            Controls.Add(buttons);
            openButton.Click += (sender, e) => { if (OpenPressed != null) OpenPressed(); };
            acceptButton.Click += (sender, e) => { if (AcceptPressed != null) AcceptPressed(); };
            closeButton.Click += (sender, e) => { if (Close != null) Close(); };
            orderGrid.SelectionChanged += (sender, e) =>
            {
                // Nothing is raised while no order is selected.
                var order = orderGrid.SelectedItem<DtoMigrationOrderInfo>();
                if (order != null && OrderSelected != null) OrderSelected(order);
            };
            Presenter = new AcceptMigrationViewPresenter(this);
        }

        public event Action OpenPressed;
        public event Action AcceptPressed;
        public event Action Close;
        public event Action<DtoMigrationOrderInfo> OrderSelected;

        public string MigrationInfo
        {
            set { infoTextBox.Text = value; }
        }

        public List<DtoMigrationOrderInfo> OrderData
        {
            // A new data source is built each time with the style set last; a style set after this
            // call reaches the grid only with the next list.
            set { orderGrid.DataSource = new BODataSource<DtoMigrationOrderInfo>(value, orderStyle); }
        }

        public List<DtoReplicaStudentInfo> StudentData
        {
            set { studentGrid.DataSource = new BODataSource<DtoReplicaStudentInfo>(value, studentStyle); }
        }

        /// <summary>
        /// Set before the data: the grids are built with it.
        /// </summary>
        public ClassDisplayStyle OrderGridStyle
        {
            set { orderStyle = value; }
        }

        public ClassDisplayStyle StudentGridStyle
        {
            set { studentStyle = value; }
        }

        /// <summary>
        /// Null when the user cancels.
        /// </summary>
        public string SelectFile()
        {
            // The filter offers .upd files first and any file second. The dialog is disposed once
            // the choice is returned.
            using (var dialog = new OpenFileDialog { Title = "Файл обновления", Filter = "Файлы миграции|*.upd|Все файлы|*.*" })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
