using System;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;
using VelneLin;

namespace GUI.Core.Views.Orders.Worker.VacationOrder
{
    /// <summary>
    /// The vacation's type, and each worker's line of the order (days, worked period, start) that
    /// the order's list edits. A line's errors are the ones its DTO finds for the type.
    /// </summary>
    public class VacationOrderViewPresenter : EditableDocument, ICanChangeOrderDataOrderDataViewPresenter
    {
        /// <summary>
        /// The order's list: the days, the worked period and the start are edited, the end follows.
        /// </summary>
        public static readonly ClassDisplayStyle ListDisplayStyle = new ClassDisplayStyle(
            "Fio.LongFio:Caption=ФИО;r", "JobName:Caption=Должность;r", "MainDays:Caption=Дней;ReadOnly=false",
            "WorkBeginDate:Caption=Работа с;ReadOnly=false;Date", "WorkEndDate:Caption=Работа по;ReadOnly=false;Date",
            "VacationBeginDate:Caption=Отпуск с;ReadOnly=false;Date", "VacationEndDate:Caption=Отпуск по;r;Date");

        private readonly IVacationOrderView view;
        private DtoVacationOrder dto;
        public IDictionaryService DictionaryService { private get; set; }
        public IValidator DtoVacationOrderValidator { private get; set; }

        public event Action OnOrderDataChanged;

        public VacationOrderViewPresenter(IVacationOrderView view) : base(view)
        {
            this.view = view;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            dto = (DtoVacationOrder)obj;
            view.VacationTypes = DictionaryService.GetStrings<VacationType>();
            view.VacType = dto.VacationType;
        }

        public override string Title
        {
            get { return "Приказ о предоставлении отпуска"; }
        }

        /// <summary>
        /// The type chosen goes to the lines at once (their end dates depend on it), then the type
        /// and each line are checked.
        /// </summary>
        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!Equals(dto.VacationType, view.VacType))
            {
                dto.VacationType = view.VacType;
                if (OnOrderDataChanged != null) OnOrderDataChanged();
            }
            DtoVacationOrderValidator.Validate(dto, errors);
            if (dto.VacationType != null)
                foreach (var line in dto.VacationList.Values)
                    foreach (var error in line.Validate(dto.VacationType).GetAllErrors())
                        foreach (var message in error.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                            errors.AddError("VacationList", new ErrorMessage(line.Text + ": " + message));
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            return dto;
        }
    }
}
