/*
 * Tabbed container that adds captioned view tabs, optionally with an enter handler. It can clear
 * them, bracket layout updates and show messages.
 */
using System;

namespace GUI.Core.Documents
{
    public interface ITabbedView
    {
        void AddTab(string caption, IDocumentView view);
        void AddTab(string caption, IDocumentView view, EventHandler onEnterHandler);
        void ClearTabs();
        void SuspendLayout();
        void ResumeLayout();
        void ShowMessage(string message);
    }
}
