/*
 * Contract for a list of vacancies that the presenter fills and refreshes on request.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;

namespace GUI.Core.Views.Vacancy
{
  public interface IOuVacancyView
  {
    IList<DtoVacancy> VacancyList { set; }
    /// <summary>
    /// Обновить вакансии
    /// </summary>
    event EventHandler RefreshDataGrid;

    /// <summary>
    /// The WinForms ToolStripButton is exposed directly, so callers can change it.
    /// </summary>
    ToolStripButton ShowCloseVacancyButton { get; set; }
  }
}
