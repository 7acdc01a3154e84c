/*
 * Shows a worker's attestation records in a grid and turns toolbar and mouse actions into changes
 * to that grid, each of which sets IsDirty. The constructor declares the columns, the View setter
 * restyles the toolbar and hooks per-row validation, and the add, remove and double-click handlers
 * change rows. Rows flagged CreatedByOrder are protected: removal skips them with a warning, and
 * editing refuses them. A new or re-rated attestation is passed to
 * WorkerCardViewPresenter.SetNewRating. The dictionary column, validation and default date rely on
 * dictionaryService, validator and ContextService, so all of these must be injected before the
 * view raises events.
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
    public class WorkerAttestationViewPresenter : BaseGridViewPresenter<DtoAttestation>
    {
        private IDictionaryService dictionaryService;
        public WorkerAttestationViewPresenter()
        {
            // Columns are declared either as FieldDefinition objects or as compact caption
            // strings. Only OrganType is a dictionary cell, and its choices come from
            // DictionarySourceDelegate.
            Style = new ClassDisplayStyle
                (
                new FieldDefinition("AttestationDate", "Дата", true, CellStyle.Ordinal),
                new FieldDefinition("Reason.Date", "Дата протокола", true, CellStyle.Ordinal),
                "Reason.Number:Caption=Номер протокола",
                new FieldDefinition("OrganType", "Орган, утвердивший решение аттестационной комиссии", true, CellStyle.Dictionary,
                    new FieldDefinition.ColumnSourceDelegate(DictionarySourceDelegate)),
                "CreatedByOrder:Caption=Создано приказом;Bool=да,",
                "AttestationDecision:Caption=Решение комиссии",
                "Rating:Caption=Разряд"
                );
        }

        /// <summary>
        /// Called for the OrganType column's choice list. It reads dictionaryService, so it fails
        /// with a null reference if DictionaryService has not been set.
        /// </summary>
        private IEnumerable DictionarySourceDelegate()
        {
            return dictionaryService.GetStrings<Contracts.DTO.Dictionaries.PrikazOrganType>();
        }

        public IDictionaryService DictionaryService
        {
            set { this.dictionaryService = value; }
        }

        private Spring.Validation.IValidator validator;

        /// <summary>
        /// view_NeedItemValidation uses this validator for every row the grid asks to check.
        /// </summary>
        public Spring.Validation.IValidator DtoAttestationValidator
        {
            set { this.validator = value; }
        }

        public GUI.Core.Views.Worker.WorkerCard.WorkerCardViewPresenter WorkerCardViewPresenter { get; set; }

        public override IBaseGridView<DtoAttestation> View
        {
            set
            {
                // The base setter runs first so that the view field is assigned before it is read
                // below. A null value skips the toolbar and event setup.
                base.View = value;

                if (view != null)
                {
                    view.AddRecordToolStripItem.Image = (System.Drawing.Image)IconService.GetBitmap("AchievementAddIcon");
                    view.AddRecordToolStripItem.ToolTipText = "Добавление аттестации";
                    view.RemoveRecordToolStripItem.Image = (System.Drawing.Image)IconService.GetBitmap("AchievementRemoveIcon");
                    view.RemoveRecordToolStripItem.ToolTipText = "Удаление выделенных аттестаций";

                    view.NeedItemValidation += new EventHandler<EventArgs<DtoAttestation>>(view_NeedItemValidation);
                }
            }
        }

        protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoAttestation>> e)
        {
            // Copying into a List allows RemoveAll without changing the collection passed in
            // e.Data.
            List<DtoAttestation> forDelete = new List<DtoAttestation>(e.Data);

            bool foundCreatedByOrder = false;
            // The predicate both filters and records: each order-created row is dropped and sets
            // the flag. With three rows selected and one of them created by order, two are removed
            // and the warning appears once.
            forDelete.RemoveAll(obj =>
            {
                foundCreatedByOrder = foundCreatedByOrder || obj.CreatedByOrder;
                return obj.CreatedByOrder;
            });
            if (foundCreatedByOrder)
                MessageBox.Show("Аттестации созданные приказом не будут удалены", "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // IsDirty is set even when every selected row was created by order and nothing is
            // removed.
            view.RemoveObjects(forDelete);
            IsDirty = true;
        }

        public IContextService ContextService { private get; set; }

        protected override void ViewAddRecordClick(object sender, System.EventArgs e)
        {
            DtoAttestation newObject = new DtoAttestation() { AttestationDate = ContextService.Now };
            // The rating is pushed and the record joins the grid only when the dialog returns OK;
            // otherwise the new object is dropped.
            if (ViewService.ShowModal("EditAttestationView", newObject, "Добавление аттестации") == DialogResult.OK)
            {
                WorkerCardViewPresenter.SetNewRating(newObject);

                view.AddObject(newObject);
                IsDirty = true;
            }
        }

        private void view_NeedItemValidation(object sender, EventArgs<DtoAttestation> e)
        {
            // A fresh error set per call keeps the errors of different rows apart.
            ValidationErrors errors = new ValidationErrors();
            validator.Validate(e.Data, errors);
            view.SetGridErrors(e.Data, errors);
        }

        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoAttestation> e)
        {
            // The checks run in order: read-only, then created by order, then privilege. A user
            // with neither listed privilege gets no dialog and no message.
            if (IsReadOnly)
                return;

            if (e.Data.CreatedByOrder)
            {
                MessageBox.Show("нельзя редактировать аттестацию, созданную приказом");
                return;
            }

            if (Client.RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.WorkerQualificationWrite,
                Privilege.WorkerCardEdit))
            {
                // The snapshot gets id -1 and new Document and Reason objects, so it shares
                // neither of those instances with e.Data while the dialog edits it.
                DtoAttestation olddto = new DtoAttestation(-1, e.Data.AttestationDate, e.Data.AttestationDecision,
                        e.Data.CreatedByOrder, e.Data.Document, e.Data.OrganType, e.Data.Rating, e.Data.Reason);
                //   Копия нужна, чтобы кнопки сохранить и отменить
                //   становились активными только после внесения изменений
                olddto.Document = new AttestationDocument(e.Data.Document.Number, e.Data.Document.Date);
                olddto.Reason = new AttestationReason(e.Data.Reason.Number, e.Data.Reason.Date, e.Data.Reason.DocumentType);

                // The dialog writes into e.Data only on OK; the comparison below decides dirtiness.
                ViewService.ShowModal("EditAttestationView", e.Data, "Редактирование аттестации");
                // OrganType and Rating are compared by their Text, so both must be non-null on the
                // snapshot and on the edited record. A difference in any of these seven fields
                // marks the document dirty.
                if (olddto.AttestationDate != e.Data.AttestationDate || olddto.AttestationDecision != e.Data.AttestationDecision ||
                    olddto.CreatedByOrder != e.Data.CreatedByOrder || olddto.Document != e.Data.Document ||
                    olddto.OrganType.Text != e.Data.OrganType.Text || olddto.Rating.Text != e.Data.Rating.Text || olddto.Reason != e.Data.Reason)
                    IsDirty = true;

                // The worker card presenter is told only when the rating text has changed.
                if (olddto.Rating.Text != e.Data.Rating.Text)
                    WorkerCardViewPresenter.SetNewRating(e.Data);

                // The base reaction runs after the edit whether or not anything changed.
                base.ViewDoubleClickReactionNeeded(sender, e);
            }
        }

    }
}
