/*
 * Editable-document view holding motivation and reason text, and a bonus-type selection whose
 * choices arrive through the write-only BonusTypes list.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Orders.Worker.WorkerBonusOrder
{
    public interface IWorkerBonusOrderView : GUI.Core.Documents.IEditableDocumentView
    {
        string Motiv { get; set; }
        string Reason { get; set; }
        WorkerBonusType BonusType { get; set; }
        IList<WorkerBonusType> BonusTypes { set; }
    }
}
