/*
 * Holds the DTO loaded through ReallyLoadDocument and shows its Person in the view. Validation
 * fills a throwaway DTO with the trimmed view text, sets IsDirty by comparing it with the loaded
 * one, and passes it to the assigned validator. Saving instead writes the trimmed text into the
 * loaded DTO and returns that object.
 */
using System;

using Contracts.DTO;
using Contracts.DTO.Orders;

using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Student.ChangeToFamilySTOrder
{
    public class ChangeToFamilySTOrderViewPresenter : EditableDocument
    {
        public ChangeToFamilySTOrderViewPresenter(IChangeToFamilySTOrderView view)
            : base(view)
        {
            this.view = view;
        }

        IChangeToFamilySTOrderView view;
        IValidator validator;
        DtoChangeToFamilySTOrder dto;

        public IValidator DtoChangeStudyTypeOrderValidator { set { validator = value; } }

        protected override bool DoValidation(Spring.Validation.ValidationErrors errors)
        {
            var collDto = new DtoChangeToFamilySTOrder();
            CollectData(collDto);
            // dto is assigned only in ReallyLoadDocument, so validation needs a loaded document.
            // Because of trimming, a typed " A " against a loaded "A" does not mark the document
            // dirty.
            IsDirty = collDto.Person != dto.Person;
            return validator.Validate(collDto, errors);
        }

        private void CollectData(DtoChangeToFamilySTOrder dtoToFill)
        {
            dtoToFill.Person = view.Person.Trim();
        }

        protected override void ReallyLoadDocument(object obj)
        {
            dto = (DtoChangeToFamilySTOrder)obj;

            view.Person = dto.Person;
        }

        public override string Title
        {
            get { return "Перевод на семейное обучение"; }
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            CollectData(dto);
            IsDirty = false;
            return dto;
        }
    }
}
