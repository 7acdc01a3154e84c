/*
 * Medical insurance editor validated via ICanBeValidated: number, Seria, company, and nullable
 * issue and expiry dates, plus ReadOnly.
 */
using System;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.GeneralData
{
    public interface IEditMedicalInsuranceView : ICanBeValidated
    {
        bool ReadOnly { set; }

        string Number { get; set; }

        string Seria { get; set; }

        string Company { get; set; }

        DateTime? DateOfIssue { get; set; }

        DateTime? ExpiryDate { get; set; }
    }
}
