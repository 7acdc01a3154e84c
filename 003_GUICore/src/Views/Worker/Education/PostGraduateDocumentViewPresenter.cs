/*
 * Edits a worker's postgraduate education documents as grid rows and checks them with an injected
 * validator. The constructor lays out nine columns: four take their choices from the dictionary
 * service, and one is a date column. Setting View sets up the add and remove buttons and
 * subscribes per-row validation. Row checks, additions and removals mark the presenter dirty, and
 * DoValidation validates every row in one pass.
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
	public class PostGraduateDocumentViewPresenter : BaseGridViewPresenter<DtoPostGraduateDocument>
	{
		/// <summary>
		/// The source delegates read this field lazily, so it must be injected before any
		/// dictionary column asks for its items, or the call throws on null.
		/// </summary>
		private IDictionaryService dictionaryService;

		public IDictionaryService DictionaryService
		{
			set { dictionaryService = value; }
		}

		private IValidator postGraduateDocumentValidator;

		public IValidator PostGraduateDocumentValidator
		{
			set { postGraduateDocumentValidator = value; }
		}

		public PostGraduateDocumentViewPresenter()
		{
			// The document type column alone uses DropDownList, which limits input to the listed
			// items, while the other dictionary columns accept typed text. DocumentDate is shown
			// in date format.
			Style = new ClassDisplayStyle(
				new FieldDefinition("Institution", "Учебное заведение", false, CellStyle.Dictionary, studiedInSourceDelegate, ComboBoxStyle.DropDown),
				new FieldDefinition("PostGraduateType", "Образование", false, CellStyle.Dictionary, postGraduateEducationSourceDelegate, ComboBoxStyle.DropDown),
				new FieldDefinition("EducationDocumentType", "Документ", false, CellStyle.Dictionary, educationDocumentSourceDelegate, ComboBoxStyle.DropDownList),
				"DocumentSeria:caption=Серия документа;r=false",
				"DocumentNumber:caption=Номер Документа;r=false",
				new FieldDefinition("DocumentDate", "Дата выдачи", false, CellStyle.Ordinal, DateTimeFormat.Date),
				new FieldDefinition("Specialization", "Специальность", false, CellStyle.Dictionary, specializationSourceDelegate, ComboBoxStyle.DropDown),
				"OKIN:caption=Код по ОКИН;r=false",
				"GraduateYear:caption=Год окончания;r=false");
			// Index 6 counts from zero over the columns above, so it names the Specialization
			// column.
			Style[6].Width = 220;
		}

		private IEnumerable specializationSourceDelegate()
		{
			return dictionaryService.GetStrings<Specialization>();
		}

		private IEnumerable educationDocumentSourceDelegate()
		{
			return dictionaryService.GetStrings<EducationDocumentType>();
		}

		private IEnumerable postGraduateEducationSourceDelegate()
		{
			return dictionaryService.GetStrings<PostGraduateEducationType>();
		}

		private IEnumerable studiedInSourceDelegate()
		{
			return dictionaryService.GetStrings<EducatedIn>();
		}

		public override IBaseGridView<DtoPostGraduateDocument> View
		{
			set
			{
				base.View = value;
				// A null view assigned through base.View skips the decoration and the subscription
				// below.
				if(view != null)
				{
					view.AddRecordToolStripItem.Image = IconService.GetBitmap("BookAddIcon");
					view.AddRecordToolStripItem.ToolTipText = "Добавление документа о послевузовском образовании";
					view.RemoveRecordToolStripItem.Image = IconService.GetBitmap("BookRemoveIcon");
					view.RemoveRecordToolStripItem.ToolTipText = "Удаление документа о послевузовском образовании";
					view.NeedItemValidation += OnNeedValidation;
				}
			}
		}

		private void OnNeedValidation(object sender, EventArgs<DtoPostGraduateDocument> e)
		{
			ValidationErrors errors = new ValidationErrors();
			// The errors go into a new collection, so what this row shows holds nothing from the
			// other rows.
			postGraduateDocumentValidator.Validate(e.Data, errors);
			view.SetGridErrors(e.Data, errors);
			IsDirty = true;
		}

		protected override bool DoValidation(ValidationErrors errors)
		{
			var invalid = false;
			if(view.DataList != null)
			{
				foreach(DtoPostGraduateDocument postGraduateDocument in view.DataList)
				{
					ValidationErrors rowErrors = new ValidationErrors();
					// OR-ing in each row's failure keeps the flag set once any row fails. For rows
					// valid, invalid, valid, the flag becomes true at the second row, and the
					// third row is still validated and marked.
					invalid |= !postGraduateDocumentValidator.Validate(postGraduateDocument, rowErrors);
					// Each row receives only its own errors; all errors build up in the shared collection.
					errors.MergeErrors(rowErrors);
					view.SetGridErrors(postGraduateDocument, rowErrors);
				}
			}
			// With no rows or a null list, the flag never changes, so this returns true.
			return !invalid;
		}

		protected override void ViewAddRecordClick(object sender, System.EventArgs e)
		{
			view.AddObject(new DtoPostGraduateDocument());
			IsDirty = true;
		}

		protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoPostGraduateDocument>> e)
		{
			view.RemoveObjects(e.Data);
			IsDirty = true;
		}
	}
}
