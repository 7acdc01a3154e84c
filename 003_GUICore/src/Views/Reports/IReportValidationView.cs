/*
 * Progress view for report validation. The presenter sets the percent, log, button text and
 * errors, appends log lines, and listens for Abort and ViewDisposed.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Reports2009;

namespace GUI.Core.Views.Reports
{
    public interface IReportValidationView
    {
        double Percent { set; }
        string[] Log { set; }
        string ButtonText { set; }
        IList<ReportValidationError> Errors { set; }
        void AppendLog(string message);
        event Action Abort;
        event Action ViewDisposed;
    }
}
