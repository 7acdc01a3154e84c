/*
 * Presents an order that moves a student to a parallel class. Loading lists the classes of the
 * order's class type, removes the current class, and fills the view. DoValidation reads the view
 * into a fresh DTO, flags the document dirty when the reason or new class changed, and passes the
 * DTO to the injected validator. ReallySaveDocument validates and then writes the view values into
 * the loaded DTO. SchoolClassService and the validator are property-injected and must be set
 * before loading and validation.
 */
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Orders;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Student.MoveToParallelClassOrder
{
    public class MoveToParallelClassOrderViewPresenter : EditableDocument
    {
        private readonly IMoveToParallelClassOrderView view;
        private ISchoolClassService schoolClassService;
        private IValidator validator;

        private DtoMoveToParallelClassOrder orderDto;

        public IValidator DtoMoveToParallelClassOrderValidator
        {
            set { validator = value; }
        }

        public ISchoolClassService SchoolClassService
        {
            set { schoolClassService = value; }
        }

        public MoveToParallelClassOrderViewPresenter(IMoveToParallelClassOrderView view) : base(view)
        {
            this.view = view;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            orderDto = (DtoMoveToParallelClassOrder) obj;

            // Candidates come from the order's ClassType rather than from a date. The current
            // class is then removed so that it cannot be chosen as the target.
            IList<DtoSchoolClass> schoolClasses = schoolClassService.GetSchoolClasses(orderDto.ClassType);
            schoolClasses.Remove(orderDto.OldSchoolClass);

            // The reason and the list are set before the selection, so the stored new class can be
            // selected from the filled list.
            view.Reason = orderDto.Reason;
            view.SchoolClasses = schoolClasses;
            view.SchoolClass = orderDto.NewSchoolClass;
        }

        public override string Title
        {
            get { return "перевод в параллельный класс"; }
        }

        public override object ReallySaveDocument()
        {
            // The same instance that was passed to load is updated and returned, after validation
            // runs.
            Validate(true);
            CollectInfo(orderDto);
            return orderDto;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            DtoMoveToParallelClassOrder dto = new DtoMoveToParallelClassOrder();
            CollectInfo(dto);
            // Reason is compared by string value. NewSchoolClass is compared by reference unless
            // DtoSchoolClass overloads !=.
            IsDirty = dto.Reason != orderDto.Reason || dto.NewSchoolClass != orderDto.NewSchoolClass;
            return validator.Validate(dto, errors);
        }

        private void CollectInfo(DtoMoveToParallelClassOrder dto)
        {
            // Only these two fields come from the view, so the validator sees defaults in every
            // other field of the fresh DTO.
            dto.Reason = view.Reason;
            dto.NewSchoolClass = view.SchoolClass;
        }
    }
}
