/*
 * Loads a DtoProfileGroup into an IEditProfileGroupView and refills the student lists when the
 * class type changes. Validation builds a fresh DTO from the view, compares it with the loaded one
 * to set IsDirty, and checks it with a name-uniqueness query and the injected validator. Saving
 * validates, then copies the view values into the loaded DTO. isSettingData suppresses the change
 * handler and validation while the view is being filled.
 */
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Profile;
using Contracts.Services;
using GUI.Core.Documents;
using Contracts.Utils;
using Spring.Validation;

namespace GUI.Core.Views.ProfileGroup
{
    public class EditProfileGroupViewPresenter : EditableDocument
    {
        private readonly IEditProfileGroupView view;

        public IDictionaryService DictionaryService { private get; set; }
        public IStudentService StudentService { private get; set; }
        public ISchoolClassService SchoolClassService { private get; set; }
        public IValidator DtoProfileGroupValidator { private get; set; }

        private DtoProfileGroup dto;
        /// <summary>
        /// True only inside ReallyLoadDocument, so the view events raised while the controls are
        /// filled cause no reset and no validation.
        /// </summary>
        private bool isSettingData;

        public EditProfileGroupViewPresenter(IEditProfileGroupView view) : base(view)
        {
            this.view = view;
            view.ClassTypeChanged += view_ClassTypeChanged;
        }

        private void view_ClassTypeChanged()
        {
            if (!isSettingData)
            {
                var classType = view.ClassType;
                // A null class type gives an empty list. The selection is also cleared, because
                // students picked under the old class type are not in the new list.
                view.AllStudents = classType == null ? new List<DtoStudentInProfile>() : StudentService.GetStudentsForClassType(classType.Value);
                view.SelectedStudents = new List<DtoStudentInProfile>();
            }
        }

        public override string Title
        {
            get { return "Редактирование профильной группы"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The as cast gives null for a wrong type, which the KAssert.IsNotNull check then
            // catches.
            dto = obj as DtoProfileGroup;
            KAssert.IsNotNull(dto);
            isSettingData = true;
            view.ClassTypes = DictionaryService.GetEnum<ClassType, ClassTypeEx>();
            view.ClassType = dto.ClassType;
            // The list excludes the "нет профиля" entry, compared through its string cast.
            view.Profiles = DictionaryService.GetStrings<ClassProfileType>().Where(t => (string)t != "нет профиля").ToList(); // NO PROFIILE
            view.Profile = (ClassProfileType)dto.ProfileType;
            view.GroupName = dto.Text;
            view.SelectedStudents = dto.Id == -1 ? new List<DtoStudentInProfile>() : StudentService.GetStudentsForProfileGroup(dto.Id);
            // Loaded explicitly here, because the ClassTypeChanged handler ignores the change
            // raised while isSettingData is true.
            view.AllStudents = dto.ClassType.HasValue ? StudentService.GetStudentsForClassType(dto.ClassType.Value) : new List<DtoStudentInProfile>();
            view.AllowEditClassType = dto.Id == -1;
            isSettingData = false;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            CollectInfo(dto);
            return dto;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                var newDto = new DtoProfileGroup();
                CollectInfo(newDto);
                // Only the class type, profile and name are compared, so a change to the selected
                // students alone does not set IsDirty.
                IsDirty = dto.ClassType != newDto.ClassType || dto.ProfileType != newDto.ProfileType || dto.Text != newDto.Text;

                // The group's Id is passed together with the candidate text.
                var isTextUsed = SchoolClassService.IsProfileGroupTextUsed(dto.Id, newDto.Text);
                if (isTextUsed) errors.AddError("Text", new ErrorMessage("GroupNameAlreadyExist", @"GroupNameAlreadyExist"));


                // The validator is called first and always runs, so its errors are added next to
                // any duplicate-name error.
                var validationResult =
                    DtoProfileGroupValidator.Validate(newDto, errors) &&
                    !isTextUsed;

                return validationResult;
            }

            // During loading, the result depends only on errors already in the collection.
            return errors.IsEmpty;
        }

        private void CollectInfo(DtoProfileGroup dtoProfileGroup)
        {
            dtoProfileGroup.ClassType = view.ClassType;
            dtoProfileGroup.ProfileType = (string)view.Profile;
            dtoProfileGroup.Text = view.GroupName;
            // The list reference from the view is stored as it is.
            dtoProfileGroup.Students = view.SelectedStudents;
        }
    }
}
