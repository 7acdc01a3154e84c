/*
 * Shows a worker's awards in a grid and marks the document dirty when rows are added, removed or
 * changed. Adding opens the EditAwardView dialog on a new DTO. Double-clicking edits the row in
 * place through the same dialog after a read-only and privilege check, and compares the row with a
 * snapshot to decide whether anything changed. The award-type column draws its choices from the
 * dictionary service, which must be set before the grid asks for them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Client;

using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkerCard;
using Contracts.Services;

using Spring.WinForms.Events;

using VelneLin;

namespace GUI.Core.Views.Worker.Award
{
	public class WorkerAwardViewPresenter : BaseGridViewPresenter<DtoWorkerAward>
	{
		private IDictionaryService dictionaryService;		

		public IDictionaryService DictionaryService
		{
			set { dictionaryService = value; }
		}

		public WorkerAwardViewPresenter()
		{
			Style = new ClassDisplayStyle(new FieldDefinition("AwardType", "Вид награды", true, CellStyle.Dictionary,
				DictionarySourceDelegate, "Key", "Text"),

				"AwardSubType: caption = Наименование награды", "AwardDate: caption = Дата", "DocumentName:caption=Документ ",
				"DocumentDate:caption=Дата выдачи документа", "DocumentSeria:caption=Серия", "DocumentNumber:caption=Номер");

		}

		private IEnumerable DictionarySourceDelegate()
		{
			return dictionaryService.GetEnum<WorkerAwardType, WorkerAwardTypeEx>();
		}

		public IList<DtoWorkerAward> Awards
		{
			set { view.DataList = value; }
		}

		public override IBaseGridView<DtoWorkerAward> View
		{
			set
			{
				// The base setter stores the view, and the toolbar icons and tooltips are set only
				// once a non-null view is present.
				base.View = value;

				if (view != null)
				{										
					view.AddRecordToolStripItem.Image = IconService.GetBitmap("AwardAddIcon");
					view.AddRecordToolStripItem.ToolTipText = "Добавление награды";				

					view.RemoveRecordToolStripItem.Image = IconService.GetBitmap("AwardRemoveIcon");
					view.RemoveRecordToolStripItem.ToolTipText = "Удаление выбранных наград";
				}
			}
		}

		protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoWorkerAward>> e)
		{
			view.RemoveObjects(e.Data);
			IsDirty = true;
		}

		protected override void ViewAddRecordClick(object sender, System.EventArgs e)
		{
			DtoWorkerAward aw = new DtoWorkerAward();
			// The new award is kept only when the dialog closes with OK; on any other result
			// nothing is added and the dirty flag is left as it was.
			if (ViewService.ShowModal("EditAwardView", aw, "Добавление награды") == DialogResult.OK)
			{
				view.AddObject(aw);
				IsDirty = true;
			}
		}

		protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoWorkerAward> e)
		{
			if (!IsReadOnly)
			{

				if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.PageCommunicationEditWorkerAwards,
					Privilege.WindowCommunicationEditWorkerAwards))
				{

					// The snapshot is copied field by field before the dialog edits e.Data in
					// place, so the two can be compared afterwards.
					DtoWorkerAward oldDto = new DtoWorkerAward(e.Data.AwardDate, e.Data.DocumentName, e.Data.DocumentDate,
						e.Data.DocumentSeria, e.Data.DocumentNumber, e.Data.AwardType.Value, e.Data.AwardSubType);

					ViewService.ShowModal("EditAwardView", e.Data, "Редактирование награды");

					// Sub-types are compared by their Text, so two distinct sub-type objects with
					// the same text count as unchanged and do not set the dirty flag.
					if ((oldDto.AwardDate != e.Data.AwardDate) ||
						(((BaseDtoDictionaryItem)oldDto.AwardSubType).Text != ((BaseDtoDictionaryItem)e.Data.AwardSubType).Text) ||
						(oldDto.AwardType != e.Data.AwardType) || (oldDto.DocumentDate != e.Data.DocumentDate) ||
						(oldDto.DocumentName != e.Data.DocumentName) || (oldDto.DocumentNumber != e.Data.DocumentNumber) ||
						(oldDto.DocumentSeria != e.Data.DocumentSeria))

						IsDirty = true;

					base.ViewDoubleClickReactionNeeded(sender, e);
				}
			}
		}
	}
}
