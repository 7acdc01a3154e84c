/*
 * Keeps the DTO passed to ReallyLoadDocument and copies its Person into the view. On each
 * validation it builds a fresh DTO from the trimmed view text, checks it and compares it with the
 * loaded one. Saving writes the trimmed text into the loaded DTO itself and returns that same
 * instance.
 */
using System;

using Contracts.DTO;
using Contracts.DTO.Orders;

using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Student.ChangeToExtenatSTOrder
{
    public class ChangeToExternatSTOrderViewPresenter : EditableDocument
    {
        public ChangeToExternatSTOrderViewPresenter(IChangeToExternatSTOrderView view)
            : base(view)
        {
            this.view = view;
        }

        IChangeToExternatSTOrderView view;
        IValidator validator;
        DtoChangeToExternatSTOrder dto;

        /// <summary>
        /// Must be assigned before validation runs, because DoValidation calls the validator
        /// without a null check.
        /// </summary>
        public IValidator DtoChangeStudyTypeOrderValidator { set { validator = value; } }

        protected override bool DoValidation(Spring.Validation.ValidationErrors errors)
        {
            var collDto = new DtoChangeToExternatSTOrder();
            CollectData(collDto);
            // dto is set only by ReallyLoadDocument, so a document must be loaded first. Because
            // the text is trimmed, a loaded "A" against a typed " A " leaves the document clean.
            IsDirty = collDto.Person != dto.Person;
            return validator.Validate(collDto, errors);
        }

        private void CollectData(DtoChangeToExternatSTOrder dtoToFill)
        {
            dtoToFill.Person = view.Person.Trim();
        }

        protected override void ReallyLoadDocument(object obj)
        {
            dto = (DtoChangeToExternatSTOrder)obj;
            view.Person = dto.Person;
        }

        public override string Title
        {
            get { return "Перевод на обучение по системе экстернат"; }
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
