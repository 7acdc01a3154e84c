/*
 * Collects a batch of new preschool children entered through a form and saves them in one call.
 * collectInfo reads the form fields into a DtoNewKinder and setInfo writes them back. Entries that
 * validate and pass the duplicate check join newStudents, a BindingList that is also the grid's
 * data source, so adds, removes and clears show at once. Editing loads a row into the form and
 * keeps it in currentStudent until the edited values are written back into that same object.
 * Saving sends the whole list to the student service, refreshes child pad and list documents, and
 * empties the batch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Kinder;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Services.RefreshFilters;
using GUI.Core.Views.KinderPad;
using Spring.Validation;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.NewKinders
{
    public class NewKindersViewPresenter : EditableDocument
    {
        private readonly INewKindersView view;

        public IStudentService StudentService { private get; set; }
        public IViewService ViewService { private get; set; }
        public IValidator NewKinderValidator { private get; set; }
        public IDictionaryService DictionaryService { private get; set; }

        private EnumDict<DocumentType, DocumentTypeEx> documentTypes;
        private EnumDict<Sex, SexEx> sexTypes;
        /// <summary>
        /// The entry being edited, or null while the form is adding a new child; SaveEditedStudent
        /// fills it and then clears it.
        /// </summary>
        private DtoNewKinder currentStudent;

        // List for view DataGrid
        private readonly BindingList<DtoNewKinder> newStudents = new BindingList<DtoNewKinder>();
        /// <summary>
        /// Group names filled on load; the same list instance feeds both the group picker and the
        /// grid's Group column.
        /// </summary>
        private IList<string> groups;

        /// <summary>
        /// Wires the form's add, save, remove, edit and save-edit buttons to their handlers.
        /// </summary>
        public NewKindersViewPresenter(INewKindersView view) : base(view)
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
            get { return @"UserAddIcon"; }
        }

        private void SaveEditedStudent(object sender, EventArgs e)
        {
            KAssert.IsNotNull(currentStudent);
            // When validation fails nothing is written back and the form stays as it is, so the
            // entry can be corrected.
            if (Validate(false))
            {
                // Writes into the existing object instead of making a new one, so the list keeps
                // the same entry and no second copy appears.
                collectInfo(currentStudent);
                currentStudent = null;
                CleanView();
            }
        }

        /// <summary>
        /// Empties the form and disables save-edit, which ends any edit in progress on the screen.
        /// </summary>
        private void CleanView()
        {
            view.CleanView();
            view.IsSaveEditedStudentEnabled = false;
        }

        private void EditStudent(object sender, EventArgs<DtoNewKinder> e)
        {
            KAssert.IsNotNull(e.Data);
            // Loads the chosen row into the form; IsDirty is set because the document now holds an
            // unfinished change.
            setInfo(e.Data);
            currentStudent = e.Data;
            view.IsSaveEditedStudentEnabled = true;
            IsDirty = true;
        }

        private void RemoveStudent(object sender, EventArgs<IList<DtoNewKinder>> e)
        {
            KAssert.IsNotNull(e.Data);
            // Rows are removed by reference, and BindingList.Remove ignores an item that is not in
            // the list.
            foreach (var dtoNewStudent in e.Data)
            {
                newStudents.Remove(dtoNewStudent);
            }
        }

        /// <summary>
        /// After saving, open child pad and list documents are refreshed so they show the new
        /// children, and the batch is emptied so a second save does not resend it and nothing is
        /// left unsaved.
        /// </summary>
        private void SaveNewStudents(object sender, EventArgs e)
        {
            StudentService.SaveNewKinders(newStudents);
            ViewService.RefreshByFilters(new DocTypeFilter<KinderPadViewPresenter>(), new DocTypeFilter<KinderListViewPresenter>());
            newStudents.Clear();
            IsDirty = false;
        }

        private void AddNewStudentClick(object sender, EventArgs e)
        {
            // A new entry is built only from a form that validates and is added only when no batch
            // entry matches it; on a match the form stays filled and a message is shown.
            if (Validate(false))
            {
                var dtoNewStudent = collectInfo(null);
                
                if (!IsExist(dtoNewStudent))
                {
                    AddStudentToList(dtoNewStudent);
                    CleanView();
                }
                else
                {
                    view.ShowDuplicateStudentMessage();
                }
            }
        }

        private void AddStudentToList(DtoNewKinder dtoNewStudent)
        {
            newStudents.Add(dtoNewStudent);
            // Any unsaved batch entry marks the document as having changes.
            IsDirty = true;
        }

        public override object ReallySaveDocument()
        {
            // Routes the document save through the button handler, so both paths save, refresh and
            // clear the batch the same way; the handler does not use the list passed as sender.
            SaveNewStudents(newStudents, null);
            return null;
        }

        public override string Title
        {
            get { return "Добавление новых дошкольников"; }
        }

        /// <summary>
        /// Setting this changes which object SaveEditedStudent fills.
        /// </summary>
        public DtoNewKinder CurrentStudent
        {
            get { return currentStudent; }
            set { currentStudent = value; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // Users without the KinderEditsWrite privilege get the document read-only.
            IsReadOnly = !Client.RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.KinderEditsWrite);
            // A fresh list on each load, so groups from an earlier load are not carried over.
            groups = new List<string>();
            documentTypes = DictionaryService.GetEnum<DocumentType, DocumentTypeEx>();
            sexTypes = DictionaryService.GetEnum<Sex, SexEx>();

            var dtoGroups = StudentService.GetKinderGroups();
            foreach (var dtoGroup in dtoGroups)
            {
                groups.Add(dtoGroup.NameGroup);
            }
            
            view.Groups = groups;
            view.DocumentTypes = documentTypes;
            view.LanguageTypes = DictionaryService.GetStrings<LanguageType>();
            view.CitizenshipTypeList = DictionaryService.GetStrings<CitizenshipType>();

            // e.Fio - грязный хак, чтобы отразить то, что поле ф,и,о является не enum-ом. 
            // А обрабатывать как enum-ы одна форма
            view.Style = new ClassDisplayStyle(
                                @"Fio: caption = ФИО",
                                new FieldDefinition("Sex", @"Пол", true, CellStyle.Dictionary, sexTypes, "Key", "Text"),
                                new FieldDefinition("Group", @"Группа", true, CellStyle.DictionaryItems, groups),
                                new FieldDefinition("DocumentType", @"Документ", true, CellStyle.Dictionary, documentTypes,
                                                    "Key", "Text"),
                                @"DocumentSeria:caption = Серия",
                                @"DocumentNumber:caption = Номер");
            // Binding the batch lets the grid follow every add, remove and clear on newStudents.
            view.StudentList = newStudents;
            view.IsSaveEditedStudentEnabled = false;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            // Validates a throwaway object built from the current form, so validation never
            // changes a batch entry.
            var dtoNewStudent = collectInfo(null);
            IsDirty = true;
            return NewKinderValidator.Validate(dtoNewStudent, errors);  
        }


        /// <summary>
        /// Проверка на существование ребенка в списке добавляемых
        /// </summary>
        /// <returns>True - если нашли одного или более похожих, иначе - false</returns>
        private bool IsExist(DtoNewKinder newStudent)
        {
          
            // Any one of four rules marks a duplicate: same document type, series and number; same
            // Fio and number; same Fio and birth date; same birth date and number. For example, a
            // new entry with the same Fio and birth date as a batch entry but another document is
            // still reported by the third rule. An empty batch gives false.
            foreach (var student in newStudents)
            {
                if (student.DocumentNumber == newStudent.DocumentNumber &&
                    student.DocumentSeria == newStudent.DocumentSeria &&
                    student.DocumentType == newStudent.DocumentType)
                {
                    return true;
                }
                if (student.Fio == newStudent.Fio && student.DocumentNumber == newStudent.DocumentNumber)
                {
                    return true;
                }
                if (student.Fio == newStudent.Fio && student.Birthdate == newStudent.Birthdate)
                {
                    return true;
                }
                if (student.Birthdate == newStudent.Birthdate && student.DocumentNumber == newStudent.DocumentNumber)
                {
                    return true;
                }
            }

            return false;
        }

        private DtoNewKinder collectInfo(DtoNewKinder result)
        {
            // Given null, a new object is made for adding; given an existing one, its fields are
            // overwritten in place for editing.
            if (result == null)
            {
                result = new DtoNewKinder();
            }

            // Name parts are trimmed and a null part becomes an empty string; the other fields are
            // copied as they are.
            result.Family = view.Family != null ? view.Family.Trim() : string.Empty;
            result.Name = view.Name != null ? view.Name.Trim() : string.Empty;
            result.Surname = view.Surname != null ? view.Surname.Trim() : string.Empty;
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
            result.Group = view.Group;

           return result;
        }

        private void setInfo(DtoNewKinder result)
        {
            // Mirror of collectInfo: fills each form field from the DTO so the user edits the
            // stored values.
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
            view.Group = result.Group;
        }
    }
}
