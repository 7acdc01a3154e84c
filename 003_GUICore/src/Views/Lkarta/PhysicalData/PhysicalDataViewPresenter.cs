/*
 * Shows a student's physical-development records (DtoPhysicalData) in a grid, relying on the base
 * grid presenter for binding and adding column captions, toolbar icons and add, edit and remove
 * handling. Adding and editing both open the modal "AddPhysicalDataView" dialog, which fills or
 * changes a DTO in place. Each change that alters the list or a record sets IsDirty, which is how
 * unsaved work is signalled. Loading is gated by privileges: users without view or dump-read
 * rights get an exception, and the grid stays read-only unless the user may edit.
 */
using System;
using System.Collections.Generic;
using Contracts;
using Contracts.DTO;
using Contracts.Exceptions;
using Contracts.Utils;
using Client;
using VelneLin;
using Spring.WinForms;
using Spring.WinForms.Events;
using System.Windows.Forms;

namespace GUI.Core.Views.Lkarta.PhysicalData
{
	/// <summary>
	/// Presenter для контрола работы с данными о физическом развитии.
	/// </summary>
	public class PhysicalDataViewPresenter : BaseGridViewPresenter<DtoPhysicalData>
	{
		/// <summary>
		/// Данные для редактирования/отображения.
		/// </summary>
		public IList<DtoPhysicalData> PhysicalDatas { get { return view.DataList; } set { view.DataList = value; } }

		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		public PhysicalDataViewPresenter()
		{
			// Each string maps a DtoPhysicalData property to a grid column header in the form
			// "Property:caption=Text"; HasChronicalDecease is not among them.
			Style = new ClassDisplayStyle				
				(
                "Date:caption=Дата записи",                    
				"Vision:caption=Зрение",
				"HealthGroupType:caption=Группа здоровья",
				"PtLessonGroupType:caption=Физкульт. группа",
				"Height:caption=Рост(см)",
				"Weight:caption=Вес(кг)",
				"HearingType:caption=Слух",
				"SpeechDefectType:caption=Дефекты речи",
				"BearingType:caption=Нарушение осанки"                
				);			
		}

		/// <summary>
		/// Связать с view и настроить свойства контрола
		/// </summary>
		public override IBaseGridView<DtoPhysicalData> View
		{
			set
			{
				// The base setter has to run first because it assigns the view field that the
				// lines below read; the null check covers a null being passed in.
				base.View = value;
				if (view != null)
				{
					view.AddRecordToolStripItem.Image = IconService.GetBitmap("PhysicalDataAddIcon");
					view.AddRecordToolStripItem.ToolTipText = "Добавление записи";
					view.RemoveRecordToolStripItem.Image = IconService.GetBitmap("PhysicalDataRemoveIcon");
					view.RemoveRecordToolStripItem.ToolTipText = "Удаление выбранных записей";
				}
			}
		}

		/// <summary>
		/// Вызывается для отображения и редактирования данных о физическом развитии.
		/// </summary>
		protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoPhysicalData> e)
		{
			// A snapshot of the record's current values is taken because the modal dialog edits
			// e.Data in place. The id is -1 since only the field values are compared afterwards.
			var oldData = new DtoPhysicalData(
				-1, 
				e.Data.Date, 
				e.Data.Height, 
				e.Data.Weight, 
				e.Data.Vision, 
				e.Data.HasChronicalDecease,
				e.Data.HealthGroupType, 
				e.Data.PtLessonGroupType, 
				e.Data.HearingType, 
				e.Data.BearingType, 
				e.Data.SpeechDefectType
				);
			// Users without the edit privilege get no dialog, but the base handler below still
			// runs for them.
			if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.CanEditPhysicalData))
			{
				ViewService.ShowModal("AddPhysicalDataView", e.Data, "Редактирование данных");
				// The dialog's result is ignored, so only a field-by-field comparison with the
				// snapshot decides dirtiness. For example, Height changing from 150 to 152 sets
				// IsDirty, while closing the dialog with nothing changed leaves IsDirty as it was.
				if (! (e.Data.BearingType == oldData.BearingType &&
					 e.Data.Date == oldData.Date &&
					 e.Data.HasChronicalDecease == oldData.HasChronicalDecease &&
					 e.Data.HealthGroupType == oldData.HealthGroupType &&
					 e.Data.HearingType == oldData.HearingType &&
					 e.Data.Height == oldData.Height &&
					 e.Data.Weight == oldData.Weight &&
					 e.Data.PtLessonGroupType == oldData.PtLessonGroupType &&
					 e.Data.SpeechDefectType == oldData.SpeechDefectType &&
					 e.Data.Vision == oldData.Vision))
					IsDirty = true;
			}

			base.ViewDoubleClickReactionNeeded(sender, e);
		}

		/// <summary>
		/// Вызывается для добавления новых данных о физическом развитии.
		/// </summary>
		protected override void ViewAddRecordClick(object sender, EventArgs e)
		{
			const string title = "Создание новой записи";
			// The dialog fills this empty DTO; it reaches the grid only on OK, so a cancelled
			// dialog discards it.
			var tmp = new DtoPhysicalData();
			if (ViewService.ShowModal("AddPhysicalDataView", tmp, title) == DialogResult.OK)
			{
				view.AddObject(tmp);
				IsDirty = true;
			}
		}

		/// <summary>
		/// Вызывается для удаления данных о физическом развитии.
		/// </summary>
		protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoPhysicalData>> e)
		{
			// IsDirty is set no matter how many records were passed in.
			view.RemoveObjects(e.Data);
			IsDirty = true;
		}

		protected override void ReallyLoadDocument(object obj)
		{
			// Either the view privilege or the dump-read privilege is enough to load the records.
			if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.CanViewPhysicalData, Privilege.CanReadPhysicalDbDump))
			{
				base.ReallyLoadDocument(obj);
				// This is set after the base load, so the grid is editable only for holders of
				// CanEditPhysicalData.
				view.ReadOnly = ! RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.CanEditPhysicalData);
			}
			else
				throw new InsufficientPrivilegeException();
		}

	}
}
