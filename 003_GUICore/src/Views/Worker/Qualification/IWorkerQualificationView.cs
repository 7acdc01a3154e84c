using Contracts.DTO.WorkerCard;

namespace GUI.Core.Views.Worker.Qualification
{
    /// <summary>
    /// The attestation and retraining page of the worker card: its three grids fill themselves.
    /// </summary>
    public interface IWorkerQualificationView
    {
        IBaseGridView<DtoAttestation> AttestationView { get; }
        IBaseGridView<DtoQualificationUpgrade> QualificationUpgradeView { get; }
        IBaseGridView<DtoRetraining> RetrainingView { get; }
    }
}
