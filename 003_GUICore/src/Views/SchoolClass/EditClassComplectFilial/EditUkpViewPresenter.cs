/*
 * Loads a DtoUkp into an IEditUkpView and, on save, writes the edited name, short name, phone and
 * chosen classes back into that same object and returns it. Load fills the address box from the
 * UKP's DtoAddress and offers every school class from SchoolClassService.
 */
using Contracts.DTO;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.SchoolClass.EditClassComplectFilial
{
    /// <summary>
    /// Edits the UKP it is given: its name (which must be given), short name, phone and classes
    /// are written back to it on save; its address is shown.
    /// </summary>
    public class EditUkpViewPresenter : EditableDocument
    {
        private readonly IEditUkpView view;
        private DtoUkp ukp;

        public ISchoolClassService SchoolClassService { private get; set; }

        public EditUkpViewPresenter(IEditUkpView view) : base(view)
        {
            this.view = view;
        }

        public override string Title
        {
            get { return "УКП"; }
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            // A name of only spaces fails too. The error key Text is the one the view binds to its
            // name box.
            if (string.IsNullOrEmpty(view.UkpName) || view.UkpName.Trim().Length == 0)
                errors.AddError("Text", new ErrorMessage("EmptyField"));
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            // Only the name is trimmed; the short name and phone are stored as typed.
            ukp.Text = view.UkpName.Trim();
            ukp.ShortName = view.ShortName;
            ukp.Phone = view.Phone;
            ukp.Classes = view.SelectedClasses;
            return ukp;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            ukp = (DtoUkp) obj;
            view.UkpName = ukp.Text;
            view.ShortName = ukp.ShortName;
            view.Phone = ukp.Phone;
            SetAdvTextBoxTextFromObject(view.Address, ukp.DtoAddress);
            // The full class list is given before the UKP's own classes are selected in it.
            view.Classes = SchoolClassService.GetSchoolClasses();
            view.SelectedClasses = ukp.Classes;
        }
    }
}
