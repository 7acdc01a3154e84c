/*
 * Presents an order that moves a student to another class. Loading fetches the classes valid on
 * the order date, drops the student's current class, and fills the view with the reason, the list
 * and the selected new class. DoValidation reads the view into a fresh DTO, marks the document
 * dirty when the reason or new class differs from the loaded order, and passes the DTO to the
 * injected validator. ReallySaveDocument validates and then writes the view values into the loaded
 * DTO. SchoolClassService and the validator must be set before loading and validation.
 */
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Orders;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Student.MoveToOtherClassOrder
{
    public class MoveToOtherClassOrderViewPresenter : EditableDocument
    {
        private readonly IMoveToOtherClassOrderView view;
        private ISchoolClassService schoolClassService;
        private Spring.Validation.IValidator validator;

        private DtoMoveToOtherClassOrder orderDto;

        private IContextService contextService;

        public IValidator DtoMoveToParallelClassOrderValidator
        {
            set { validator = value; }
        }

        public ISchoolClassService SchoolClassService
        {
            set { schoolClassService = value; }
        }

        public MoveToOtherClassOrderViewPresenter(IMoveToOtherClassOrderView view) : base(view)
        {
            this.view = view;
        }

        public IContextService ContextService
        {
            set { contextService = value; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            orderDto = (DtoMoveToOtherClassOrder) obj;

            IList<DtoSchoolClass> schoolClasses =
                schoolClassService.GetSchoolClassesByDate(orderDto.OrderInfo.Date);
            // Remove changes the list returned by the service, and it drops the old class only
            // when an equal element is present.
            schoolClasses.Remove(orderDto.OldSchoolClass);

            view.Reason = orderDto.Reason;
            // The list is assigned before the selection, so the stored new class can be selected
            // from it.
            view.SchoolClasses = schoolClasses;
            view.SchoolClass = orderDto.NewSchoolClass;
        }

        public override string Title
        {
            get { return "перевод в другой класс"; }
        }

        public override object ReallySaveDocument()
        {
            // Validation runs first. The view values then overwrite the loaded DTO, and that same
            // instance is returned.
            Validate(true);
            CollectInfo(orderDto);
            return orderDto;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            DtoMoveToOtherClassOrder dto = new DtoMoveToOtherClassOrder();
            CollectInfo(dto);
            // The != on Reason strings compares text. On NewSchoolClass it compares references
            // unless DtoSchoolClass overloads the operator.
            IsDirty = dto.Reason != orderDto.Reason || dto.NewSchoolClass != orderDto.NewSchoolClass;
            // The result is the validator's own verdict, and its messages go into the shared
            // errors collection.
            return validator.Validate(dto, errors);
        }

        private void CollectInfo(DtoMoveToOtherClassOrder dto)
        {
            // Only the reason and the new class are copied, so a fresh DTO keeps defaults
            // elsewhere. This is why the dirty check compares just these two fields.
            dto.Reason = view.Reason;
            dto.NewSchoolClass = view.SchoolClass;
        }
    }
}
