using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace GUI.Core.QueryDesigner.Windows
{
    /// <summary>
    /// Abort and export are exposed as events, and the presenter turns their buttons on and off
    /// through the Enable setters.
    /// </summary>
    public interface IQueryReportView
    {
        /// <summary>
        /// Текст кнопки остановки запроса
        /// </summary>
        string AbortButtonText { set; }

        /// <summary>
        /// Возможность прерывания запроса
        /// </summary>
        bool EnableAbortButton { set; }

        /// <summary>
        /// Возможность экспорта отчета в Excel
        /// </summary>
        bool EnableExportButton { set; }

        /// <summary>
        /// Иконка кнопки экспорта
        /// </summary>
        Bitmap ExportButtonIcon { set; }

        /// <summary>
        /// Данные отчета
        /// </summary>
        DataTable Data { set; }

        /// <summary>
        /// Действие прерывания запроса
        /// </summary>
        event Action Abort;

        /// <summary>
        /// Действие экспорта отчета
        /// </summary>
        event Action Export;

        /// <summary>
        /// Спросить имя файла для экспорта
        /// </summary>
        /// <returns></returns>
        string AskFilenameForExport();

        /// <summary>
        /// Shows a plain message to the user, for example when export fails or is finished.
        /// </summary>
        void ShowMessage(string message);

        /// <summary>
        /// Получить данные для Excel экспорта
        /// </summary>
        /// <returns></returns>
        IEnumerable<string[]> GetDataForExport();

    }
}
