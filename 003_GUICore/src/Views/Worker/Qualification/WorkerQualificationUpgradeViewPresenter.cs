/*
 * Shows a worker's qualification upgrade records in a grid, with dictionary-backed columns for
 * upgrade type, institution and document type. The View setter restyles the toolbar and hooks
 * per-row validation. Add opens a modal editor on a blank record, remove drops every selected row,
 * and a double-click edits a row in the same editor. Each of these sets IsDirty; for an edit,
 * dirtiness comes from comparing the row with a snapshot taken before the dialog opens.
 * dictionaryService and validator must be injected before the grid asks for choices or validation.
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
    public class WorkerQualificationUpgradeViewPresenter : BaseGridViewPresenter<DtoQualificationUpgrade>
    {
        private IDictionaryService dictionaryService;
        public WorkerQualificationUpgradeViewPresenter()
        {
            // Each of the three Dictionary columns takes its choices from its own delegate below.
            // The other columns are plain cells, several reached through dotted paths into Period
            // and Document.
            Style = new ClassDisplayStyle
                (
                new FieldDefinition("Period.BeginDate", "Дата начала", true, CellStyle.Ordinal),
                new FieldDefinition("Period.EndDate", "Дата окончания", true, CellStyle.Ordinal),
                new FieldDefinition("UpgradeType", "Вид повышения квалификации", true, CellStyle.Dictionary,
                    new FieldDefinition.ColumnSourceDelegate(UpgradeTypeDictionarySourceDelegate)),
                new FieldDefinition("Institution", "Учебное заведение", true, CellStyle.Dictionary,
                    new FieldDefinition.ColumnSourceDelegate(UpgOrganisationTypeDictionarySourceDelegate)),
                new FieldDefinition("DocumentType", "Наименование", true, CellStyle.Dictionary,
                    new FieldDefinition.ColumnSourceDelegate(EducationDocumentTypeDictionarySourceDelegate)),
                "Document.Number:Caption=Номер",
                "Document.Seria:Caption=Серия",
                new FieldDefinition("Document.Date", "Дата", true, CellStyle.Ordinal),
                "Reason:Caption=Основание"
                );
        }

        /// <summary>
        /// Like the two delegates after it, this one reads dictionaryService, so DictionaryService
        /// must be set before the grid asks for a column's choices.
        /// </summary>
        private IEnumerable UpgradeTypeDictionarySourceDelegate()
        {
            return dictionaryService.GetStrings<Contracts.DTO.Dictionaries.UpgradeType>();
        }

        private IEnumerable UpgOrganisationTypeDictionarySourceDelegate()
        {
            return dictionaryService.GetStrings<Contracts.DTO.Dictionaries.UpgOrganisationType>();
        }

        private IEnumerable EducationDocumentTypeDictionarySourceDelegate()
        {
            return dictionaryService.GetStrings<Contracts.DTO.Dictionaries.EducationDocumentType>();
        }

        public IDictionaryService DictionaryService
        {
            set { this.dictionaryService = value; }
        }

        private IValidator validator;

        public IValidator DtoQualificationUpgradeValidator
        {
            set { this.validator = value; }
        }

        public override IBaseGridView<DtoQualificationUpgrade> View
        {
            set
            {
                // The base setter runs first so that view is assigned before the toolbar is
                // restyled. A null value skips that setup and the event subscription.
                base.View = value;

                if (view != null)
                {
                    view.AddRecordToolStripItem.Image = (System.Drawing.Image)IconService.GetBitmap("AchievementAddIcon");
                    view.AddRecordToolStripItem.ToolTipText = "Добавление повышения валификации";
                    view.RemoveRecordToolStripItem.Image = (System.Drawing.Image)IconService.GetBitmap("AchievementRemoveIcon");
                    view.RemoveRecordToolStripItem.ToolTipText = "Удаление выделенных повышений квалификации";

                    view.NeedItemValidation += new EventHandler<EventArgs<DtoQualificationUpgrade>>(view_NeedItemValidation);
                }
            }
        }

        protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoQualificationUpgrade>> e)
        {
            // No row is protected here, so every selected row is removed.
            view.RemoveObjects(e.Data);
            IsDirty = true;
        }

        protected override void ViewAddRecordClick(object sender, System.EventArgs e)
        {
            // The blank record is added to the grid only when the dialog returns OK.
            DtoQualificationUpgrade newDTO = new DtoQualificationUpgrade();
            if (ViewService.ShowModal("EditQualificationUpgradeView", newDTO, "Добавление повышения квалификации") == DialogResult.OK)
            {
                view.AddObject(newDTO);
                IsDirty = true;
            }
        }

        private void view_NeedItemValidation(object sender, EventArgs<DtoQualificationUpgrade> e)
        {
            ValidationErrors errors = new ValidationErrors();
            // Validation results go straight to the grid, and IsDirty is left unchanged here.
            validator.Validate(e.Data, errors);
            view.SetGridErrors(e.Data, errors);
        }

        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoQualificationUpgrade> e)
        {
            // Read-only grids, and users with neither listed privilege, get no editor.
            if (IsReadOnly)
                return;

            if (Client.RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.WorkerQualificationWrite,
                Privilege.WorkerCardEdit))
            {
                // The snapshot gets id -1, and its Document and Reason are rebuilt so that it
                // shares neither of those objects with e.Data.
                DtoQualificationUpgrade olddto = new DtoQualificationUpgrade(-1, e.Data.UpgradeType, e.Data.Institution, e.Data.DocumentType, e.Data.Document, e.Data.Period, e.Data.Reason);
                //   Копия нужна, чтобы кнопки сохранить и отменить
                //   становились активными только после внесения изменений
                olddto.Document = new QualificationUpgradeDocument(e.Data.Document.Number, e.Data.Document.Seria, e.Data.Document.Date);
                olddto.Reason = new QualificationUpgradeReason(e.Data.Reason.Number, e.Data.Reason.Date, e.Data.Reason.DocumentType);

                ViewService.ShowModal("EditQualificationUpgradeView", e.Data, "Редактирование повышения квалификации");
                // DocumentType, Institution and UpgradeType are compared by Text; each may be empty.
                if (olddto.Document != e.Data.Document || !Equals(olddto.DocumentType, e.Data.DocumentType) ||
                    !Equals(olddto.Institution, e.Data.Institution) || olddto.Period != e.Data.Period || 
                    olddto.Reason != e.Data.Reason || !Equals(olddto.UpgradeType, e.Data.UpgradeType))
                    IsDirty = true;

                // The base reaction runs after the edit whether or not anything changed.
                base.ViewDoubleClickReactionNeeded(sender, e);
            }
        }
    }
}
