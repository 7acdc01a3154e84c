/*
 * Edits a worker's education documents as grid rows and checks them with an injected validator.
 * The constructor defines the columns, and three of them draw their choices from the injected
 * dictionary service through private delegates. Setting View sets up the add and remove buttons
 * and subscribes per-row validation. Row checks, additions and removals all mark the presenter
 * dirty, and DoValidation rechecks every row in one pass.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkerCard;
using Contracts.Services;
using Spring.Validation;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.Worker.Education
{
	public class EducationDocumentsViewPresenter : BaseGridViewPresenter<DtoEducationDocument>
	{
		/// <summary>
		/// Each column delegate reads this field when it runs, so it must be set before the grid
		/// asks for its lists, or those calls throw on null.
		/// </summary>
		private IDictionaryService dictionaryService;

		public IDictionaryService DictionaryService
		{
			set { dictionaryService = value; }
		}

		private IValidator educationDocumentValidator;

		public IValidator EducationDocumentValidator
		{
			set { educationDocumentValidator = value; }
		}

		public EducationDocumentsViewPresenter()
		{
			// The dictionary columns use ComboBoxStyle.DropDown, so the user may type a value that
			// is not in the list. The other fields use the short string form of a definition.
			Style = new ClassDisplayStyle(
				new FieldDefinition("StudiedIn", "Учебное заведение", false, CellStyle.Dictionary, studiedInSourceDelegate, ComboBoxStyle.DropDown),
				new FieldDefinition("EducationDocType", "Документ", false, CellStyle.Dictionary, documentTypeSourceDelegate, ComboBoxStyle.DropDown),
				"DocumentSeria:caption=Серия диплома;r=false",
				"DocumentNumber:caption=Номер диплома;r=false",
				"Qualification:caption=Квалификация;r=false",
				new FieldDefinition("Specialization", "Специализация", false, CellStyle.Dictionary, specializationSourceDelegate, ComboBoxStyle.DropDown),
				"GraduateYear:caption=Год окончания;r=false");
		}

		private IEnumerable studiedInSourceDelegate()
		{
			return dictionaryService.GetStrings<EducatedIn>();
		}

		private IEnumerable documentTypeSourceDelegate()
		{
			return dictionaryService.GetStrings<EducationDocType>();
		}

		private IEnumerable specializationSourceDelegate()
		{
			return dictionaryService.GetStrings<Specialization>();
		}

		public override IBaseGridView<DtoEducationDocument> View
		{
			set
			{
				base.View = value;
				// This reads the field after base.View has assigned it, so assigning null skips
				// the toolbar setup and the validation subscription.
				if(view != null)
				{
					view.AddRecordToolStripItem.Image = IconService.GetBitmap("BookAddIcon");
					view.AddRecordToolStripItem.ToolTipText = "Добавление документа об образовании";
					view.RemoveRecordToolStripItem.Image = IconService.GetBitmap("BookRemoveIcon");
					view.RemoveRecordToolStripItem.ToolTipText = "Удаление документа об образовании";
					view.NeedItemValidation += OnNeedValidation;
				}
			}
		}

		private void OnNeedValidation(object sender, EventArgs<DtoEducationDocument> e)
		{
			// A fresh collection keeps other rows' errors out of what is shown for this row. The
			// validator's return value is ignored, and only the errors it fills are used.
			ValidationErrors errors = new ValidationErrors();
			educationDocumentValidator.Validate(e.Data, errors);
			view.SetGridErrors(e.Data, errors);
			IsDirty = true;
		}

		protected override bool DoValidation(ValidationErrors errors)
		{
			// Once a row fails, the flag stays set, but the loop still runs so every row gets its
			// errors shown. For rows A valid, B invalid and C valid, it returns false with B
			// marked. A null or empty list returns true.
			var invalid = false;
			if(view.DataList != null)
			{
				foreach(DtoEducationDocument educationDocument in view.DataList)
				{
					ValidationErrors rowErrors = new ValidationErrors();
					var isValidRecord = educationDocumentValidator.Validate(educationDocument, rowErrors);
					if(!invalid && !isValidRecord)
						invalid = true;
					// Each row is passed only its own errors; all errors build up in the shared collection.
					errors.MergeErrors(rowErrors);
					view.SetGridErrors(educationDocument, rowErrors);
				}
			}
			return !invalid;
		}

		protected override void ViewAddRecordClick(object sender, System.EventArgs e)
		{
			view.AddObject(new DtoEducationDocument());
			IsDirty = true;
		}

		protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoEducationDocument>> e)
		{
			view.RemoveObjects(e.Data);
			IsDirty = true;
		}
	}
}
