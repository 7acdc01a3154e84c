/*
 * Collects new-student records typed into a form into an in-memory binding list and sends the
 * batch to the student service. View events drive it. Add validates the form, builds a DTO,
 * rejects near-duplicates and clears the form. Edit loads a listed row into the form, and
 * save-edited writes the form back into that same object. Remove drops the selected rows, and save
 * sends the list, refreshes other views by the new-student filters and empties the list. Loading
 * fetches the dictionaries, sets up the grid columns and decides read-only mode from the user's
 * privileges.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Services.RefreshFilters;
using Spring.Validation;
using Spring.WinForms.Events;
using VelneLin;

#endregion

namespace GUI.Core.Views.NewStudents
{
    public class NewStudentsViewPresenter : EditableDocument
        {
        private readonly INewStudentsView view;

        /// <summary>
        /// The same instance is handed to the view as its grid source during load, so adds and
        /// removes here show up in the grid, and in-place edits change the listed objects
        /// themselves.
        /// </summary>
        private readonly BindingList<DtoNewStudent> newStudents = new BindingList<DtoNewStudent>();
        /// <summary>
        /// When true, DoValidation skips building and checking the form and only reports whether
        /// errors is already empty.
        /// </summary>
        private bool isSettingData;

        private EnumDict<ClassType, ClassTypeEx> classTypes;
        private EnumDict<DocumentType, DocumentTypeEx> documentTypes;
        private EnumDict<Sex, SexEx> sexTypes;
        /// <summary>
        /// The listed row being edited; it is set by EditStudent and cleared by SaveEditedStudent.
        /// </summary>
        private DtoNewStudent currentStudent;

        /// <summary>
        /// These injected services are read without null checks, so they must be set before loading
        /// and before any view event fires.
        /// </summary>
        public IViewService ViewService { private get; set; }

        public IStudentService StudentService { private get; set; }

        public IValidator NewStudentValidator { private get; set; }

        public IDictionaryService DictionaryService { private get; set; }

        public NewStudentsViewPresenter(INewStudentsView view): base(view)
        {
                this.view = view;

                view.AddNewStudentClick += AddNewStudentClick;
                view.SaveStudentsClick += SaveNewStudents;
                view.RemoveStudentClick += RemoveStudent;
                view.EditNewStudentClick += EditStudent;
                view.SaveEditedStundentClick += SaveEditedStudent;
                }

        public override string Icon
        {
            get
                {
                return "UserAddIcon";
                }
        }

        /// <summary>
        /// Writes the form into the existing row object instead of adding a new one, so no
        /// duplicate check runs. Then it ends the edit and clears the form.
        /// </summary>
        private void SaveEditedStudent(object sender, EventArgs eventArgs)
        {
            KAssert.IsNotNull(currentStudent);
            if (Validate(false))
                {
                collectInfo(currentStudent);
                currentStudent = null;
                CleanView();
                }
        }

        private void CleanView()
        {
            view.CleanView();
            view.IsSaveEditedStudentEnabled = false;
        }

        private void EditStudent(object sender, EventArgs<DtoNewStudent> e)
        {
            // Besides copying the row into the form, the presenter keeps the reference. If the
            // user presses Add instead of save while editing an unchanged row, a separate object
            // is built and IsExist matches the original, so the duplicate message appears.
            KAssert.IsNotNull(e.Data);
            setInfo(e.Data);
            currentStudent = e.Data;
            view.IsSaveEditedStudentEnabled = true;
            IsDirty = true;
        }

        private void RemoveStudent(object sender, EventArgs<IList<DtoNewStudent>> e)
        {
            // Each item is removed by BindingList equality; items not in the list are ignored.
            // IsDirty is left unchanged, even if the list becomes empty.
            KAssert.IsNotNull(e.Data);
            foreach (var dtoNewStudent in e.Data)
                {
                newStudents.Remove(dtoNewStudent);
                }
        }

        private void SaveNewStudents(object sender, EventArgs e)
        {
            // The service is called before the list is cleared. If it throws, the list and the
            // dirty flag stay as they were, so nothing typed is lost.
            StudentService.SaveNewStudents(newStudents);
            ViewService.RefreshByFilters(RefreshFilterExtensions.NewStudentFilters);
            newStudents.Clear();
            IsDirty = false;
        }

        private void AddNewStudentClick(object sender, EventArgs e)
        {
            if (Validate(false))
                {
                // A null argument makes collectInfo create a fresh object, unlike the edit path.
                var newStudent = collectInfo(null);

                if (!IsExist(newStudent))
                    {
                    AddStudentToList(newStudent);
                    CleanView();
                    }
                else
                    {
                    view.ShowDuplicateStudentMessage();
                    }
                }
        }

        private void AddStudentToList(DtoNewStudent dtoNewStudent)
        {
            newStudents.Add(dtoNewStudent);
            IsDirty = true;
        }

        public override object ReallySaveDocument()
        {
            // The list is passed as the sender and null as the arguments; the handler uses neither
            // and always saves the field.
            SaveNewStudents(newStudents, null);
            return null;
        }

        public override string Title
        {
            get
                {
                return "Добавление новых учеников";
                }
        }

        public DtoNewStudent CurrentStudent
        {
            get
                {
                return currentStudent;
                }
            set
                {
                currentStudent = value;
                }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // Users without the edit privilege get a read-only document.
            IsReadOnly =
                !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.NewStudents_CanEdit);
            // The dictionaries are kept in fields because the grid column definitions below point
            // at them as their lookup sources.
            classTypes =
                DictionaryService.GetEnum<ClassType, ClassTypeEx>();
            documentTypes =
                DictionaryService.GetEnum<DocumentType, DocumentTypeEx>();
            sexTypes =
                DictionaryService.GetEnum<Sex, SexEx>();
            isSettingData = false;
            view.ClassTypes = classTypes;
            view.DocumentTypes = documentTypes;
            view.LanguageTypes = DictionaryService.GetStrings<LanguageType>();
            view.CitizenshipTypeList = DictionaryService.GetStrings<CitizenshipType>();
            // The plain strings define text columns with captions, and each FieldDefinition shows
            // a dictionary column that matches the cell value to an entry's Key and displays its
            // Text.
            view.Style = new ClassDisplayStyle(
                @"Fio: caption = ФИО",
                new FieldDefinition("Sex", "Пол",
                                    true,
                                    CellStyle.Dictionary,
                                    sexTypes, "Key", "Text"),
                new FieldDefinition("ClassType", "Класс",
                                    true,
                                    CellStyle.Dictionary,
                                    classTypes, "Key", "Text"),
                new FieldDefinition("DocumentType", "Документ",
                                    true,
                                    CellStyle.Dictionary,
                                    documentTypes, "Key", "Text"),
                @"DocumentSeria:caption = Серия",
                @"DocumentNumber:caption = Номер");

            view.StudentList = newStudents;
            view.IsSaveEditedStudentEnabled = false;
            isSettingData = false;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
                {
                // The form is validated, not the list: a throwaway DTO is built from the current
                // inputs and checked by NewStudentValidator. Every validation also marks the
                // document dirty.
                DtoNewStudent newStudent = collectInfo(null);
                IsDirty = true;
                return NewStudentValidator.Validate(newStudent, errors);
                    
                }

            return errors.IsEmpty;
        }

        /// <summary>
        /// A row counts as already present if any one rule matches: the same document type, series
        /// and number; the same Fio and document number; the same Fio and birthdate; or the same
        /// birthdate and document number. For example, two entries with the same Fio and Birthdate
        /// but different documents are still duplicates.
        /// </summary>
        private bool IsExist(DtoNewStudent newStudent)
        {
            foreach (var student in newStudents)
                {
                if (student.DocumentNumber == newStudent.DocumentNumber
                    && student.DocumentSeria == newStudent.DocumentSeria
                    && student.DocumentType == newStudent.DocumentType)
                    {
                    return true;
                    }
                if (student.Fio == newStudent.Fio
                    && student.DocumentNumber == newStudent.DocumentNumber)
                    {
                    return true;
                    }
                if (student.Fio == newStudent.Fio
                    && student.Birthdate == newStudent.Birthdate)
                    {
                    return true;
                    }
                if (student.Birthdate == newStudent.Birthdate
                    && student.DocumentNumber == newStudent.DocumentNumber)
                    {
                    return true;
                    }
                }
            return false;
        }

        private DtoNewStudent collectInfo(DtoNewStudent result)
        {
            // A null argument yields a new DTO; otherwise the given object is overwritten in
            // place, which is how edits reach the listed row.
            if (result == null)
                {
                result = new DtoNewStudent();
                }
            // Only the three name parts are trimmed, with null becoming empty, so "  Anna " is
            // stored as "Anna". The remaining fields are copied as the view returns them.
            result.Family = view.Family != null
                                ? view.Family.Trim()
                                : string.Empty;
            result.Name = view.Name != null
                              ? view.Name.Trim()
                              : string.Empty;
            result.Surname = view.Surname != null
                                 ? view.Surname.Trim()
                                 : string.Empty;
            result.Citizenship = view.CitizenshipType;
            result.Birthdate = view.Birthdate;
            result.Birthplace = view.Birthplace;
            result.Sex = view.Sex;
            result.DocumentType = view.DocumentType;
            result.DocumentSeria = view.DocumentSeria;
            result.DocumentNumber = view.DocumentNumber;
            result.DocumentGivenDate = view.DocumentGivenDate;
            result.DocumentGivenBy = view.DocumentGivenBy;
            result.LanguageType = view.LanguageType;
            result.LkNumber = view.LkNumber;
            result.ClassType = view.ClassType;
            return result;
        }

        /// <summary>
        /// This reverses collectInfo and copies the stored values into the form unchanged, with no
        /// trimming or null handling.
        /// </summary>
        private void setInfo(DtoNewStudent result)
        {
            view.CitizenshipType = result.Citizenship;
            view.Family = result.Family;
            view.Birthdate = result.Birthdate;
            view.Birthplace = result.Birthplace;
            view.Name = result.Name;
            view.Surname = result.Surname;
            view.Sex = result.Sex;
            view.DocumentType = result.DocumentType;
            view.DocumentSeria = result.DocumentSeria;
            view.DocumentNumber = result.DocumentNumber;
            view.DocumentGivenDate = result.DocumentGivenDate;
            view.DocumentGivenBy = result.DocumentGivenBy;
            view.LanguageType = result.LanguageType;
            view.LkNumber = result.LkNumber;
            view.ClassType = result.ClassType;
        }
        }
}
