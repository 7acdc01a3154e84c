/*
 * Validatable editing contract for a vacancy, holding hours, flat details and an optional date
 * range.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Vacancy
{
  public interface IEditVacancyView : ICanBeValidated
  {

    /// <summary>
    /// Each chosen value pairs with a set-only list of allowed values, as FlatType does with
    /// FlatTypeList.
    /// </summary>
    SubjectVacancyType VacancyType { get; set; }
    IList<SubjectVacancyType> VacancyTypeList { set; }
    double BaseHours { get; set; }
    double AdvHours { get; set; }
    FlatType FlatType { get; set; }
    IList<FlatType> FlatTypeList { set; }
    int Rooms { get; set; }
    double FlatArea { get; set; }
    /// <summary>
    /// Nullable dates allow either bound of the period to be left empty.
    /// </summary>
    DateTime? BeginDate { get; set; }
    DateTime? EndDate { get; set; }

  }
}
