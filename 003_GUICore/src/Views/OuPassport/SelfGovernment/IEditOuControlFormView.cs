/*
 * Validatable view for one control form: form and organ names picked from pushed dictionary lists,
 * a nullable foundation date, and Boss and Props text.
 */
using System;
using System.Collections.Generic;
using GUI.Core.Documents;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.OuPassport.SelfGovernment
{
    public interface IEditOuControlFormView: ICanBeValidated
    {
        string ControlForm { get; set; }
        string ControlOrgan { get; set; }
        DateTime? FoundationDate { get; set; }
        string Boss { get; set; }
        string Props { get; set; }

        IList<BaseDtoDictionaryItem> ControlForms { set; }
        IList<BaseDtoDictionaryItem> ControlOrgans { set; }
    }
}
