/*
 * Manages a grid of a worker's bonuses, where each bonus has a type, motive, reason and amount.
 * The type column is a dictionary cell whose choices are read from the dictionary service each
 * time it asks for them. Each row is checked by the injected validator plus three local rules, and
 * the errors are shown on the grid. Adding inserts a blank bonus with the first dictionary type.
 * Removing skips bonuses flagged CreatedByOrder and shows a warning about them. Every add, remove
 * or row validation marks the presenter dirty.
 */
namespace GUI.Core.Views.Worker.WorkerBonus
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Contracts.DTO.Dictionaries;
    using Contracts.DTO.WorkerCard;
    using Contracts.Services;
    using Spring.Validation;
    using Spring.WinForms.Events;
    using VelneLin;

    public class WorkerBonusPresenter : BaseGridViewPresenter<DtoWorkerBonus>
    {
        private IValidator validator;
        private IDictionaryService dictionaryService;

        public override IBaseGridView<DtoWorkerBonus> View
        {
            set
            {
                base.View = value;
                if (value != null)
                {
                    // Row validation is hooked up only when a non-null view is assigned.
                    value.NeedItemValidation += WorkerBonusValidation;
                    value.AddRecordToolStripItem.Image = (System.Drawing.Image)IconService.GetBitmap("AwardAddIcon");
                    value.AddRecordToolStripItem.ToolTipText = "Добавить поощрение";
                    value.RemoveRecordToolStripItem.Image = (System.Drawing.Image)IconService.GetBitmap("AwardRemoveIcon");
                    value.RemoveRecordToolStripItem.ToolTipText = "Удалить поощрение";
                }
            }
        }

        public IValidator WorkerBonusValidator
        {
            set { validator = value; }
        }

        /// <summary>
        /// Adds its own errors after the validator runs, all under the key "WorkerBonus". Example:
        /// an amount of -5 with an empty reason gives one NotNegative and one EmptyField error. An
        /// amount of 0 passes.
        /// </summary>
        private void WorkerBonusValidation(object sender, EventArgs<DtoWorkerBonus> e)
        {
            var errors = new ValidationErrors();
            validator.Validate(e.Data, errors);
            if (string.IsNullOrEmpty(e.Data.BonusMotiv))
            {
                errors.AddError("WorkerBonus", new ErrorMessage("EmptyField"));
            }
            if (e.Data.BonusSumm < 0)
            {
                errors.AddError("WorkerBonus", new ErrorMessage("NotNegative"));
            }
            if (string.IsNullOrEmpty(e.Data.BonusReason))
            {
                errors.AddError("WorkerBonus", new ErrorMessage("EmptyField"));
            }
            view.SetGridErrors(e.Data, errors);
            // Marking dirty here means validating a row counts as an edit.
            IsDirty = true;
        }

        public WorkerBonusPresenter()
        {
            Style = new ClassDisplayStyle(
                new FieldDefinition("BonusType", "Тип поощрения", false, CellStyle.Dictionary, DictionarySourceDelegate),
                new FieldDefinition("BonusMotiv", "Мотив", false, CellStyle.Ordinal),
                new FieldDefinition("BonusReason", "Основание", false, CellStyle.Ordinal),
                new FieldDefinition("BonusSumm", "Сумма", false, CellStyle.Ordinal)
            );
        }

        public IDictionaryService DictionaryService
        {
            set { dictionaryService = value; }
        }

        /// <summary>
        /// Queries the service on every call, so the choices reflect the dictionary at the moment
        /// the cell needs them.
        /// </summary>
        private IList<WorkerBonusType> DictionarySourceDelegate()
        {
            return dictionaryService.GetStrings<WorkerBonusType>();
        }

        protected override void ViewAddRecordClick(object sender, EventArgs e)
        {
            // The dictionary must hold at least one bonus type. A new row starts with an empty
            // motive and reason, so it shows errors until both are filled in.
            var bonus = new DtoWorkerBonus
            {
                BonusSumm = 0,
                BonusReason = "",
                BonusMotiv = "",
                BonusType = dictionaryService.GetStrings<WorkerBonusType>()[0]
            };

            view.AddObject(bonus);
            IsDirty = true;
        }

        protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoWorkerBonus>> e)
        {
            // Works on a copy so the event's collection is left unchanged.
            List<DtoWorkerBonus> list = new List<DtoWorkerBonus>(e.Data);
            bool foundCreatedByOrder = false;
            list.RemoveAll(obj =>
                               {
                                   // The flag stays true once any selected bonus is created by
                                   // order. The lambda also drops each such bonus from the copy.
                                   foundCreatedByOrder = foundCreatedByOrder || obj.CreatedByOrder;
                                   return obj.CreatedByOrder;
                               });

            if (foundCreatedByOrder)
            {
                // Example: with three rows selected and one created by order, this warning appears
                // and the other two are removed. If every selected row is created by order,
                // nothing is removed but the presenter is still marked dirty.
                MessageBox.Show("Награды, созданные приказом, не будут удалены", "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            view.RemoveObjects(list);
            IsDirty = true;
        }
    }
}
