/*
 * Lists a student's awards in the shared grid presenter, with date, name, issuer and reason
 * columns and award icons on the add and remove buttons. Adding opens AddAwardView on a new award
 * and inserts it only after OK. Removing skips awards created by an order and warns about them.
 * Double-clicking opens the same dialog for editing when write privileges allow, then marks the
 * document dirty if any field changed. Loading requires one of two read privileges.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.Exceptions;
using Contracts.Utils;
using GUI.Core.Documents;
using GUI.Core.Services;
using Spring.Context;
using Spring.Validation.Actions;
using Spring.WinForms.Events;

namespace GUI.Core.Views.Lkarta.Award
{
    public class AwardViewPresenter : BaseGridViewPresenter<DtoAward>
    {
        #region Установки
        // Структура данных для вывода на экран
        public IList<DtoAward> Awards
        {
            // Passes the list straight to the view's data source.
            set { view.DataList = value; }
        }
        #endregion

        #region Конструктор
        public AwardViewPresenter()
        {
            Style = new VelneLin.ClassDisplayStyle(new[] { 
                    "AwardDate: caption = Дата",
                    "Name:caption=Наименование",
                    "GivenBy:caption=Кем выдана",
                    "Reason:caption=Основание" });
        }
        #endregion

        public override IBaseGridView<DtoAward> View
        {
            set
            {
                // The base sets the view first; icons and tooltips are applied only when a view
                // was actually assigned.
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

        #region Переопределенные методы
        // Обработчик клика на кнопку удаления выделенных наград
        protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoAward>> e)
        {
            // A copy is filtered, so the collection carried by the event is left unchanged.
            var toBedeleted = new List<DtoAward>(e.Data);

            bool foundCreatedByOrder = false;

            // Drops order-created awards and records whether any were found. For example, three
            // selected with one from an order gives one warning and two removals.
            toBedeleted.RemoveAll(obj =>
                {
                    foundCreatedByOrder = foundCreatedByOrder || obj.CreatedByOrder;
                    return obj.CreatedByOrder;
                }
            );


            if (foundCreatedByOrder)
            {
                MessageBox.Show(
                    "Награды созданные приказом не будут удалены",
                    "КИАСУО",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            view.RemoveObjects(toBedeleted);

            // Set even if every selected award was skipped.
            IsDirty = true;
        }

        // Обработчик добавления элемента
        protected override void ViewAddRecordClick(object sender, EventArgs e)
        {
            var newAward = new DtoAward();

            // The award is added only on OK; on any other result the new object is discarded.
            if (ViewService.ShowModal("AddAwardView", newAward, "Добавление награды") == DialogResult.OK)
            {
                view.AddObject(newAward);
                IsDirty = true;
            }
        }

        // Обработчик редактирования элемента
        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoAward> e)
        {
            // A copy of the five compared fields, taken before editing, because the dialog changes
            // e.Data in place; the id value is not compared.
            var testAward = new DtoAward(-1, e.Data.Name, e.Data.AwardDate, e.Data.GivenBy, e.Data.Reason, e.Data.CreatedByOrder);

            // Either privilege is enough to edit. Without one, no dialog opens, but the base
            // handler below still runs.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(
                Privilege.StudentCard_LearnActivities_Medal_W, Privilege.StudentCard_LearnActivities_Medal_W_ClassMaster))
            {
                ViewService.ShowModal("AddAwardView", e.Data, "Редактирование награды");

                // Если не равно, то IsDirty = true;
                if (e.Data.AwardDate != testAward.AwardDate
                    || e.Data.CreatedByOrder != testAward.CreatedByOrder
                    || e.Data.GivenBy != testAward.GivenBy
                    || e.Data.Name != testAward.Name
                    || e.Data.Reason != testAward.Reason)
                    IsDirty = true;
            }

            base.ViewDoubleClickReactionNeeded(sender, e);
        }

        // Переопределенный метод загрузки 
        protected override void ReallyLoadDocument(object obj)
        {
            // Either read privilege is enough; otherwise loading stops with
            // InsufficientPrivilegeException before the base fills the grid.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(
                    Privilege.StudentCard_LearnActivities_Medal_R, 
                    Privilege.StudentCard_LearnActivities_Medal_R_ClassMaster))
            {
                base.ReallyLoadDocument(obj);
            }
            else
                throw new InsufficientPrivilegeException();
        }
        #endregion
    }
}
