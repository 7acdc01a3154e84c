/*
 * Presenter for a worker business-trip order: it loads a DtoWorkerBusinessTripOrder into the view,
 * keeps start date, end date and length in step, and copies the edited fields back on validation
 * and save. The three change handlers each rewrite other date fields through the view, so all of
 * them share the eventsDisabled flag to stop the resulting change events from recursing.
 * Validation builds a fresh DTO from the view and compares it with the loaded one to decide
 * IsDirty. Saving writes into the loaded DTO and returns that same instance.
 */
using System;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Worker.WorkerBusinessTripOrder
{
  public class WorkerBusinessTripOrderViewPresenter : EditableDocument
  {
    private readonly IWorkerBusinessTripOrderView view;
    private DtoWorkerBusinessTripOrder dto;
    public IValidator DtoWorkerBusinessTripOrderValidator { private get; set; }
    public IDictionaryService DictionaryService { private get; set; }

    /// <summary>
    /// Set while a handler or load writes to the view, so the change events those writes raise are
    /// ignored.
    /// </summary>
    private bool eventsDisabled;

    public WorkerBusinessTripOrderViewPresenter(IWorkerBusinessTripOrderView view) : base(view)
    {
      this.view = view;
      view.LengthChanged += OnLengthChanged;
      view.StartDateChanged += OnStartDateChanged;
      view.EndDateChanged += OnEndDateChanged;
    }

    private void OnEndDateChanged(object sender, EventArgs e)
    {
      if (eventsDisabled)
        return;
      if (!view.EndDate.HasValue || !view.StartDate.HasValue)
        return;
      eventsDisabled = true;
      // Inclusive day count: start on the 1st and end on the 3rd gives 2 + 1 = 3 days.
      int newLength = (view.EndDate.Value - view.StartDate.Value).Days + 1;
      if (newLength > 0)
        view.Length = newLength;
      else
      {
        // End before start, e.g. start 10th, end 8th, gives newLength -1, so start moves by -2
        // days to the 8th and the trip becomes one day long.
        view.StartDate = view.StartDate.Value.AddDays(newLength - 1);
        view.Length = 1;
      }
      eventsDisabled = false;
    }

    private void OnStartDateChanged(object sender, EventArgs e)
    {
      if (eventsDisabled)
        return;
      if (!view.StartDate.HasValue)
        return;
      eventsDisabled = true;
      // Length is kept and the end date follows: start on the 1st with length 3 gives an end on
      // the 3rd.
      view.EndDate = view.StartDate.Value.AddDays(view.Length - 1);
      eventsDisabled = false;
    }

    private void OnLengthChanged(object sender, EventArgs args)
    {
      if (eventsDisabled)
        return;
      eventsDisabled = true;
      // When there is no start date, the end date stays fixed and the start date is derived
      // backwards from it instead.
      int length = view.Length - 1;
      if (view.StartDate.HasValue)
        view.EndDate = view.StartDate.Value.AddDays(length);
      else if (view.EndDate.HasValue)
        view.StartDate = view.EndDate.Value.AddDays(-length);
      eventsDisabled = false;
    }

    protected override void ReallyLoadDocument(object obj)
    {
      // Without this, setting StartDate and EndDate during load would fire the handlers and
      // overwrite the stored dates with recalculated ones.
      eventsDisabled = true;

      dto = (DtoWorkerBusinessTripOrder)obj;
      view.ReasonDocuments = 
        DictionaryService.GetStrings<ReasonDocumentType>();
      view.Length = dto.Length;
      view.Purpose = dto.Purpose;
      view.Reason = dto.Reason;
      view.ReasonDate = dto.ReasonDate;
      view.ReasonNumber = dto.ReasonNumber;
      view.StartDate = dto.StartDate;
      view.EndDate = dto.EndDate;
      view.WhoPays = dto.WhoPays;
      view.Destination = dto.Destination;
      eventsDisabled = false;
    }

    public override string Title
    {
      get { return "Приказ о направлении работника в командировку";
      }
    }

    protected override bool DoValidation(ValidationErrors errors)
    {
      DtoWorkerBusinessTripOrder dtoOrder = new DtoWorkerBusinessTripOrder();
      CollectData(dtoOrder);
      DtoWorkerBusinessTripOrderValidator.Validate(dtoOrder, errors);
      // Dirty only when the collected data differs from the loaded DTO by the DTO's own Equals.
      IsDirty = !dtoOrder.Equals(dto);
      return errors.IsEmpty;
    }

    public override object ReallySaveDocument()
    {
      Validate(true);
      // Writes into the loaded instance, so a later DoValidation compares equal and IsDirty stays
      // false.
      CollectData(dto);
      IsDirty = false;
      return dto;
    }

    private void CollectData(DtoWorkerBusinessTripOrder dtoOrder)
    {
      dtoOrder.Destination = view.Destination.Trim();
      dtoOrder.EndDate = view.EndDate;
      dtoOrder.Length = view.Length;
      dtoOrder.Purpose = view.Purpose.Trim();
      dtoOrder.Reason = view.Reason.Trim();
      dtoOrder.ReasonDate = view.ReasonDate;
      dtoOrder.ReasonNumber = view.ReasonNumber.Trim();
      dtoOrder.StartDate = view.StartDate;
      dtoOrder.WhoPays = view.WhoPays.Trim();
    }

  }
}
