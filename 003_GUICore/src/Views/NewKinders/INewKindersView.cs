/*
 * Entry form and grid for new kinders. The field properties hold the record being edited, set-only
 * lists fill the pickers, and StudentList feeds the grid. Events ask to add, remove, edit, save
 * the edited record or save all; remove carries a list and edit a single record. IsDirty,
 * IsSaveEditedStudentEnabled, AskForOverwriteData and CleanView let the caller manage unsaved
 * edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using VelneLin;

namespace GUI.Core.Views.NewKinders
{
    public interface INewKindersView : IEditableDocumentView
    {
        event EventHandler<EventArgs> SaveStudentsClick;

        event EventHandler<EventArgs> AddNewStudentClick;

        event EventHandler<Spring.WinForms.Events.EventArgs<IList<DtoNewKinder>>> RemoveStudentClick;

        event EventHandler<Spring.WinForms.Events.EventArgs<DtoNewKinder>> EditNewStudentClick;

        event EventHandler<EventArgs> SaveEditedStundentClick;

        CitizenshipType CitizenshipType { get; set; }

        IList<CitizenshipType> CitizenshipTypeList { set; }

        string LkNumber { get; set; }

        string Family { get; set; }

        string Name { get; set; }

        string Surname { get; set; }

        DocumentType? DocumentType { get; set; }

        IList<DocumentTypeEx> DocumentTypes { set; }

        string DocumentNumber { get; set; }

        string DocumentSeria { get; set; }

        string DocumentGivenBy { get; set; }

        DateTime? DocumentGivenDate { get; set; }

        DateTime? Birthdate { get; set; }

        string Birthplace { get; set; }

        Sex? Sex { get; set; }
        
        /// <summary>
        /// Group is a free string with Groups as its options, rather than a nullable enum with an
        /// Ex list.
        /// </summary>
        string Group { get; set; }

        IList<string> Groups { set; }

        LanguageType LanguageType { get; set; }

        IList<LanguageType> LanguageTypes { set; }

        bool IsDirty { get; set; }

        /// <summary>
        /// A BindingList notifies bound controls when items are added or removed after it is set.
        /// </summary>
        BindingList<DtoNewKinder> StudentList { set; }

        ClassDisplayStyle Style { set; }

        bool AskForOverwriteData();

        void CleanView();

        bool IsSaveEditedStudentEnabled { get; set; }

         void ShowDuplicateStudentMessage();
    }
}
