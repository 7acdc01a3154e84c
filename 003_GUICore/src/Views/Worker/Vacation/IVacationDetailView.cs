/*
 * Display-only contract for vacation details: every member is set-only, so the view holds no state
 * the presenter reads back.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
namespace GUI.Core.Views.Worker.Vacation
{
  public interface IVacationDetailView
  {
    bool ReadOnly { set; }
    DateTime WorkingPeriodStart { set; }
    DateTime WorkingPeriodEnd { set; }
    DateTime VacationPeriodStart { set; }
    DateTime VacationPeriodEnd { set; }
    /// <summary>
    /// The main and extra day counts are separate integers, and the extra part has its own vacation
    /// type.
    /// </summary>
    int MainVacationDays { set; }
    int ExtraVacationDays { set; }
    VacationType ExtraVacationType { set; }
    ReasonDocumentType ReasonDocumentType { set; }
    string ReasonDocumentNumber { set; }
    DateTime ReasonDocumentDate { set; }
    /// <summary>
    /// ReasonDocumentTypeList and VacationTypeList supply the choices the single values refer to.
    /// </summary>
    IList<ReasonDocumentType> ReasonDocumentTypeList { set; }
    IList<VacationType> VacationTypeList { set; }
  }
}
