/*
 * Loads a DTO with Organ and Person into the view and keeps it as the reference copy. Validation
 * builds a separate DTO from the trimmed view text and runs the assigned validator on it. It marks
 * the document dirty if either field differs from the reference. Saving writes the trimmed values
 * into the reference DTO and returns that instance.
 */
using System;

using Contracts.DTO;
using Contracts.DTO.Orders;

using System.Windows.Forms;

using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Student.ChangeToIndividualSTOrder
{
    public class ChangeToIndividualSTOrderViewPresenter : EditableDocument
    {
        public ChangeToIndividualSTOrderViewPresenter(IChangeToIndividualSTOrderView view)
            :base(view)
        {
            this.view = view;
        }

        IChangeToIndividualSTOrderView view;
        IValidator validator;
        DtoChangeToIndividualSTOrder dto;

        /// <summary>
        /// Must be assigned before validation, because DoValidation calls it without a null check.
        /// </summary>
        public IValidator DtoChangeToIndividualSTOrderValidator { set { validator = value; } }

        protected override bool DoValidation(Spring.Validation.ValidationErrors errors)
        {
            var collDto = new DtoChangeToIndividualSTOrder();
            CollectData(collDto);
            IsDirty = (collDto.Organ != dto.Organ || collDto.Person != dto.Person);
            validator.Validate(collDto, errors);
            // The validator's own return value is not used. Success means the errors collection is
            // empty, so errors already in it also fail the check.
            return errors.IsEmpty;
        }

        private void CollectData(DtoChangeToIndividualSTOrder dtoToFill)
        {
            dtoToFill.Person = view.Person.Trim();
            dtoToFill.Organ = view.Organ.Trim();
        }

        protected override void ReallyLoadDocument(object obj)
        {
            dto = (DtoChangeToIndividualSTOrder) obj;
            view.Organ = dto.Organ;
            view.Person = dto.Person;
        }

        public override string Title
        {
            get { return "Перевод на индивидуальное обучение"; }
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
