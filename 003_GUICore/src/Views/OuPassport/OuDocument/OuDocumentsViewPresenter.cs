/*
 * Shows the OU's documents in a grid and marks the section dirty after each change that goes
 * through. Adding opens the OU document dialog on a new, empty DtoOuDocument, and the object
 * enters the grid only if the dialog ends with OK. Editing opens the same dialog on the row's own
 * object. Removing drops the chosen rows at once.
 */
using System.Collections.Generic;
using Contracts.DTO;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.OuPassport.OuDocument
{
    /// <summary>
    /// The OU's documents in a grid; each is added and edited in the OU document dialog.
    /// </summary>
    public class OuDocumentsViewPresenter : BaseGridViewPresenter<DtoOuDocument>
    {
        public OuDocumentsViewPresenter()
        {
            title = "Документы";
            // The first argument of each definition names the DtoOuDocument property shown in that
            // column. The two date columns use a calendar cell that shows only the date.
            Style = new ClassDisplayStyle(
                new FieldDefinition("WhoGaveIt", "Кем выдан", true),
                new FieldDefinition("Seria", "Серия", true),
                new FieldDefinition("Number", "Номер", true),
                new FieldDefinition("BeginDate", "Дата выдачи", true, CellStyle.Calendar, DateTimeFormat.Date),
                new FieldDefinition("EndDate", "Действителен до", true, CellStyle.Calendar, DateTimeFormat.Date));
        }

        protected override void ViewAddRecordClick(object sender, System.EventArgs e)
        {
            var document = new DtoOuDocument();
            // If the dialog is cancelled, the new object is discarded and the grid is left
            // unchanged.
            if (ViewService.ShowModal("EditOuDocumentView", document, "Документ ОУ") == System.Windows.Forms.DialogResult.OK)
            {
                view.AddObject(document);
                IsDirty = true;
            }
        }

        protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoOuDocument>> e)
        {
            // The rows are removed without asking the user. IsDirty is set even when the chosen
            // collection is empty.
            view.RemoveObjects(e.Data);
            IsDirty = true;
        }

        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoOuDocument> e)
        {
            // Only OK marks the section dirty, but the base reaction runs after either result.
            if (ViewService.ShowModal("EditOuDocumentView", e.Data, "Документ ОУ") == System.Windows.Forms.DialogResult.OK)
                IsDirty = true;
            base.ViewDoubleClickReactionNeeded(sender, e);
        }
    }
}
