/*
 * Binds the generic grid view to DtoQualificationUpgrade rows and to the upgrade presenter.
 */
using Contracts.DTO.WorkerCard;

namespace GUI.Core.Views.Worker.Qualification
{
    public class WorkerQualificationUpgradeViewPrototype : Core.Views.BaseGridView<DtoQualificationUpgrade, 
    GUI.Core.Views.Worker.Qualification.WorkerQualificationUpgradeViewPresenter>
    {
    }
}
