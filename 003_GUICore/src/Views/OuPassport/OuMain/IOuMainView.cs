/*
 * Editable-document view for the main record: names and codes, founders and founding document
 * details, a nullable settlement type with its choice list, and the employee manager's name parts
 * and position.
 */
using System;
using System.Collections.Generic;
using GUI.Core.Documents;
using GUI.Core.Controls;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.OuPassport.OuMain
{
    public interface IOuMainView : IEditableDocumentView
    {
        /// <summary>
        /// Write-only, so the view displays DirectorFio but the presenter cannot read it back
        /// through this contract.
        /// </summary>
        string DirectorFio { set; }
        string OuIxmenexCode { get; set; }
        string OuShortName { get; set; }
        string OuName { get; set; }
        /// <summary>
        /// The address is exposed as an IAdvancedTextBox control rather than as a string value.
        /// </summary>
        IAdvancedTextBox AddressOuAdvancedTextBox { get; }                           
        string Founders { get; set; }
        string FoundingDocNumber { get; set; }
        DateTime? FoundingDocDate { get; set; }
        string EgeFio { get; set; }
        SettlementType? SettlementType { get; set; }
        IList<SettlementTypeEx> SettlementTypeList { set; }
        string EmployeeManagerFamily { get; set; }
        string EmployeeManagerName { get; set; }
        string EmployeeManagerSurname { get; set; }
        string EmployeeManagerPosition { get; set; }
    }
}
