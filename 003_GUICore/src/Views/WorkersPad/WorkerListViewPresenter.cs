/*
 * Shows workers in a grid with surname, first-name and patronymic columns. Double-clicking a row
 * opens that worker by Id through ViewService. The title is read from the view.
 */
using System;
using Contracts.DTO;
using Contracts.DTO.WorkersPad;
using VelneLin;

namespace GUI.Core.Views.WorkersPad
{
	public class WorkerListViewPresenter: BaseGridViewPresenter<DtoWorkerGridItem>
	{
		public WorkerListViewPresenter()
			: base()
		{
            Style = new ClassDisplayStyle(
                        new FieldDefinition("Fio.Family", "Фамилия"),
                        new FieldDefinition("Fio.Name", "Имя"),
                        new FieldDefinition("Fio.Surname", "Отчество")
                    );
        }

        public override string Title
        {
            get
            {
                // The view must implement IWorkerListView, or this cast throws.
                return ((IWorkerListView)view).Title;
            }
        }

        protected override void ViewDoubleClickReactionNeeded(object sender, Spring.WinForms.Events.EventArgs<DtoWorkerGridItem> e)
        {
                ViewService.ShowWorker(e.Data.Id);
        }

    }
}
