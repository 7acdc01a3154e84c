/*
 * Exception dialog. It shows set-only text, exposes copy and system-info choices, raises open-site
 * and continue events, and can close itself.
 */
using System;

namespace GUI.Core.Views.ExceptionHandling
{
    public interface IExceptionView
    {
        string ExceptionText { set; }
        bool CopyToClipboard { get; }
        bool IncludeSystemInfo { get; }

        event EventHandler OpenSitePressed;
        event EventHandler ContinuePressed;
        void Close();
    }
}
