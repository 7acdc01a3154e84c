/*
 * Stacks three grid views under their captions on one page: attestations, qualification upgrades
 * and retrainings. Each grid is exposed through the interface, so the card presenter can load and
 * save each list on its own.
 */
using System.Windows.Forms;
using Contracts.DTO.WorkerCard;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Qualification
{
    /// <summary>
    /// The attestation and retraining page of the worker card: attestations, qualification
    /// upgrades and retrainings, one grid under another.
    /// </summary>
    public class WorkerQualificationView : EditableDocumentView, IWorkerQualificationView
    {
        /// <summary>
        /// Each grid is created together with the page, and the properties below hand out these
        /// same instances.
        /// </summary>
        private readonly WorkerAttestationViewPrototype attestationView = new WorkerAttestationViewPrototype();
        private readonly WorkerQualificationUpgradeViewPrototype qualificationUpgradeView = new WorkerQualificationUpgradeViewPrototype();
        private readonly WorkerRetrainingViewPrototype retrainingView = new WorkerRetrainingViewPrototype();

        public WorkerQualificationView()
        {
            // Controls and captions are paired by position, so both arrays must keep the same
            // order and length.
            Controls.Add(FormFields.Stack(new Control[] { attestationView, qualificationUpgradeView, retrainingView },
                                           new[] { "Аттестации", "Повышение квалификации", "Переподготовка" }));
            Presenter = new WorkerQualificationViewPresenter(this);
        }

        public IBaseGridView<DtoAttestation> AttestationView
        {
            get { return attestationView; }
        }

        public IBaseGridView<DtoQualificationUpgrade> QualificationUpgradeView
        {
            get { return qualificationUpgradeView; }
        }

        public IBaseGridView<DtoRetraining> RetrainingView
        {
            get { return retrainingView; }
        }
    }
}
