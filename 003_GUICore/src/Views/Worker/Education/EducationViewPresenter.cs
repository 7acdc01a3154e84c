/*
 * Serves as the titled education document that holds the education views. Loading does nothing and
 * saving throws, so this document itself must never be saved.
 */
using System;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Education
{
	public class EducationViewPresenter : EditableDocument
	{
		private readonly IEducationView view;

		public EducationViewPresenter(IEducationView view) : base(view)
		{
			this.view = view;
		}

		public override object ReallySaveDocument()
		{
			throw new NotImplementedException("EducationViewPresenter только контейнер для вьюх");
		}

		private readonly string title = "Образование";

		public override string Title
		{
			get { return title; }
		}

		protected override void ReallyLoadDocument(object obj)
		{
		}
	}
}
