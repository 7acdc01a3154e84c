/*
 * Presents the grid of out-of-class activity records inside a larger document, with column
 * captions, toolbar icons and privilege checks. Adding and editing both open the
 * "EditOutClassActivityView" modal editor on a DTO, which that editor fills in place. The grid is
 * marked dirty when a record is added or removed, or when an edit actually changes one of its four
 * fields. Loading needs read or view privilege, and editing needs write or edit privilege.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts;
using Contracts.DTO;
using Contracts.Exceptions;
using Spring.WinForms.Events;
using VelneLin;
using ActivityType = Contracts.DTO.Dictionaries.OutClassActivityType;
using ActivityPlaceType = Contracts.DTO.Dictionaries.OutClassActivityPlaceType;

namespace GUI.Core.Views.Lkarta.OutClassActivity
{
    public class OutClassActivityViewPresenter : BaseGridViewPresenter<DtoOutClassActivity>
    {
        public OutClassActivityViewPresenter()
        {
            // Each string names a DTO property and the caption of its grid column.
            this.Style = new ClassDisplayStyle(
                "Date:caption=Дата",
                "ActivityType:caption=Направление",
                "GroupName:caption=Название кружка, секции",
                "ActivityPlaceType:caption=Учреждение"
                );
        }

    	public IList<DtoOutClassActivity> OutClassActivities
    	{
			set { view.DataList = value; }
    	}
        public override IBaseGridView<DtoOutClassActivity> View
        {
            set
            {
                // The base setter runs first; icons and tooltips are applied only if the view
                // field is non-null afterwards.
                base.View = value;
            	if (view != null)
            	{
            		view.AddRecordToolStripItem.Image = (Image) IconService.GetBitmap("OutClassActivityAddIcon");
					view.AddRecordToolStripItem.ToolTipText = "Добавить внеклассную деятельность";
					view.RemoveRecordToolStripItem.Image = (Image) IconService.GetBitmap("OutClassActivityRemoveIcon");
					view.RemoveRecordToolStripItem.ToolTipText = "Удалить выбранные записи";
            	}
            }
        }

        #region overrides

        protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoOutClassActivity>> e)
        {
            // Removing rows counts as a change that needs saving.
            view.RemoveObjects(e.Data);
            IsDirty = true;
        }

        protected override void ViewAddRecordClick(object sender, System.EventArgs e)
        {
            DtoOutClassActivity newDetail = new DtoOutClassActivity();
            // The editor writes into newDetail; the record is added and the grid marked dirty only
            // when the dialog returns OK, so a cancelled add leaves the grid unchanged.
            if (ViewService.ShowModal("EditOutClassActivityView",
                                      newDetail, "Добавление записи") == DialogResult.OK)
            {
                view.AddObject(newDetail);
                IsDirty = true;
            }
        }

        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoOutClassActivity> e)
        {
            // Snapshot of the four editable fields taken before the editor can change e.Data in
            // place; it is never added to the grid, only compared afterwards.
            DtoOutClassActivity dto = new DtoOutClassActivity(-1, e.Data.Date, e.Data.ActivityType,
                                                              e.Data.GroupName, e.Data.ActivityPlaceType);
            if (Client.RemoteHostInfo.Instance.User.HasAnyPrivilege(
				LkartaPrivileges.WriteResidentOutClassActivity,
				LkartaPrivileges.EditResidentOutClassActivity))
            {
				// The dialog result is not checked; whether e.Data changed is found by comparing
				// it with the snapshot, with Equals covering dates that may be null.
				ViewService.ShowModal("EditOutClassActivityView",
									  e.Data, "Редактирование записи");

                // если новая дата, деятельность, название или учреждение, тогда документ будет сохраняться заново
                if (!(e.Data.ActivityPlaceType == dto.ActivityPlaceType &&
                      e.Data.ActivityType == dto.ActivityType &&
                      Equals(e.Data.Date, dto.Date) &&
                      e.Data.GroupName == dto.GroupName))
                {
                   IsDirty = true;
                }
            }
            // Runs whether or not the user was allowed to edit the record.
            base.ViewDoubleClickReactionNeeded(sender, e);
        }

		protected override void ReallyLoadDocument(object obj)
		{
			// A user with neither read nor view privilege gets an InsufficientPrivilegeException
			// instead of a loaded grid.
			if (Client.RemoteHostInfo.Instance.User.HasAnyPrivilege(
					LkartaPrivileges.ReadResidentOutClassActivity,
					LkartaPrivileges.ViewResidentOutClassActivity))
			{
				base.ReallyLoadDocument(obj);
			}
			else
			{
				throw new InsufficientPrivilegeException();
			}
		}
        #endregion
    }
}
