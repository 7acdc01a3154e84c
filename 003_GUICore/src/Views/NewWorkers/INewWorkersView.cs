/*
 * Entry form and grid for new workers. The field properties hold the worker being edited,
 * including marital status, education, citizenship, an identity document and a YoungWorker flag.
 * Set-only lists fill the pickers, and WorkerList feeds the grid. Events ask to add, remove, edit,
 * save the edited worker or save all; remove carries a list and edit a single worker. IsDirty,
 * IsSaveEditedWorkerEnabled, AskForOverwriteData and CleanView handle unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using VelneLin;

namespace GUI.Core.Views.NewWorkers
{
    public interface INewWorkersView : IEditableDocumentView
    {
        event EventHandler SaveWorkersClick;

        event EventHandler AddNewWorkerClick;

        event EventHandler<Spring.WinForms.Events.EventArgs<IList<DtoNewWorker>>> RemoveWorkerClick;

        event EventHandler<Spring.WinForms.Events.EventArgs<DtoNewWorker>> EditNewWorkerClick;

        event EventHandler SaveEditedWorkerClick;

        string RegistryNumber { get; set; }

        string Family { get; set; }

        string Name { get; set; }

        string Surname { get; set; }

        DateTime? Birthdate { get; set; }

        string Birthplace { get; set; }

        Sex? Sex { get; set; }

        MaritalStatusType MaritalStatusType { get; set; }

        IList<MaritalStatusType> MaritalStatusTypeList { set; }

        /// <summary>
        /// Nullable, so no education may be chosen, while the options arrive as EducationTypeEx
        /// entries.
        /// </summary>
        EducationType? EducationType { get; set; }

        IList<EducationTypeEx> EducationTypeList { set; }

        CitizenshipType CitizenshipType { get; set; }

        IList<CitizenshipType> CitizenshipTypeList { set; }

        bool YoungWorker { get; set; }

        string DocumentSeria { get; set; }

        string DocumentNumber { get; set; }

        DateTime? DocumentGivenDate { get; set; }

        string DocumentGivenBy { get; set; }

        DocumentType? DocumentType { get; set; }

        IList<DocumentTypeEx> DocumentTypes { set; }

        BindingList<DtoNewWorker> WorkerList { set; }

        bool IsSaveEditedWorkerEnabled { get; set; }

        bool IsDirty { get; set; }

        void CleanView();

        ClassDisplayStyle Style { set; }

        bool AskForOverwriteData();
    }
}
