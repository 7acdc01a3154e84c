/*
 * Document editor validated via ICanBeValidated: number, Seria, given-by text, a nullable given
 * date and a document name. It has ReadOnly and a separate set-only lock for the name.
 */
using System;
using Contracts.DTO.Dictionaries.Kladr;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.GeneralData
{
    public interface IEditDocumentView : ICanBeValidated
    {
        bool ReadOnly { set; }

        string Number { get; set; }

        string Seria { get; set; }

        string GivenBy { get; set; }

        DateTime? GivenDate { get; set; }

        string DocumentName { get; set; }

        bool DocumentNameReadOnly { set; }
    }
}
