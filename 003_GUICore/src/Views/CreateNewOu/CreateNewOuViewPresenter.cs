/*
 * Collects the name and short name for a new OU. Load keeps the DtoNewOu passed in. Validation and
 * save both copy the view's two fields into that same object, and save returns it after
 * validating.
 */
using Contracts.DTO;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.CreateNewOu
{
    public class CreateNewOuViewPresenter : EditableDocument
    {
        private readonly ICreateNewOuView view;
        private DtoNewOu newOu;

        public CreateNewOuViewPresenter(ICreateNewOuView validatedView) : base(validatedView)
        {
            view = validatedView;
        }

        public override string Title
        {
            get { return "Создание нового ОУ"; }
        }

        public IValidator NewOuValidator { private get; set; }

        protected override bool DoValidation(ValidationErrors errors)
        {
            // The fields are copied into the stored object before the validator runs, so the check
            // sees what is currently typed.
            return NewOuValidator.Validate(GetNewOuInfo(), errors);
        }

        protected override void ReallyLoadDocument(object obj)
        {
            newOu = (DtoNewOu) obj;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            DtoNewOu ou = GetNewOuInfo();
            return ou;
        }

        /// <summary>
        /// Overwrites the stored object on every call rather than building a new one. A load must
        /// come first, or newOu is still null.
        /// </summary>
        private DtoNewOu GetNewOuInfo()
        {
            newOu.OuName = view.OuName;
            newOu.OuShortName = view.OuShortName;
            return newOu;
        }
    }
}
