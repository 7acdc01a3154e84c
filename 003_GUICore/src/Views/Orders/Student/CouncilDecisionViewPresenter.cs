/*
 * Presents a pedagogical council decision made of a date and a number. ReallyLoadDocument keeps
 * the DTO and copies both fields to the view. Validation collects a new DTO from the view, checks
 * it with the assigned validator, and sets IsDirty if either field differs from the loaded one.
 * Saving copies the view into the loaded DTO and returns it.
 */
using System;

using Contracts.DTO;
using Contracts.DTO.Orders;

using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Student
{
    public class CouncilDecisionViewPresenter : EditableDocument
    {
        public CouncilDecisionViewPresenter(ICouncilDecisionView view)
            : base(view)
        {
            this.view = view;
        }

        private DtoCouncilDecision loadedDto;
        private ICouncilDecisionView view;
        private IValidator dtoCouncilDecisionValidator;

        protected override bool DoValidation(Spring.Validation.ValidationErrors errors)
        {
            DtoCouncilDecision collDto = new DtoCouncilDecision();
            CollectInfo(collDto);
            dtoCouncilDecisionValidator.Validate(collDto, errors);
            // Only the number is trimmed, so a typed " 12 " against a loaded "12" is not dirty,
            // while the date is compared exactly as the view returns it.
            IsDirty = collDto.DecisionDate!=loadedDto.DecisionDate ||
                      collDto.DecisionNumber!=loadedDto.DecisionNumber;
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            // Writes into the instance received by ReallyLoadDocument, so the caller gets back the
            // same object it loaded.
            CollectInfo(loadedDto);
            return loadedDto;
        }

        private void CollectInfo(DtoCouncilDecision dto)
        {
            dto.DecisionDate = view.DecisionDate;
            dto.DecisionNumber = view.DecisionNumber.Trim();
        }

        public override string Title
        {
            get { return "Решение педагогического совета"; }
        }

        public IValidator DtoCouncilDecisionValidator
        {
            get { return dtoCouncilDecisionValidator; }
            set { dtoCouncilDecisionValidator = value; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            loadedDto = (DtoCouncilDecision)obj;
            view.DecisionDate = loadedDto.DecisionDate;
            view.DecisionNumber = loadedDto.DecisionNumber;
        }
    }
}
