/*
 * Presenter for the conditional move-to-next-class order, whose DTO also serves as the council
 * decision shown in the embedded decision view. ReallyLoadDocument keeps the order, offers only
 * class types after the source class, and fills the view while isSettingData holds validation
 * back. DoValidation builds a scratch DTO from the view and validates that. Saving writes the view
 * into the loaded order.
 */
using System;
using System.Linq;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Student.TrialMoveToNextClassOrder
{
    public class TrialMoveToNextClassOrderViewPresenter : EditableDocument
    {
        private readonly ITrialMoveToNextClassOrderView view;
        private IValidator validator;
        private IDictionaryService dictionaryService;
        private bool isSettingData;
        private DtoTrialMoveToNextClassOrder dtoOrder;

        public TrialMoveToNextClassOrderViewPresenter(ITrialMoveToNextClassOrderView view)
            :base(view)
        {
            this.view =view;
        }

        public IDictionaryService DictionaryService
        {
            set
            {
                dictionaryService = value;
            }
        }

        public IValidator DtoTrialMoveToNextClassOrderValidator
        {
            set
            {
                this.validator = value;
            }
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                // A scratch copy keeps validation from changing the loaded order, which stays the
                // baseline for IsDirty; only SourceClass is carried over because the view has no
                // field for it.
                DtoTrialMoveToNextClassOrder dto = new DtoTrialMoveToNextClassOrder()
                    {
                        SourceClass = dtoOrder.SourceClass,
                    };
                try
                {
                    CollectInfo(dto);

                }
                catch (IxmenexValidationException)
                {
                    // If reading the view throws this exception, the order counts as invalid and
                    // the validator is not run.
                    return false;
                }
                validator.Validate(dto, errors);
                // The loaded order, cast to its decision type, is the baseline for the dirty
                // check.
                IsDirty = !dto.Equals((DtoCouncilDecision)dtoOrder);
            }
            return errors.IsEmpty;
        }

        private void CollectInfo(DtoTrialMoveToNextClassOrder dto)
        {
            var decision = view.Decision;
            dto.DecisionDate = decision.DecisionDate;
            dto.DecisionNumber = decision.DecisionNumber;
            dto.DeadLine = view.DeadLine;
            dto.DestinantionClassType = view.NewClassType;
            dto.Subject = view.Subject;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            KAssert.IsNotNull(obj);
            KAssert.IsNotNull(obj as DtoTrialMoveToNextClassOrder);
            dtoOrder = (DtoTrialMoveToNextClassOrder)obj;
            isSettingData = true;
            // The order itself is passed as the decision, since it is a DtoCouncilDecision.
            view.Decision = dtoOrder;
            // Only class types whose key orders after the source class's type are offered, so the
            // student can only move up.
            view.ClassTypes = dictionaryService.GetEnum<ClassType, ClassTypeEx>().Where(t => t.Key > dtoOrder.SourceClass.ClassType).ToList();
            view.NewClassType = dtoOrder.DestinantionClassType;
            view.DeadLine = dtoOrder.DeadLine;
            view.Subjects = dtoOrder.StudentSubjects;
            view.Subject = dtoOrder.Subject;
            isSettingData = false;
        }

        public override string Title
        {
            get { return "Приказ об условном переводе учащихся в следующий класс";  }
        }

        public override object ReallySaveDocument()
        {
            // After validation, the view's values are written into the loaded order itself, unlike
            // the scratch copy in DoValidation.
            Validate(true);

            CollectInfo(dtoOrder);
            return dtoOrder;
        }
    }
}
