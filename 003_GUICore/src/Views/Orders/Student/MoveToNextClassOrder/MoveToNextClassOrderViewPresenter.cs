/*
 * Presents a next-class transfer order. ReallyLoadDocument keeps the DTO, loads its decision
 * fields into the view, offers only class types ranked above the old one, and then selects the
 * stored new type. DoValidation builds a fresh DTO from the view, validates it with the injected
 * validator, and sets IsDirty by comparing it with the loaded DTO. ReallySaveDocument validates
 * and then copies the view values into the loaded DTO. The isSettingData flag suppresses
 * validation while loading writes to the view, because those writes can fire the view's change
 * events.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Student.MoveToNextClassOrder
{
    public class MoveToNextClassOrderViewPresenter : EditableDocument
    {
        private readonly IMoveToNextClassOrderView view;
        private IDictionaryService dictionaryService;
        private IValidator validator;

        /// <summary>
        /// True only during ReallyLoadDocument. While it is set, DoValidation builds nothing and
        /// just returns whether errors is already empty.
        /// </summary>
        private bool isSettingData = false;

        private DtoMoveToNextClassOrder dtoOrder;

        public MoveToNextClassOrderViewPresenter(IMoveToNextClassOrderView view) : base(view)
        {
            this.view = view;
        }

        public IValidator DtoMoveToNextClassOrderValidator
        {
            set { validator = value; }
        }

        public IDictionaryService DictionaryService
        {
            set { dictionaryService = value; }
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                DtoMoveToNextClassOrder dto = new DtoMoveToNextClassOrder();
                // OldClassType is copied from the loaded order because the view does not edit it.
                // Without it, the Equals check and the validator would see no old type.
                dto.OldClassType = dtoOrder.OldClassType;
                // If reading the view throws IxmenexValidationException, the order counts as
                // invalid without adding errors or updating IsDirty.
                try
                {
                    CollectInfo(dto);
                }
                catch (IxmenexValidationException)
                {
                    return false;
                }
                validator.Validate(dto, errors);
                // Dirtiness depends on DtoMoveToNextClassOrder.Equals, so changing a value and
                // then reverting it clears the flag.
                IsDirty = !dto.Equals(dtoOrder);
            }
            return errors.IsEmpty;
        }

        private void CollectInfo(DtoMoveToNextClassOrder dto)
        {
            dto.NewClassType = view.ClassType;
            // Reading Decision saves the nested document on every call.
            DtoCouncilDecision info = view.Decision;
            dto.DecisionDate = info.DecisionDate;
            dto.DecisionNumber = info.DecisionNumber;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            KAssert.IsNotNull(obj);
            KAssert.IsNotNull(obj as DtoMoveToNextClassOrder);

            dtoOrder = (DtoMoveToNextClassOrder) obj;

            isSettingData = true;

            // The order DTO itself is passed as the decision, which loads its decision date and
            // number into the subeditor.
            view.Decision = dtoOrder;
            // For example, if the old class type has Key 5, only types with Key 6 and above are
            // listed, so students can only move upward.
            view.ClassTypes =
                new List<ClassTypeEx>(
                    dictionaryService.GetEnum<ClassType, ClassTypeEx>().FindAll(
                        delegate(ClassTypeEx t) { return t.Key > dtoOrder.OldClassType.Key; }));
            view.ClassType = dtoOrder.NewClassType;

            isSettingData = false;
        }

        public override string Title
        {
            get { return "Приказ о переводе учащихся в следующий класс"; }
        }

        public override object ReallySaveDocument()
        {
            // Validation runs first. The view values then overwrite the loaded DTO, and that same
            // instance is returned.
            Validate(true);
            CollectInfo(dtoOrder);
            return dtoOrder;
        }
    }
}
