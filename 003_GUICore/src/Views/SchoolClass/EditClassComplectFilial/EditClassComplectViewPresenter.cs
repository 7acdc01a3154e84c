/*
 * Loads a DtoClassComplect into the edit view and, on save, writes the edited values back into
 * that same object and returns it. Load fills the parallel list from the dictionary service and
 * the class list from the school class service, then shows the complect's own values. Validation
 * requires a name that is not blank. Save validates, then sets the name, parallel and chosen
 * classes on the loaded object.
 */
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolClass;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.SchoolClass.EditClassComplectFilial
{
    /// <summary>
    /// Edits the class complect it is given: its name (which must be given), parallel and classes
    /// are written back to it on save.
    /// </summary>
    public class EditClassComplectViewPresenter : EditableDocument
    {
        private readonly IEditClassComplectView view;
        private DtoClassComplect complect;

        public ISchoolClassService SchoolClassService { private get; set; }
        public IDictionaryService DictionaryService { private get; set; }

        public EditClassComplectViewPresenter(IEditClassComplectView view) : base(view)
        {
            this.view = view;
        }

        public override string Title
        {
            get { return "Класс-комплект"; }
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            // A name of only spaces fails as well: "   " trims to length 0 and adds the error
            // under key Name.
            if (string.IsNullOrEmpty(view.ClassComplectName) || view.ClassComplectName.Trim().Length == 0)
                errors.AddError("Name", new ErrorMessage("EmptyField"));
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            // The name is trimmed on save, so "  Alpha " is stored as "Alpha". complect is set
            // only in ReallyLoadDocument, so a document must be loaded before it is saved.
            complect.Name = view.ClassComplectName.Trim();
            complect.ClassType = view.ClassType;
            complect.DtoSchoolClasses = view.SelectedClasses;
            return complect;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            complect = (DtoClassComplect) obj;
            // The list of parallels is set first, so the complect's ClassType has entries to match
            // when it is shown next.
            view.ClassTypeList = DictionaryService.GetEnum<ClassType, ClassTypeEx>();
            view.ClassType = complect.ClassType;
            view.ClassComplectName = complect.Name;
            view.Classes = SchoolClassService.GetSchoolClasses();
            view.SelectedClasses = complect.DtoSchoolClasses;
        }
    }
}
