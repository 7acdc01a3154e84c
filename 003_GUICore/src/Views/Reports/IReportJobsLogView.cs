/*
 * Shows report job log lines pushed by the presenter and raises NeedRefresh.
 */
using System;

namespace GUI.Core.Views.Reports
{
    public interface IReportJobsLogView
    {
        string[] Data { set; }
        event Action NeedRefresh;
    }
}
