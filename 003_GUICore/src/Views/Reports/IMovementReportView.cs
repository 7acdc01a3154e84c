using System;
using System.Collections.Generic;
using Contracts.DTO;
using GUI.Core.Documents;

namespace GUI.Core.Views.Reports
{
    /// <summary>The movement report's inputs: the OUs, the period and the kinds of classes counted.</summary>
    public interface IMovementReportView : IDocumentView
    {
        IList<DtoOu> OuAllList { set; }
        IList<DtoOu> OuSelectedList { get; set; }
        DateTime BeginDate { get; set; }
        DateTime EndDate { get; set; }
        bool CorClass { get; set; }
        bool DayClass { get; set; }
        bool EvnClass { get; set; }
        event Action GeneratePressed;
    }
}
