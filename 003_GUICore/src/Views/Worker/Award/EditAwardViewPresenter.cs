/*
 * Edits one worker award in a modal form. ReallyLoadDocument copies a DtoWorkerAward into the view
 * and fills the award-type list, and choosing a type refills the sub-type list from the dictionary
 * service. ReallySaveDocument copies the view back into that same object and returns it.
 * DictionaryService and AwardWorkerValidator must be set before a document is loaded or validated.
 */
using System;

using Client;

using Contracts.DTO.WorkerCard;
using Contracts.Services;

using GUI.Core.Documents;

using Spring.Validation;

namespace GUI.Core.Views.Worker.Award
{
	public class EditAwardViewPresenter : EditableDocument
	{
		private readonly IEditAwardView view;

		private const string title = "Добавление наград";
		private DtoWorkerAward award;
		private IValidator validator;
		private IDictionaryService dictionaryService;
		/// <summary>
		/// Cleared while ReallyLoadDocument fills the view, so any validation asked for in that
		/// half-filled state reports no errors.
		/// </summary>
		private bool validateEnabled = true;

		public IDictionaryService DictionaryService
		{
			get { return dictionaryService; }
			set { dictionaryService = value; }
		}

		public IValidator AwardWorkerValidator
		{
			set { validator = value; }
		}

		public EditAwardViewPresenter(IEditAwardView view)
			: base(view)
		{
			this.view = view;
			view.AwardTypeChanged += OnAwardTypeChanged;
		}

		private void OnAwardTypeChanged(object sender, EventArgs arg)
		{
			// With no type chosen, the sub-type list is emptied rather than left holding the
			// previous type's entries.
			if (view.WorkerAwardType != null)
				view.WorkerAwardSubList = dictionaryService.GetAwardSubList(view.WorkerAwardType.Value);
			else view.WorkerAwardSubList = new System.Collections.Generic.List<Contracts.DTO.Dictionaries.WorkerAwardSubType>();
		}

		protected override bool DoValidation(ValidationErrors errors)
		{
			if (validateEnabled)
			{				
					// A fresh DTO is filled, so validating never writes the view's values into the
					// loaded award; only ReallySaveDocument does that.
					DtoWorkerAward aw = new DtoWorkerAward();
					CollectInfo(aw);
					validator.Validate(aw, errors);
			}

			return errors.IsEmpty;
		}

		public override object ReallySaveDocument()
		{
			Validate(true);
			CollectInfo(award);
			return award;
		}

		private void CollectInfo(DtoWorkerAward aw)
		{
			aw.AwardType = view.WorkerAwardType;
			aw.AwardSubType = view.WorkerAwardSubType;
			aw.AwardDate = view.AwardDate;
			aw.DocumentDate = view.DocumentDate;
			aw.DocumentName = view.DocumentName.Trim();
			aw.DocumentNumber = view.DocumentNumber.Trim();
			aw.DocumentSeria = view.DocumentSeria.Trim();
		}

		public override string Title
		{
			get { return title; }
		}

		protected override void ReallyLoadDocument(object obj)
		{
			award = (DtoWorkerAward)obj;
			validateEnabled = false;
			view.WorkerAwardList = dictionaryService.GetEnum<Contracts.DTO.Dictionaries.WorkerAwardType,
				Contracts.DTO.Dictionaries.WorkerAwardTypeEx>();
			// Type is assigned before sub-type; if the view raises AwardTypeChanged on this
			// assignment, the sub-type list is refilled before the sub-type is set.
			view.WorkerAwardType = award.AwardType;
			view.WorkerAwardSubType = award.AwardSubType;
			view.AwardDate = award.AwardDate;
			view.DocumentDate = award.DocumentDate;
			view.DocumentName = award.DocumentName;
			view.DocumentNumber = award.DocumentNumber;
			view.DocumentSeria = award.DocumentSeria;
			validateEnabled = true;
		}
	}
}
