/*
 * Presenter for editing a student group, plus the object it loads and saves. Loading fills the
 * view with the class list, the group's class, its default flag and its name without prefix.
 * Validation builds a scratch group from the view, runs the injected validator on it, then rejects
 * a name already used by another group in the list. Saving writes the class and trimmed name into
 * the loaded group and returns the whole wrapper.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.SchoolClass;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.SchoolClass.Groups
{
    public class EditGroupViewPresenter : EditableDocument
    {
        private IValidator validator;
        private readonly IEditGroupView view;
        private DtoEditStudentGroupWithStudents groupForEdit;
        /// <summary>
        /// Set only while ReallyLoadDocument fills the view, so the change events raised by those
        /// setters don't start validation.
        /// </summary>
        private bool isSettingData;
        private readonly string title = "Группа";

        public EditGroupViewPresenter(IEditGroupView view)
            : base(view)
        {
            this.view = view;
        }

        /// <summary>
        /// Write-only injection point for the validator; it must be set before DoValidation runs
        /// outside loading.
        /// </summary>
        public IValidator DtoStudentGroupWithStudents
        {
            set { validator = value; }
        }

        public override string Title
        {
            get { return title; }
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                // A scratch object keeps validation from changing the group that is being edited.
                var grp = new Contracts.DTO.DtoStudentGroupWithStudents();
                CollectInfo(grp);
                validator.Validate(grp, errors);
                // Each other group whose GroupName equals the scratch group's adds a single
                // GroupNameAlreadyExist error; the group being edited is skipped by comparing them
                // as DtoIdentified, and break stops after the first match.
                foreach(var g in groupForEdit.Groups)
                    if ((DtoIdentified)g != (DtoIdentified)groupForEdit.Group && g.GroupName == grp.GroupName)
                    {
                        errors.AddError("GroupName", new ErrorMessage("GroupNameAlreadyExist"));
                        break;
                    }
            }

            return errors.IsEmpty;
        }

        private void CollectInfo(Contracts.DTO.DtoStudentGroupWithStudents grp)
        {
            grp.SchoolClass = view.SchoolClass;
            // Trimming means " 7A " and "7A" are checked and saved as the same name.
            grp.TextWithoutPrefix = view.GroupName.Trim();
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            // The view's values are written into the loaded group itself, so the object returned
            // is the one that was loaded.
            CollectInfo(groupForEdit.Group);
            return groupForEdit;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            isSettingData = true;
            // Any object other than DtoEditStudentGroupWithStudents makes this cast throw.
            groupForEdit = (DtoEditStudentGroupWithStudents) obj;
            view.SchoolClasses = groupForEdit.Classes;
            view.SchoolClass = groupForEdit.Group.SchoolClass;
            view.IsDefault = groupForEdit.Group.IsDefault;
            view.GroupName = groupForEdit.Group.TextWithoutPrefix; 
            isSettingData = false;
        }
    }

    /// <summary>
    /// Holds the group being edited, the classes offered in the class combo, and the groups whose
    /// names are checked for duplicates.
    /// </summary>
    public class DtoEditStudentGroupWithStudents
    {
        private DtoStudentGroupWithStudents group;
        private IList<DtoStudentGroupWithStudents> groups;
        private IList<DtoSchoolClass> classes;

        public DtoEditStudentGroupWithStudents(DtoStudentGroupWithStudents group, IList<DtoSchoolClass> classes, IList<DtoStudentGroupWithStudents> groups)
        {
            this.group = group;
            this.groups = groups;
            this.classes = classes;
        }

        public DtoStudentGroupWithStudents Group
        {
            get { return group; }
            set { group = value; }
        }

        public IList<DtoStudentGroupWithStudents> Groups
        {
            get { return groups; }
            set { groups = value; }
        }

        public IList<DtoSchoolClass> Classes
        {
            get { return classes; }
            set { classes = value; }
        }
    }
}
