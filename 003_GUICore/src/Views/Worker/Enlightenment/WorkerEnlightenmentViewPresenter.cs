/*
 * Presents the qualification and teaching page as an editable document with a fixed title; loading
 * accepts any object and keeps nothing from it.
 */
using Client;

using Contracts;
using Contracts.DTO.WorkerCard;

using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Enlightenment
{
	public class WorkerEnlightenmentViewPresenter : EditableDocument
	{
		private readonly IWorkerEnlightenmentView view;
		public WorkerEnlightenmentViewPresenter(IWorkerEnlightenmentView view)
			: base(view)
		{
			this.view = view;
		}

		private const string title = "Квалификация и преподавание";

		public override string Title
		{
			get { return title; }
		}

		protected override void ReallyLoadDocument(object obj)
		{
		}
	}
}
