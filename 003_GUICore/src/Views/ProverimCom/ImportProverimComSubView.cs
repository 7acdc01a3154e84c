/*
 * A sub-view with no controls of its own that turns each call into an event, so that a hosting
 * view can show the process name, progress, log lines and next-button state. Each setter and
 * method raises its event only when there is a subscriber, so calls made before anything
 * subscribes are dropped. The properties are write-only, so nothing is stored here.
 */
using System;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.ProverimCom
{
    public class ImportProverimComSubView : EditableDocumentView, IImportProverimComSubView
    {
        private System.ComponentModel.IContainer components;

        #region Events

        public event Action<bool> OnAllowNextChanged;
        public event Action OnProcessStopped;
        public event Action OnAbort;
        public event Action<string> ProcessChanged;
        public event Action<int> ProgressChanged;
        /// <summary>
        /// The format and its arguments are passed on unformatted, which leaves the formatting to
        /// the subscriber.
        /// </summary>
        public event Action<string, object[]> LogAppend;

        #endregion

        #region Properties

        public string Process
        {
            set
            {
                if (ProcessChanged != null)
                    ProcessChanged(value);
            }
        }

        public int Progress
        {
            set
            {
                if (ProgressChanged != null)
                    ProgressChanged(value);
            }
        }

        public bool AllowNext
        {
            set
            {
                if (OnAllowNextChanged != null)
                    OnAllowNextChanged(value);
            }
        }

        #endregion

        public ImportProverimComSubView()
        {
        }

        /// <summary>
        /// Like the setters above, this does no work itself and forwards its arguments only when
        /// LogAppend has a subscriber.
        /// </summary>
        public void AppendLog(string format, params object[] objects)
        {
            if (LogAppend != null)
                LogAppend(format, objects);
        }

        public void ProcessStopped()
        {
            if (OnProcessStopped != null)
                OnProcessStopped();
        }

        /// <summary>
        /// Abort and ProcessStopped raise separate events, so a host must subscribe to each one it
        /// handles.
        /// </summary>
        public void Abort()
        {
            if (OnAbort != null)
                OnAbort();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
