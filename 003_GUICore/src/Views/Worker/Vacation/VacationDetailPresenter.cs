using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkerCard;
using Contracts.Services;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Vacation
{
    /// <summary>
    /// Shows one vacation of the worker card; a vacation is only viewed, so the view is read-only
    /// as the vacation says.
    /// </summary>
    public class VacationDetailPresenter : Document
    {
        private readonly IVacationDetailView view;

        public IDictionaryService DictionaryService { private get; set; }

        public VacationDetailPresenter(IVacationDetailView view)
        {
            this.view = view;
        }

        public override string Title
        {
            get { return "Отпуск"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            var vacation = (DtoVacation) obj;
            view.ReadOnly = vacation.ReadOnly;
            view.WorkingPeriodStart = vacation.WorkPeriodStart;
            view.WorkingPeriodEnd = vacation.WorkPeriodEnd;
            view.VacationPeriodStart = vacation.VacationDateStart;
            view.VacationPeriodEnd = vacation.VacationDateEnd;
            view.MainVacationDays = vacation.MainVacationDays;
            view.ExtraVacationDays = vacation.ExtraVacationDays;
            // Each list before its value, so the value is found among the items.
            view.VacationTypeList = DictionaryService.GetStrings<VacationType>();
            view.ExtraVacationType = vacation.ExtraVacationType;
            view.ReasonDocumentTypeList = DictionaryService.GetStrings<ReasonDocumentType>();
            view.ReasonDocumentType = vacation.ReasonDocumentType;
            view.ReasonDocumentNumber = vacation.ReasonDocumentNumber;
            view.ReasonDocumentDate = vacation.ReasonDocumentDate;
        }
    }
}
