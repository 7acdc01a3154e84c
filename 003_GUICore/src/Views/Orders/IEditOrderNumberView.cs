/*
 * Edits an order number and a signer chosen from the set-only Signers list, with editable-document
 * and validation support.
 */
using System.Collections.Generic;
using Contracts.DTO.Orders;
using GUI.Core.Documents;

namespace GUI.Core.Views.Orders
{
    public interface IEditOrderNumberView : IEditableDocumentView, ICanBeValidated
    {
        string Number { get; set; }

        DtoSigner Signer { get; set; }

        IList<DtoSigner> Signers { set; }
    }
}
