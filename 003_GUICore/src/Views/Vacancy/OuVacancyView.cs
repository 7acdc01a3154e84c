using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;

namespace GUI.Core.Views.Vacancy
{
    /// <summary>
    /// The OU's vacancies: the grid of its presenter with the button that shows the closed ones
    /// on its toolbar.
    /// </summary>
    public class OuVacancyView : BaseGridView<DtoVacancy, OuVacancyViewPresenter>, IOuVacancyView
    {
        private ToolStripButton showCloseVacancyButton;

        public IList<DtoVacancy> VacancyList
        {
            set { DataList = value; }
        }

        public event System.EventHandler RefreshDataGrid;

        public ToolStripButton ShowCloseVacancyButton
        {
            get { return showCloseVacancyButton; }
            set
            {
                if (showCloseVacancyButton != null) toolStrip.Items.Remove(showCloseVacancyButton);
                showCloseVacancyButton = value;
                if (value != null) toolStrip.Items.Add(value);
            }
        }
    }
}
