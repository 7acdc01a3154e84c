/*
 * Editable grid of a student's achievements. The Achievements property reads and writes the view's
 * list directly. Adding opens an edit dialog on a new DtoAchievment and appends it only on OK;
 * removing drops the selected rows. A double-click edits a row in place and marks the grid dirty
 * only when a field changed. Loading and editing need one of two achievement privileges, and a
 * load without them throws InsufficientPrivilegeException.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Exceptions;
using GUI.Core.Services;
using Spring.WinForms.Events;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;

namespace GUI.Core.Views.Lkarta.Achievment
{
    public class AchievementViewPresenter : BaseGridViewPresenter<DtoAchievment>
    {
        public AchievementViewPresenter()
        {
            // Each string names a property and its column caption, in display order.
            Style = new ClassDisplayStyle("ActionDate:caption=Дата", "ActionType:caption=Вид мероприятия", "Subject:caption=Предмет", "ResultType:caption=Результат", "LevelType:caption=Уровень");
        }

        public IList<DtoAchievment> Achievements
        {
            get { return view.DataList; }
            set { view.DataList = value; }
        }

        public override IBaseGridView<DtoAchievment> View
        {
            set
            {
                base.View = value;
                // A null view skips the toolbar setup.
                if (view != null)
                {
                    view.AddRecordToolStripItem.Image = IconService.GetBitmap("AchievementAddIcon");
                    view.AddRecordToolStripItem.ToolTipText = "Добавление нового достижения";
                    view.RemoveRecordToolStripItem.Image = IconService.GetBitmap("AchievementRemoveIcon");
                    view.RemoveRecordToolStripItem.ToolTipText = "Удаление выделенных достижений";
                }
            }
        }

        protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoAchievment>> e)
        {
            // Only the view's list changes here; IsDirty records that it now differs from what was
            // loaded.
            view.RemoveObjects(e.Data);
            IsDirty = true;
        }

        protected override void ViewAddRecordClick(object sender, System.EventArgs e)
        {
            DtoAchievment achieve = new DtoAchievment();
            // Cancelling drops the new object, and the grid stays clean.
            if (ViewService.ShowModal("EditAchievementView", achieve, "Добавление достижения") == DialogResult.OK)
            {
                view.AddObject(achieve);
                IsDirty = true;
            }
        }

        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoAchievment> e)
        {
            // Snapshot taken before editing, because the dialog edits e.Data in place. Dictionary
            // fields (each may be empty) are compared by Text, so picking an item with the same
            // Text counts as no change.
            DtoAchievment clone = new DtoAchievment(-1, e.Data.ActionDate, e.Data.Subject, e.Data.LevelType,
                e.Data.ResultType, e.Data.ActionType);
            // Without either privilege no dialog opens and nothing becomes dirty, but the base
            // handler below still runs.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.LkartaAchievements, Privilege.LkartaForUchViewAchievements))
            {
                ViewService.ShowModal("EditAchievementView", e.Data, "Редактирование достижения");
                // The dialog's result is not checked; dirtiness comes only from comparing the
                // fields with the snapshot.
                if (e.Data.ActionDate != clone.ActionDate || !Equals(e.Data.ActionType, clone.ActionType) || !Equals(e.Data.LevelType, clone.LevelType)
                    || !Equals(e.Data.ResultType, clone.ResultType) || e.Data.Subject != clone.Subject)
                    IsDirty = true;
            }
            // The base handling runs in every case, after any edit.
            base.ViewDoubleClickReactionNeeded(sender, e);
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // Loading is refused with an exception rather than showing an empty grid.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.LkartaAchievements, Privilege.LkartaForUchViewAchievements))
            {
                base.ReallyLoadDocument(obj);
            }
            else
                throw new InsufficientPrivilegeException();
        }
    }
}
