/*
 * Handles the dialog for creating a mark type. Validation copies Description and ShortText from
 * the view into a throwaway DtoMarkType and runs the injected validator on it. Saving validates,
 * then copies the same fields into savedObj and returns that object. Loading does nothing, so
 * savedObj has to be supplied by the base document.
 */
using System;
using Contracts.DTO;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Marks
{
    /// <summary>
    /// Презентер компонента создания нового типа оценки
    /// </summary>
    public class NewMarkTypeViewPresenter : EditableDocument
    {
        
		private const String title = "Создание нового типа оценки";
        private readonly INewMarkTypeView view;
        /// <summary>
        /// Must be injected through MarkTypeValidator before validation runs, because DoValidation
        /// calls it without a null check.
        /// </summary>
        private IValidator validator;
        public IValidator MarkTypeValidator { set { validator = value; } }

        public NewMarkTypeViewPresenter(INewMarkTypeView view): base(view)
        {
            this.view = view;
        }

        protected override bool DoValidation (ValidationErrors errors)
        {
            // A scratch object is used so that validating does not alter the saved object.
            var markType = new DtoMarkType();
            collectInfo(markType);
            return validator.Validate(markType, errors);
        }

        private DtoMarkType markType
        {
            // savedObj must hold a DtoMarkType, or this cast fails.
            get { return (DtoMarkType) savedObj; }
        }

        public override object ReallySaveDocument()
        {
            // Validation runs before the view's fields are copied into the saved object.
            Validate(true);            
            collectInfo(markType);
            return markType;
        }

        private void collectInfo(DtoMarkType dto)
        {           
            dto.Description = view.Description; 
            dto.ShortText = view.ShortText;            
        }         

        public override string Title
        {
            get { return title; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
        }
    }
}
