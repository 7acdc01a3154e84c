/*
 * Editable, validatable document listing workers' Stazh calculations, with a calculation date,
 * four option flags, and a Calculate event for the presenter to handle.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.StazhCalculate;
using GUI.Core.Documents;

namespace GUI.Core.Views.StazhCalculate
{
    public interface IStazhCalculateView : IEditableDocumentView, ICanBeValidated
    {
        IList<DtoStazhCalculate> AllWorkerList { get; set; }
        DateTime? DateCalculate { get; set; }
        bool Pedagog { get; set; }
        bool Uninterrupted { get; set; }
        bool ExtraPaid { get; set; }
        bool Total { get; set; }
        event EventHandler Calculate;
    }
}
