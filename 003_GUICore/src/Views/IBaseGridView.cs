/*
 * Generic grid document view over items of type T, built on IEditableDocumentView. The presenter
 * sets DataList, display Style, the context menu, the toolbar items and the selection mode, and
 * reads Selection for the selected rows. Double-click events carry one T, add clicks carry
 * nothing, and remove clicks carry a collection of T. AddObject and RemoveObjects change the rows
 * directly. Per-item validation is requested through NeedItemValidation and answered with
 * SetGridErrors, while ClearGridErrors resets every error shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GUI.Core.Documents;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views
{
    public interface IBaseGridView<T> : IEditableDocumentView
    {
        IList<T> DataList { get; set; }

        bool AutoSizeAfterDataListSet { get; set; }

        ClassDisplayStyle Style { get; set; }

        event EventHandler<EventArgs<T>> DoubleClickReactionNeeded;

        ContextMenuStrip GridContextMenu { set; }

        bool ToolbarVisible { get; set; }

        ToolStripItem AddRecordToolStripItem { get; set; }

        ToolStripItem RemoveRecordToolStripItem { get; set; }

        event EventHandler<EventArgs> AddRecordClick;

        event EventHandler<EventArgs<ICollection<T>>> RemoveRecordClick;

        void RemoveObjects(ICollection<T> data);

        void AddObject(T obj);

        /// <summary>
        /// Обновить таблицу на экране
        /// </summary>
        void InvalidateGrid();
        void SetGridErrors(T dto, Spring.Validation.ValidationErrors errors);
        void ClearGridErrors();
        event EventHandler<EventArgs<T>> NeedItemValidation;

        DataGridViewSelectionMode SelectionMode { get; set; }
        bool MultiSelect { get; set; }

        /// <summary>
        /// Отображения сообщения к пользователю
        /// </summary>
        /// <param name="message"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <returns></returns>
        DialogResult MessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);

        /// <summary>
        /// Текущий набор выделенных строк
        /// </summary>
        IList<T> Selection { get; }
        void BlockCellResize();
    }
}
