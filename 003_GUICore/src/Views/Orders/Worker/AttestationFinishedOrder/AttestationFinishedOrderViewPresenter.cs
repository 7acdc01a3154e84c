using System;
using System.Collections;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.Services;
using Contracts.Validation;
using GUI.Core.Documents;
using Spring.Validation;
using VelneLin;

namespace GUI.Core.Views.Orders.Worker.AttestationFinishedOrder
{
    /// <summary>
    /// The attestation's category, date and documents for the whole order, and each worker's
    /// rating, chosen in the order's list: a line without one is an error of the list.
    /// </summary>
    public class AttestationFinishedOrderViewPresenter : EditableDocument
    {
        private readonly IAttestationFinishedOrder view;
        private DtoAttestationOrder dto;
        public IDictionaryService DictionaryService { private get; set; }
        public IValidator DtoAttestationOrderValidator { private get; set; }

        public AttestationFinishedOrderViewPresenter(IAttestationFinishedOrder view) : base(view)
        {
            this.view = view;
        }

        /// <summary>
        /// The order's list: each worker's post and the rating chosen from the dictionary.
        /// </summary>
        public ClassDisplayStyle ListDisplayStyle
        {
            get
            {
                return new ClassDisplayStyle(
                    new FieldDefinition("Fio.LongFio", "ФИО", true, CellStyle.Ordinal),
                    new FieldDefinition("JobName", "Должность", true, CellStyle.Ordinal),
                    new FieldDefinition("WorkerRating", "Разряд", false, CellStyle.Dictionary,
                        new FieldDefinition.ColumnSourceDelegate(Ratings)));
            }
        }

        private IEnumerable Ratings()
        {
            return DictionaryService.GetStrings<WorkerRating>();
        }

        protected override void ReallyLoadDocument(object obj)
        {
            dto = (DtoAttestationOrder)obj;
            view.QualificationTypes = DictionaryService.GetStrings<QualificationType>();
            view.QualificationType = dto.QualificationType;
            view.AttestationDate = dto.AttestationDate;
            view.UstavNumber = dto.UstavNumber;
            view.ReasonNumber = dto.ReasonNumber;
            view.ReasonDate = dto.ReasonDate;
        }

        public override string Title
        {
            get { return "Приказ об аттестации"; }
        }

        /// <summary>
        /// The errors of the workers' lines (one text a line, under the worker's id).
        /// </summary>
        public ErrorList GridErrors()
        {
            var errors = new ErrorList();
            foreach (var line in dto.DtoAttestationOrderGrids.Values)
                foreach (var message in line.Validate().GetErrors(line.Id))
                    errors.AddError(line.Id, line.Text + ": " + message.Trim());
            return errors;
        }

        /// <summary>
        /// Checks a fresh copy of the order's fields and the lines of the list.
        /// </summary>
        protected override bool DoValidation(ValidationErrors errors)
        {
            var order = new DtoAttestationOrder();
            CollectData(order);
            DtoAttestationOrderValidator.Validate(order, errors);
            foreach (var message in view.GridValidation().GetAllErrors())
                errors.AddError("DtoAttestationOrderGrids", new ErrorMessage(message));
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            CollectData(dto);
            return dto;
        }

        private void CollectData(DtoAttestationOrder order)
        {
            order.QualificationType = view.QualificationType;
            order.AttestationDate = view.AttestationDate;
            order.UstavNumber = view.UstavNumber.Trim();
            order.ReasonNumber = view.ReasonNumber.Trim();
            order.ReasonDate = view.ReasonDate;
        }
    }
}
