/*
 * Binds the generic grid view to DtoRetraining rows and to the retraining presenter.
 */
using Contracts.DTO.WorkerCard;

namespace GUI.Core.Views.Worker.Qualification
{
    public class WorkerRetrainingViewPrototype : Core.Views.BaseGridView<Contracts.DTO.WorkerCard.DtoRetraining, GUI.Core.Views.Worker.Qualification.WorkerRetrainingViewPresenter>
    {
    }
}
