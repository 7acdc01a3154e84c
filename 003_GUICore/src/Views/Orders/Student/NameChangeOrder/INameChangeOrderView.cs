/*
 * Order data view holding the FioFamily, FioName and FioSurname strings, a nullable submit date,
 * worker position and Fio, and a document-type selection that raises DocumentTypeChanged.
 */
using System;
using System.Collections.Generic;
using GUI.Core.Documents;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Orders.Student.NameChangeOrder
{
    public interface INameChangeOrderView : IOrderDataView
    {
        string FioFamily { get; set; }
        string FioName { get; set; }
        string FioSurname { get; set; }
        DateTime? SubmitDate { get; set; }
        string WorkerPosition { get; set; }
        string WorkerFio { get; set; }

        /// <summary>
        /// Get-only editable document that the presenter works with as an object rather than
        /// through plain values.
        /// </summary>
        IEditableDocument EditDocumentDocument { get; }

        /// <summary>
        /// The selection is held as a DocumentType, while the choices are pushed as DocumentTypeEx
        /// items.
        /// </summary>
        DocumentType NewDocumentType { get; set; }
        IList<DocumentTypeEx> DocumentTypes { set; }
        event EventHandler DocumentTypeChanged;
    }
}
