/*
 * Shows a worker's retraining records in a grid, with dictionary columns for specialization and
 * document type. The View setter restyles the toolbar and hooks per-row validation. Add opens a
 * modal editor on a blank record, remove drops every selected row, and a double-click edits a row
 * in place. All three set IsDirty; for an edit, dirtiness comes from comparing the row with a
 * snapshot taken before the dialog. dictionaryService and validator must be set before the grid
 * asks for choices or validation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Contracts.DTO.Components;
using Contracts.DTO.WorkerCard;
using Contracts.Services;
using GUI.Core;
using Spring.Validation;
using Spring.WinForms.Events;
using VelneLin;
using Contracts;
using Client;
using System.Windows.Forms;

namespace GUI.Core.Views.Worker.Qualification
{
    public class WorkerRetrainingViewPresenter : BaseGridViewPresenter<DtoRetraining>
    {
        private IDictionaryService dictionaryService;
        public WorkerRetrainingViewPresenter()
        {
            Style = new ClassDisplayStyle
                (
                new FieldDefinition("Period.BeginDate", "Дата начала", true, CellStyle.Ordinal),
                new FieldDefinition("Period.EndDate", "Дата окончания", true, CellStyle.Ordinal),
                new FieldDefinition("Specialization", "Специализация", true, CellStyle.Dictionary,
                    new FieldDefinition.ColumnSourceDelegate(SpecializationDictionarySourceDelegate)),
                new FieldDefinition("RetrainingDocumentType", "Документ", true, CellStyle.Dictionary,
                    new FieldDefinition.ColumnSourceDelegate(RetrainingDocumentTypeDictionarySourceDelegate)),
                "Document.Number:Caption=Номер",
                "Document.Seria:Caption=Серия",
                new FieldDefinition("Document.Date", "Дата", true, CellStyle.Ordinal),
                "Reason:Caption=Основание"
                );
        }
        /// <summary>
        /// Both source delegates read dictionaryService, so DictionaryService must be injected
        /// before either column asks for choices.
        /// </summary>
        private IEnumerable SpecializationDictionarySourceDelegate()
        {
            return dictionaryService.GetStrings<Contracts.DTO.Dictionaries.Specialization>();
        }

        private IEnumerable RetrainingDocumentTypeDictionarySourceDelegate()
        {
            return dictionaryService.GetStrings<Contracts.DTO.Dictionaries.RetrainingDocumentType>();
        }

        public IDictionaryService DictionaryService
        {
            set { this.dictionaryService = value; }
        }

        private IValidator validator;

        public IValidator DtoRetrainingValidator
        {
            set { this.validator = value; }
        }

        public override IBaseGridView<DtoRetraining> View
        {
            set
            {
                // The base setter runs first so that view is assigned before it is used. A null
                // value skips the toolbar and event setup.
                base.View = value;

                if (view != null)
                {
                    view.AddRecordToolStripItem.Image = (System.Drawing.Image)IconService.GetBitmap("AchievementAddIcon");
                    view.AddRecordToolStripItem.ToolTipText = "Добавление переподготовки";
                    view.RemoveRecordToolStripItem.Image = (System.Drawing.Image)IconService.GetBitmap("AchievementRemoveIcon");
                    view.RemoveRecordToolStripItem.ToolTipText = "Удаление выделенных переподготовок";

                    view.NeedItemValidation += new EventHandler<EventArgs<DtoRetraining>>(view_NeedItemValidation);
                }
            }
        }

        protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoRetraining>> e)
        {
            // Every selected row is removed; no row is protected.
            view.RemoveObjects(e.Data);
            IsDirty = true;
        }

        protected override void ViewAddRecordClick(object sender, System.EventArgs e)
        {
            DtoRetraining newDTO = new DtoRetraining();
            // The new record enters the grid only when the dialog returns OK.
            if (ViewService.ShowModal("EditRetrainingView", newDTO, "Добавление переподготовки") == DialogResult.OK)
            {
                view.AddObject(newDTO);
                IsDirty = true;
            }
        }

        private void view_NeedItemValidation(object sender, EventArgs<DtoRetraining> e)
        {
            ValidationErrors errors = new ValidationErrors();
            // Results go to the grid for this row only, and IsDirty is not touched.
            validator.Validate(e.Data, errors);
            view.SetGridErrors(e.Data, errors);
        }

        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoRetraining> e)
        {
            // Read-only grids, and users with neither listed privilege, get no editor.
            if (IsReadOnly)
                return;

            if (Client.RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.WorkerQualificationWrite,
                Privilege.WorkerCardEdit))
            {
                // The snapshot gets id -1. Its Reason and Document are then replaced with new
                // QualificationUpgradeReason and QualificationUpgradeDocument objects, so it
                // shares neither of those instances with e.Data.
                DtoRetraining olddto = new DtoRetraining(-1,e.Data.Specialization, e.Data.RetrainingDocumentType, e.Data.Document, e.Data.Period, e.Data.Reason);
                //   Копия нужна, чтобы кнопки сохранить и отменить
                //   становились активными только после внесения изменений
                olddto.Reason = new QualificationUpgradeReason(e.Data.Reason.Number, e.Data.Reason.Date, e.Data.Reason.DocumentType);
                olddto.Document = new QualificationUpgradeDocument(e.Data.Document.Number, e.Data.Document.Seria, e.Data.Document.Date);

                ViewService.ShowModal("EditRetrainingView", e.Data, "Редактирование переподготовки");
                // RetrainingDocumentType goes through the static Equals, which tolerates nulls.
                // Specialization, Document, Period and Reason use their types' != operator.
                if (olddto.Document != e.Data.Document || olddto.Period != e.Data.Period ||
                    olddto.Reason != e.Data.Reason || !Equals(olddto.RetrainingDocumentType, e.Data.RetrainingDocumentType) ||
                    olddto.Specialization != e.Data.Specialization)
                    IsDirty = true;

                // The base reaction runs after the edit whether or not anything changed.
                base.ViewDoubleClickReactionNeeded(sender, e);
            }
        }
    }
}
