/*
 * Export view: the presenter reads Path and Pass, drives Progress and log output, toggles export
 * with AllowExport, and runs the work when Export fires.
 */
using System;
using System.Windows.Forms;

namespace GUI.Core.Views.ProverimCom
{
    public interface IExportProverimComView
    {
        String Path { get; }

        int Pass { get; }

        bool ExportToFile { get; set; }

        int Progress { set; }

        void AllowExport(bool allow);

        event Action Export;

        void Show(string message, MessageBoxButtons buttons, MessageBoxIcon icon);

        void AppendLog(string format, params object[] objects);
    }
}
