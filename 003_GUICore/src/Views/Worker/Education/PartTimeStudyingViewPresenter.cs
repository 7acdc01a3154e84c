/*
 * Edits a worker's part-time studying records as grid rows and checks them with an injected
 * validator. The constructor builds six columns: four take string lists from the dictionary
 * service, and one takes key/text items from GetEnum. Setting View sets up the toolbar buttons and
 * subscribes per-row validation. Edits, additions and removals mark the presenter dirty, and
 * DoValidation rechecks all rows, keeping each row's errors separate.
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
using System;

namespace GUI.Core.Views.Worker.Education
{
	public class PartTimeStudyingViewPresenter : BaseGridViewPresenter<DtoPartTimeStudying>
	{
		/// <summary>
		/// This field is read only when a column delegate runs, so it must be set before the grid
		/// fills its drop-downs, or the calls throw on null.
		/// </summary>
		private IDictionaryService dictionaryService;

		public IDictionaryService DictionaryService
		{
			set { dictionaryService = value; }
		}

		private IValidator partTimeStudyingValidator;

		public IValidator PartTimeStudyingValidator
		{
			set { partTimeStudyingValidator = value; }
		}

		public PartTimeStudyingViewPresenter()
		{
			// This column is built apart so that its width can be set before it is passed in.
			FieldDefinition speciality = new FieldDefinition("Speciality", "Специальность", false, CellStyle.Dictionary, specializationSourceDelegate, ComboBoxStyle.DropDown);
			speciality.Width = 300;
			// The EducationBefore column binds through the Key and Text members of the GetEnum
			// items, unlike the plain string lists the other dictionary columns use.
			Style = new ClassDisplayStyle(
				new FieldDefinition("StudyingIn", "Место учебы", false, CellStyle.Dictionary, PostGraduateEducationSourceDelegate, ComboBoxStyle.DropDown),
				new FieldDefinition("CollegeName", "Учебное заведение", false, CellStyle.Dictionary, studiedInSourceDelegate, ComboBoxStyle.DropDown),
				speciality,
				"Course:caption=Курс;r=false",
				"EnteringYear:caption=Год поступления в УЗ;r=false",
				new FieldDefinition("EducationBefore", "Образование до поступления в УЗ", false, CellStyle.Dictionary, educationTypeSourceDelegate, "Key", "Text")
				);
			// Index 2 counts from zero, so it names the speciality column, which was already given
			// 300 above. This assignment runs afterwards and sets that column again.
			Style[2].Width = 220;
		}

		private IEnumerable educationTypeSourceDelegate()
		{
			return dictionaryService.GetEnum<EducationType, EducationTypeEx>();
		}

		private IEnumerable specializationSourceDelegate()
		{
			return dictionaryService.GetStrings<Specialization>();
		}

		private IEnumerable studiedInSourceDelegate()
		{
			return dictionaryService.GetStrings<EducatedIn>();
		}

		private IEnumerable PostGraduateEducationSourceDelegate()
		{
			return dictionaryService.GetStrings<PostGraduateEducationType>();
		}

		public override IBaseGridView<DtoPartTimeStudying> View
		{
			set
			{
				base.View = value;
				// This is checked after base.View assigns the field, so a null view gets no icons,
				// tooltips or handler.
				if(view != null)
				{
					view.AddRecordToolStripItem.Image = IconService.GetBitmap("BookAddIcon");
					view.AddRecordToolStripItem.ToolTipText = "Добавление данных об обучении без отрыва от производства";
					view.RemoveRecordToolStripItem.Image = IconService.GetBitmap("BookRemoveIcon");
					view.RemoveRecordToolStripItem.ToolTipText = "Удаление данных об обучении без отрыва от производства";
					view.NeedItemValidation += OnNeedValidation;
				}
			}
		}

		private void OnNeedValidation(object sender, EventArgs<DtoPartTimeStudying> e)
		{
			// Each call starts with empty errors, so only this row's problems go to SetGridErrors.
			// The Validate result is not used here.
			ValidationErrors errors = new ValidationErrors();
			partTimeStudyingValidator.Validate(e.Data, errors);
			view.SetGridErrors(e.Data, errors);
			IsDirty = true;
		}

		protected override bool DoValidation(ValidationErrors errors)
		{
			// The flag only moves from false to true, and every row is still validated and marked.
			// For two rows where only the first fails, it returns false and both rows get their
			// own errors shown. A null list returns true.
			var invalid = false;
			if(view.DataList != null)
			{
				foreach(DtoPartTimeStudying partTimeStudying in view.DataList)
				{
					ValidationErrors rowErrors = new ValidationErrors();
					var isValidRecord = partTimeStudyingValidator.Validate(partTimeStudying, rowErrors);
					if(!invalid && !isValidRecord)
						invalid = true;
					// Each row is shown only its own errors; all errors build up in the shared collection.
					errors.MergeErrors(rowErrors);
					view.SetGridErrors(partTimeStudying, rowErrors);
				}
			}
			return !invalid;
		}

		protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoPartTimeStudying>> e)
		{
			view.RemoveObjects(e.Data);
			IsDirty = true;
		}

		protected override void ViewAddRecordClick(object sender, System.EventArgs e)
		{
			view.AddObject(new DtoPartTimeStudying());
			IsDirty = true;
		}
	}
}
