/*
 * Shows a worker's stazh entries in a read-and-edit grid with one row per stazh type. Columns and
 * date formatting come from the style built in the constructor. Assigning the view wires per-row
 * validation and turns the remove button into a "clear" action. Double-clicking opens the edit
 * dialog for that entry. Clearing resets the chosen entries in the loaded list in place and
 * reloads it. Both actions require write access and at least one of two privileges, and both mark
 * the presenter dirty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Client;
using Contracts;
using Contracts.DTO.WorkerCard;
using Spring.Validation;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.Worker.Stazh
{
    public class WorkerStazhViewPresenter : BaseGridViewPresenter<DtoWorkerStazh>
    {
        /// <summary>
        /// Must be assigned through WorkerStazhValidator before any row is validated.
        /// </summary>
        IValidator validator;
        public IValidator WorkerStazhValidator
        {
            set { validator = value; }
        }

        /// <summary>
        /// Holds the same list object passed to ReallyLoadDocument, so clearing changes the
        /// caller's records directly.
        /// </summary>
        IList<DtoWorkerStazh> stazhList = new List<DtoWorkerStazh>();

        public WorkerStazhViewPresenter()
        {
            Style = new ClassDisplayStyle(
                "StazhType: caption = Тип стажа",
                new FieldDefinition("StazhDate", "Дата записи", true, CellStyle.Ordinal, DateTimeFormat.Date),
                "StazhYears:caption=Лет",
                "StazhMonths:caption=Месяцев",
                "StazhDays:caption=Дней"
            );
        }

        public override IBaseGridView<DtoWorkerStazh> View
        {
            set
            {
                base.View = value;
                // A null view gets no handlers or toolbar setup.
                if (value != null)
                {
                    value.NeedItemValidation += WorkerStazhValidation;
                    view.ToolbarVisible = true;
                    view.RemoveRecordToolStripItem.Image = (System.Drawing.Image)IconService.GetBitmap("AwardRemoveIcon");
                    view.RemoveRecordToolStripItem.ToolTipText = "Очистить выбранный тип стажа";
                    view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                }
            }
        }

        private void WorkerStazhValidation(object sender, EventArgs<DtoWorkerStazh> e)
        {
            var errors = new ValidationErrors();
            validator.Validate(e.Data, errors);
            // An entry with no date is reported as an empty field even if the validator accepts
            // it.
            if (e.Data.StazhDate == null)
            {
                errors.AddError("WorkerBonus", new ErrorMessage("EmptyField"));
            }

            view.SetGridErrors(e.Data, errors);
        }

        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoWorkerStazh> e)
        {
            if (!IsReadOnly)
            {
                if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.WRITE_WORKER_CARD_SPECIALITY, Privilege.WRITE_WORKER_CARD_ADMIN))
                {
                    // The selected record is handed to the edit dialog. Afterwards the presenter
                    // is marked dirty whether or not anything was changed in it.
                    ViewService.ShowModal("EditStazhView", e.Data, "");
                    base.ViewDoubleClickReactionNeeded(sender, e);
                    IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Rows are not deleted. Each selected entry is compared with == against the loaded list,
        /// and on a match its date is cleared and its counts are zeroed. For example, an entry
        /// showing 3 years, 2 months and 5 days keeps its row but shows no date and 0, 0, 0.
        /// </summary>
        protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoWorkerStazh>> e)
        {
            if (!IsReadOnly)
            {
                if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.WRITE_WORKER_CARD_SPECIALITY, Privilege.WRITE_WORKER_CARD_ADMIN))
                {
                    foreach (var record in e.Data)
                    {
                        foreach (var s in stazhList)
                        {
                            if (record == s)
                            {
                                s.StazhDate = null;
                                s.StazhDays = 0;
                                s.StazhMonths  = 0;
                                s.StazhYears  = 0; 
                            }
                        }
                    }
                    // Reloading the same list refreshes the grid with the cleared values.
                    ReallyLoadDocument(stazhList);
                    IsDirty = true;
                }
            }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            base.ReallyLoadDocument(obj);
            stazhList = (IList<DtoWorkerStazh>)obj;
        }
    }
}
