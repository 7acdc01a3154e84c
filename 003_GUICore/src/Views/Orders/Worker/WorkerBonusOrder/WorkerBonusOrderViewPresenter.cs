using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;
using VelneLin;

namespace GUI.Core.Views.Orders.Worker.WorkerBonusOrder
{
    /// <summary>
    /// The bonus's type, motive and reason for the whole order, and each worker's sum, which the
    /// order's list edits and which may not be negative.
    /// </summary>
    public class WorkerBonusOrderViewPresenter : EditableDocument
    {
        /// <summary>
        /// The order's list: each worker's post and department, and the sum that is edited.
        /// </summary>
        public static readonly ClassDisplayStyle ListDisplayStyle = new ClassDisplayStyle(
            "Fio.LongFio:Caption=ФИО;r", "Position:Caption=Должность;r", "Sum:Caption=Сумма;ReadOnly=false");

        private readonly IWorkerBonusOrderView view;
        private DtoWorkerBonusOrder dto;
        public IDictionaryService DictionaryService { private get; set; }
        public IValidator DtoWorkerBonusOrderValidator { private get; set; }

        public WorkerBonusOrderViewPresenter(IWorkerBonusOrderView view) : base(view)
        {
            this.view = view;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            dto = (DtoWorkerBonusOrder)obj;
            view.BonusTypes = DictionaryService.GetStrings<WorkerBonusType>();
            view.BonusType = dto.BonusType;
            view.Motiv = dto.Motiv;
            view.Reason = dto.Reason;
        }

        public override string Title
        {
            get { return "Приказ о поощрении сотрудников"; }
        }

        /// <summary>
        /// Checks a fresh copy of the order's fields and each worker's sum.
        /// </summary>
        protected override bool DoValidation(ValidationErrors errors)
        {
            DtoWorkerBonusOrderValidator.Validate(new DtoWorkerBonusOrder(view.BonusType, view.Motiv.Trim(), view.Reason.Trim()), errors);
            foreach (var sum in dto.BonusSumList.Values)
                if (sum.Sum < 0)
                    errors.AddError("BonusSumList", new ErrorMessage("NotNegative"));
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            dto.BonusType = view.BonusType;
            dto.Motiv = view.Motiv.Trim();
            dto.Reason = view.Reason.Trim();
            return dto;
        }
    }
}
