/*
 * Import step view in which each setter and command has a matching event: progress, log text, the
 * next-step permission, stopping and aborting. A host view can therefore listen and mirror what
 * the presenter sends to the step.
 */
using System;
using GUI.Core.Documents;

namespace GUI.Core.Views.ProverimCom
{
    public interface IImportProverimComSubView : IEditableDocumentView
    {  
        string Process { set; }

        int Progress { set; }

        bool AllowNext { set; }

        void AppendLog(string format, params object[] objects);

        void ProcessStopped();

        void Abort();

        event Action<bool> OnAllowNextChanged;

        event Action OnProcessStopped;

        event Action OnAbort;

        event Action<string> ProcessChanged;

        event Action<int> ProgressChanged;

        event Action<string, object[]> LogAppend;
    }
}
