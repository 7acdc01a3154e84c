/*
 * A grid presenter for the vacation list of a worker card. It sets up four columns, hides the grid
 * toolbar and applies the read-only state after each load. Double-clicking a row opens the details
 * view modally for that vacation.
 */
using System;
using Contracts.DTO.WorkerCard;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.Worker.Vacation
{
    public class VacationViewPresenter : BaseGridViewPresenter<DtoVacation>
    {
        public VacationViewPresenter()
	    {
		    // The last column is titled as the work period but shows only the WorkPeriodEnd value.
		    Style = new ClassDisplayStyle(
                new FieldDefinition("VacationPeriodText", "Дата отпуска", true, CellStyle.Ordinal),
                new FieldDefinition("TotalVacationDays", "Всего дней", true, CellStyle.Ordinal),
                new FieldDefinition("MainVacationDays", "Основной отпуск, дней", true, CellStyle.Ordinal),
                new FieldDefinition(("WorkPeriodEnd"), ("Период работы"), true, CellStyle.Ordinal));
	    }

        public override string Title
        {
            get 
            {
                return "Отпуска";
            }
        }

        public override IBaseGridView<DtoVacation> View
        {
            set
            {
                // The toolbar is hidden before the base presenter takes the view, so the view
                // reaches the base already without it.
                value.ToolbarVisible = false;
                base.View = value;
            }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            base.ReallyLoadDocument(obj);
            // This runs after the base load, so the read-only state is applied to the view once
            // the document is loaded.
            view.ReadOnly = IsReadOnly;
        }

        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoVacation> e)
        {
            ViewService.ShowModal("VacationDetailsView", e.Data, "");
        }
    }
}
