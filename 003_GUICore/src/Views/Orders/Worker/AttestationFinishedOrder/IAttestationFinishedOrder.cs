/*
 * Validated order view holding UstavNumber and ReasonNumber, nullable reason and attestation
 * dates, and a qualification selection fed by the write-only QualificationTypes list.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Orders.Worker.AttestationFinishedOrder
{
    public interface IAttestationFinishedOrder : IOrderDataValidatedView
    {
        string UstavNumber { get; set; }
        string ReasonNumber { get; set; }
        DateTime? ReasonDate { get; set; }
        DateTime? AttestationDate { get; set; }
        QualificationType QualificationType { get; set; }
        IList<QualificationType> QualificationTypes { set; }
    }
}
