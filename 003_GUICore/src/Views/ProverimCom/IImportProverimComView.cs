/*
 * Host view for the import: it shows a swappable SubView, mirrors process, progress and log
 * output, and raises Abort and Next for moving between steps.
 */
using System;
using GUI.Core.Documents;

namespace GUI.Core.Views.ProverimCom
{
    public interface IImportProverimComView
    {
        IDocumentView SubView { set; }

        string Process { set; }

        int Progress { set; }

        bool AbortEnabled { set; }

        bool AllowNext { set; }

        void AppendLog(String log);

        event Action Abort;

        event Action Next;
    }
}
