/*
 * Grid presenter for the vacancies of the context's OuId. Add and edit go through the modal
 * "EditVacancyView", whose presenter writes into the DTO it is given. Removals are held in a
 * pending list until save, when UpdateVacancyList receives both the grid contents and the
 * deletions. A toolbar toggle switches between open vacancies only and open plus closed, reloading
 * the list. ViewVacancy gates loading the list, while EditVacancy gates editing and the grid's
 * read-only state.
 */
using System;
using System.Collections.Generic;

using Client;

using Contracts;
using Contracts.DTO;
using Contracts.Services;

using GUI.Core.Documents;

using Spring.WinForms.Events;

using VelneLin;

namespace GUI.Core.Views.Vacancy
{
    public class OuVacancyViewPresenter : BaseGridViewPresenter<DtoVacancy>
    {
        /// <summary>
        /// Vacancies removed from the grid since the last save; sent to the service on save, then
        /// cleared.
        /// </summary>
        private List<DtoVacancy> deleted = new List<DtoVacancy>();

        public IContextService ContextService { private get; set; }

        public IOuService OuService { private get; set; }

        public OuVacancyViewPresenter()
        {
            // Dotted paths such as "Period.BeginDate" bind columns to the nested Period's dates.
            Style = new ClassDisplayStyle(
                "SubjectVacancyType:Caption=Вакансия по предмету",
                "BaseHours:Caption=Часы по основному предмету",
                "AdvHours:Caption=Часы по дополнительным предметам",
                "FlatType:Caption=Тип жилья",
                "Rooms:Caption=Количество комнат",
                "FloorArea:Caption=Площадь жилья",
                new FieldDefinition("Period.BeginDate", "Дата открытия вакансии", false,                                                                         CellStyle.Calendar, DateTimeFormat.Date),
                new FieldDefinition("Period.EndDate", "Дата закрытия вакансии", false, CellStyle.Calendar, DateTimeFormat.Date));
        }

        public override IBaseGridView<DtoVacancy> View
        {
            set
            {
                // Assigned first so the inherited view field holds the new value before it is
                // checked and decorated.
                base.View = value;
                if (view != null)
                {
                    view.AddRecordToolStripItem.Image = IconService.GetBitmap("AchievementAddIcon");
                    view.AddRecordToolStripItem.ToolTipText = "Добавление вакансии";
                    view.RemoveRecordToolStripItem.Image = IconService.GetBitmap("AchievementRemoveIcon");
                    view.RemoveRecordToolStripItem.ToolTipText = "Удаление вакансии";
                    ((IOuVacancyView)view).ShowCloseVacancyButton = new System.Windows.Forms.ToolStripButton()
                                                                        {
                                                                            Image =
                                                                                IconService.GetBitmap("NoTaskIcon"),
                                                                            ToolTipText =
                                                                                "Показывать закрытые вакансии"
                                                                        };
                    ((IOuVacancyView) view).ShowCloseVacancyButton.Click += ShowCloseVacancyButtonClick;
                }
            }
        }

        private bool includeClosedVacancy;

        /// <summary>
        /// Flips includeClosedVacancy and swaps the icon ("TaskIcon" while closed ones are shown).
        /// The list is reloaded only with ViewVacancy privilege; without it the flag and icon still
        /// change.
        /// </summary>
        private void ShowCloseVacancyButtonClick(object sender, EventArgs e)
        {
            if (includeClosedVacancy)
            {
                ((IOuVacancyView)view).ShowCloseVacancyButton.Image = IconService.GetBitmap("NoTaskIcon");
                includeClosedVacancy = false;
            }
            else
            {
                ((IOuVacancyView) view).ShowCloseVacancyButton.Image = IconService.GetBitmap("TaskIcon");
                includeClosedVacancy = true;
            }
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.ViewVacancy))
            {
                view.DataList = OuService.GetVacanctList(ContextService.OuId, includeClosedVacancy, ContextService.Now);
            }
        }

        protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoVacancy>> e)
        {
            // Recorded before removal from the grid so the service can delete them on save;
            // IsDirty marks unsaved changes.
            deleted.AddRange(e.Data);
            view.RemoveObjects(e.Data);
            IsDirty = true;
        }

        protected override void ViewAddRecordClick(object sender, System.EventArgs e)
        {
            // An empty DTO that the dialog's presenter fills on save; it is added to the grid only
            // when the dialog returns OK.
            DtoVacancy voc = new DtoVacancy();
            if (ViewService.ShowModal("EditVacancyView", voc, "Добавление вакансии") ==
                System.Windows.Forms.DialogResult.OK)
            {
                view.AddObject(voc);
                IsDirty = true;
            }
        }
        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoVacancy> e)
        {
            // Snapshot of the fields before editing, with id -1L. It shares the Period reference,
            // but CollectInfo assigns a new Period or null rather than changing the old one, so
            // the snapshot keeps the pre-edit Period.
            DtoVacancy old = new DtoVacancy(-1L,
                e.Data.AdvHours,
                e.Data.BaseHours,
                e.Data.FlatType,
                e.Data.FloorArea,
                e.Data.OuId,
                e.Data.Rooms,
                e.Data.SubjectVacancyType,
                e.Data.Period);
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.EditVacancy))
            {
                // The dialog edits e.Data in place; its result is not checked, and dirtiness comes
                // only from the field comparison below.
                ViewService.ShowModal("EditVacancyView", e.Data, "Редактирование данных");
                if (e.Data.AdvHours != old.AdvHours || e.Data.BaseHours != old.BaseHours ||
                    e.Data.FlatType != old.FlatType || e.Data.FloorArea != old.FloorArea ||
                    e.Data.OuId != old.OuId || e.Data.Rooms != old.Rooms ||
                    e.Data.SubjectVacancyType != old.SubjectVacancyType || !Equals(e.Data.Period, old.Period))
                {
                    IsDirty = true;
                }
            }
            // Reached with or without EditVacancy privilege.
            base.ViewDoubleClickReactionNeeded(sender, e);
        }

        public override object ReallySaveDocument()
        {
            // Sends the full current list together with the pending deletions in one call.
            OuService.UpdateVacancyList(view.DataList,deleted);
            deleted.Clear();
            IsDirty = false;
            return view.DataList;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // Each load resets the toggle to open vacancies only and restores the matching icon.
            includeClosedVacancy = false;
            ((IOuVacancyView)view).ShowCloseVacancyButton.Image = IconService.GetBitmap("NoTaskIcon");
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.ViewVacancy))
            {
                view.DataList = OuService.GetVacanctList(ContextService.OuId, includeClosedVacancy, ContextService.Now);
            }
            // Users without EditVacancy get a read-only grid.
            view.ReadOnly = !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.EditVacancy);
        }

        public override string Title
        {
            get { return "Вакансии ОУ"; }
        }
    }
}
