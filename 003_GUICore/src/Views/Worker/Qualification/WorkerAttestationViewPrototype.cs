/*
 * Binds the generic grid view to DtoAttestation rows and to the attestation presenter, adding no
 * members of its own.
 */
using Contracts.DTO.WorkerCard;

namespace GUI.Core.Views.Worker.Qualification
{
    public class WorkerAttestationViewPrototype : GUI.Core.Views.BaseGridView<DtoAttestation, 
                                            GUI.Core.Views.Worker.Qualification.WorkerAttestationViewPresenter>
    {
    }
}
