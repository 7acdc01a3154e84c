/*
 * Shell for one order. It hosts a nested IOrderDataView and shows the number, prefix, signer and
 * errors. Mode and flags control saving, publishing and whether number and signer are read-only.
 * Preview, save-edited and publish requests come back as events.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Orders;
using Contracts.Validation;
using GUI.Core.Documents;
using VelneLin;

namespace GUI.Core.Views.Orders
{
    public interface IOrderInfoView : IEditableDocumentView, ICanBeValidated
    {
        IOrderDataView OrderDataView { get; set; }

        ErrorList ErrorList { set; }

        string Number { get; set; }

        string Prefix { set; }

        DtoSigner Signer { get; set; }

        IList<DtoSigner> Signers { set; }

        ClassDisplayStyle GridStyle { set; }

        bool AllowSaveEdited { set; }

        bool AllowPublish { set; }

        OrderViewMode Mode { set; }

        bool NumberAndSignerReadOnly { set; }

        event EventHandler PreviewOrderEvent;

        event EventHandler SaveEditedOrderEvent;

        event EventHandler PublishOrderEvent;

        void Close();

        void ShowMessage(string message, string caption);

        void RefreshGrid();
    }
}
