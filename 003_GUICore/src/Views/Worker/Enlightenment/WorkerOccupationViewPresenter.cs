/*
 * Maintains a grid of a worker's occupations, one of which is kept as the main one. Adding a row
 * to an empty list makes it main, an edit that leaves no row main makes the edited row main, and
 * ticking a second row clears the others. Removal refuses the main row with a warning. Each edited
 * row is validated alone, while DoValidation checks every row and merges their errors into the
 * shared collection.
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
	public class WorkerOccupationViewPresenter : BaseGridViewPresenter<DtoOccupation>
	{
		public IDictionaryService DictionaryService { private get; set; }

		public IValidator DtoOccupationValidator { private get; set; }

		public WorkerOccupationViewPresenter()
		{
			Style = new ClassDisplayStyle(new FieldDefinition("OccupationType", "Профессия", false,
				CellStyle.Dictionary, DictionarySourceDelegate, System.Windows.Forms.ComboBoxStyle.DropDown),
				"IsMain:Caption=Основная;r=false;Bool=CheckBox",
				new FieldDefinition("Okpdtr", "ОКПДТР", true, CellStyle.Ordinal));
		}

		private IEnumerable DictionarySourceDelegate()
		{
			return DictionaryService.GetStrings<OccupationType>();
		}

		public override IBaseGridView<DtoOccupation> View
		{
			set
			{
				base.View = value;
				if (view != null)
				{
					view.AddRecordToolStripItem.Image = IconService.GetBitmap("AchievementAddIcon");
					view.AddRecordToolStripItem.ToolTipText = "Добавление новой профессии";
					view.RemoveRecordToolStripItem.Image = IconService.GetBitmap("AchievementRemoveIcon");
					view.RemoveRecordToolStripItem.ToolTipText = "Удаление выделенных профессий";
					view.NeedItemValidation += new EventHandler<EventArgs<DtoOccupation>>(view_NeedItemValidation);
				}
			}
		}

		private void view_NeedItemValidation(object sender, EventArgs<DtoOccupation> e)
		{
			ValidationErrors vErrors = new ValidationErrors();
			//Если это первая должность -- она становится основной			
			long mainCount = 0;
			foreach (DtoOccupation rb in view.DataList)
			{
				if (rb.IsMain)
					mainCount++;
			}
			// Unticking the only main row gives a count of zero, so that row is ticked back and
			// the list keeps a main row.
			if (mainCount == 0)
				e.Data.IsMain = true;

			// With A main and B just ticked, mainCount is 2 and B is main, so A is cleared and B
			// stays the only main row.
			if (mainCount > 1 && e.Data.IsMain)
			{
				foreach (DtoOccupation ro in view.DataList)
				{
					if (ro != e.Data)
					{
						ro.IsMain = false;
					}
				}
			}
			// Repaints so that cleared or restored check boxes show at once.
			view.InvalidateGrid();
			DtoOccupationValidator.Validate(e.Data, vErrors);
			view.SetGridErrors(e.Data, vErrors);
			IsDirty = true;
		}

		protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoOccupation>> e)
		{
			foreach (DtoOccupation ro in e.Data)
			{
				if (ro.IsMain)
				{
					System.Windows.Forms.MessageBox.Show("Основная профессия не может быть удалена", "КИАСУО",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					// Only the first main row found is dropped from the selection, and the loop
					// stops here because the collection has just been changed.
					e.Data.Remove(ro);
					break;
				}
			}
			view.RemoveObjects(e.Data);
			IsDirty = true;
		}

		protected override void ViewAddRecordClick(object sender, EventArgs e)
		{
			DtoOccupation ro = new DtoOccupation();
			if (view.DataList.Count == 0)
			{
				ro.IsMain = true;
			}
			view.AddObject(ro);
			IsDirty = true;
		}

		protected override bool DoValidation(ValidationErrors errors)
		{
			bool isError = false;
			if (view.DataList != null)
			{
				bool b;
				foreach (DtoOccupation ro in view.DataList)
				{
					// Each row is validated into its own error collection, which is then merged
					// into the shared one, so each row is given only its own errors.
					ValidationErrors rowErrors = new ValidationErrors();
					b = DtoOccupationValidator.Validate(ro, rowErrors);
					errors.MergeErrors(rowErrors);
					// The flag latches true on the first failing row; later rows are still
					// validated and marked.
					if (!isError && !b)
						isError = true;
					view.SetGridErrors(ro, rowErrors);
				}
			}
			// With no list at all, the method reports success.
			return !isError;
		}
	}
}
