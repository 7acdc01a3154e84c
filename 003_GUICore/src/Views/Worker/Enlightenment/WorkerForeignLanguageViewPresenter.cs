/*
 * Maintains a grid of a worker's foreign languages, each picked from dictionary string lists for
 * language and knowledge level. Every add, remove or item validation request reruns ValidateData
 * over all rows, which marks each row's errors in the grid, and the document is then flagged
 * dirty. A row fails when the injected validator reports errors or when its language already
 * appeared in an earlier row.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Client;

using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkerCard;
using Contracts.Services;

using Spring.Validation;
using Spring.WinForms.Events;

using VelneLin;

namespace GUI.Core.Views.Worker.Enlightenment
{
	public class WorkerForeignLanguageViewPresenter : BaseGridViewPresenter<DtoForeignLanguage>
	{
		private IDictionaryService dictionaryService;
		private IValidator validator;

		public IValidator DtoForeignLanguageValidator { set { validator = value; } }

		public WorkerForeignLanguageViewPresenter()
		{
			Style = new ClassDisplayStyle(new FieldDefinition("Language", "Иностранный язык", false,
				CellStyle.Dictionary, LanguagesDictionarySourceDelegate),
				new FieldDefinition("Knowledge", "Уровень знания языка", false, CellStyle.Dictionary, KnowledgeTypesDictionarySourceDelegate));
		}

		private IEnumerable KnowledgeTypesDictionarySourceDelegate()
		{
			return dictionaryService.GetStrings<LanguageKnowledgeType>();
		}

		private IEnumerable LanguagesDictionarySourceDelegate()
		{
			return dictionaryService.GetStrings<LanguageType>();
		}

		public IDictionaryService DictionaryService
		{
			set { dictionaryService = value; }
		}

		public override IBaseGridView<DtoForeignLanguage> View
		{
			set
			{
				base.View = value;
				if (view != null)
				{
					view.AddRecordToolStripItem.Image = IconService.GetBitmap("UserCommentAddIcon");
					view.AddRecordToolStripItem.ToolTipText = "Добавление нового иностранного языка";
					view.RemoveRecordToolStripItem.Image = IconService.GetBitmap("UserCommentRemoveIcon");
					view.RemoveRecordToolStripItem.ToolTipText = "Удаление выделенных иностранных языков";
					// Cell edits reach ValidateData through this event, so duplicates are
					// rechecked as soon as a language changes.
					view.NeedItemValidation += new EventHandler<EventArgs<DtoForeignLanguage>>(view_NeedItemValidation);
				}
			}
		}

		protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoForeignLanguage>> e)
		{
			view.RemoveObjects(e.Data);
			ValidateData();
			IsDirty = true;
		}

		protected override void ViewAddRecordClick(object sender, EventArgs e)
		{
			DtoForeignLanguage wl = new DtoForeignLanguage();
			view.AddObject(wl);
			ValidateData();
			IsDirty = true;
		}

		private void view_NeedItemValidation(object sender, EventArgs<DtoForeignLanguage> e)
		{
			ValidateData();
			IsDirty = true;
		}

		protected override bool DoValidation(ValidationErrors errors)
		{
			// A missing list counts as invalid; otherwise the result is the negation of
			// ValidateData's error flag.
			return view.DataList != null && !ValidateData();
		}

		private bool ValidateData()
		{
			bool isError = false;
			// Earlier marks are cleared first, because a row that was a duplicate may stop being
			// one after an edit or removal.
			view.ClearGridErrors();
			IList<LanguageType> lst = new List<LanguageType>();
			ValidationErrors vErrors;
			foreach (DtoForeignLanguage dl in view.DataList)
			{
				vErrors = new ValidationErrors();
				validator.Validate(dl, vErrors);
				if (dl.Language != null)
				{
					// Only later occurrences are flagged: with rows A, B, A the third row alone
					// gets DuplicateLanguage, and the first stays clean.
					if (lst.Contains(dl.Language))
					{
						vErrors.AddError("Language", new ErrorMessage("DuplicateLanguage"));
					}
					else lst.Add(dl.Language);
				}
				// Once any row fails the flag stays true, but the loop goes on so that every row
				// gets its own marks.
				isError = isError || !vErrors.IsEmpty;
				view.SetGridErrors(dl, vErrors);
			}
			return isError;
		}
	}
}
