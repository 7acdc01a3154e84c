/*
 * Shows a worker's social privileges in a grid, with one dictionary column for the reason document
 * type. Rows are added blank and removed directly, without any dialog, and per-row validation
 * results are sent to the grid. Unlike the add and remove handlers of the qualification grids, the
 * validation handler here also sets IsDirty. validator and dictionaryService must be injected
 * before the grid raises validation or asks for choices.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using Contracts.DTO.WorkerCard;
using Contracts.Services;
using Spring.Validation;
using Spring.WinForms.Events;
using VelneLin;

#endregion

namespace GUI.Core.Views.Worker.SocialPrivileges
{
    public class SocialPrivelegesPresenter : BaseGridViewPresenter<DtoSocialPrivilege>
    {
        private Spring.Validation.IValidator validator;

        public Spring.Validation.IValidator SocialPrivilegeValidator
        {
            set { this.validator = value; }
        }

        private IDictionaryService dictionaryService;

        public override IBaseGridView<DtoSocialPrivilege> View
        {
            set
            {
                // The base setter runs first; the setup below then works on value directly and is
                // skipped when value is null.
                base.View = value;

                if (value != null)
                {
                    value.AddRecordToolStripItem.Image =
                        (System.Drawing.Image)IconService.GetBitmap("SocialPrivilegesAddIcon");
                    value.AddRecordToolStripItem.ToolTipText = "Добавить льготу";
                    value.RemoveRecordToolStripItem.Image =
                        (System.Drawing.Image)IconService.GetBitmap("SocialPrivilegesDeleteIcon");
                    value.RemoveRecordToolStripItem.ToolTipText = "Удалить льготу";

                    value.NeedItemValidation += new EventHandler<EventArgs<DtoSocialPrivilege>>(view_NeedItemValidation);
                }
            }
        }

        public SocialPrivelegesPresenter()
        {
            // Only Document.DocumentType is a dictionary cell, fed by DictionarySourceDelegate.
            this.Style = new ClassDisplayStyle
                (
                new FieldDefinition("Name", "Наименование", false, CellStyle.Ordinal),
                new FieldDefinition("Privilege.Number", "Номер", false, CellStyle.Ordinal),
                new FieldDefinition("Privilege.Date", "Дата выдачи льготы", false, CellStyle.Ordinal),
                new FieldDefinition("Document.DocumentType", "Тип документа", false, CellStyle.Dictionary, 
                    new FieldDefinition.ColumnSourceDelegate(DictionarySourceDelegate)),
                new FieldDefinition("Document.Number", "Номер документа", false, CellStyle.Ordinal),
                new FieldDefinition("Document.Date", "Дата выдачи документа", false, CellStyle.Ordinal)
                );
        }


        public IDictionaryService DictionaryService
        {
            set { this.dictionaryService = value; }
        }

        /// <summary>
        /// This reads dictionaryService, so DictionaryService must be set before the column asks
        /// for its choices.
        /// </summary>
        private IEnumerable DictionarySourceDelegate()
        {
            return dictionaryService.GetStrings<Contracts.DTO.Dictionaries.SocialPrivReasonDocType>();
        }

        protected override void ViewAddRecordClick(object sender, System.EventArgs e)
        {
            // A blank row goes straight into the grid, so its fields start empty and are checked
            // only when validation is requested.
            view.AddObject(new DtoSocialPrivilege());
            IsDirty = true;
        }

        protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoSocialPrivilege>> e)
        {
            // Every selected row is removed, with no filtering.
            view.RemoveObjects(e.Data);
            IsDirty = true;
        }

        private void view_NeedItemValidation(object sender, EventArgs<DtoSocialPrivilege> e)
        {
            ValidationErrors errors = new ValidationErrors();
            validator.Validate(e.Data, errors);
            view.SetGridErrors(e.Data, errors);
            // Every validation request marks the document dirty, even for a row that has not
            // changed.
            IsDirty = true;
        }

    }
}
