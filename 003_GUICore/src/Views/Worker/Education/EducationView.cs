/*
 * Stacks the three grid views under their captions in one control. It exposes each grid through
 * IBaseGridView, so a presenter works with them only through that interface. The presenter is
 * created after the grids are added.
 */
using System.Windows.Forms;
using Contracts.DTO.WorkerCard;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Education
{
    /// <summary>
    /// The education page of the worker card: the grids of education documents, of post-graduate
    /// documents and of part-time studies, one under another.
    /// </summary>
    public class EducationView : EditableDocumentView, IEducationView
    {
        private readonly EducationDocumentsView educationDocumentsView = new EducationDocumentsView();
        private readonly PostGraduateDocumentView postGraduateDocumentView = new PostGraduateDocumentView();
        private readonly PartTimeStudyingView partTimeStudyingView = new PartTimeStudyingView();

        public EducationView()
        {
            // The controls and captions pair by position: the first caption heads the first grid,
            // and so on. Both arrays must keep the same length and order.
            Controls.Add(FormFields.Stack(new Control[] { educationDocumentsView, postGraduateDocumentView, partTimeStudyingView },
                                           new[] { "Образование", "Послевузовское образование", "Обучение без отрыва от работы" }));
            Presenter = new EducationViewPresenter(this);
        }

        public IBaseGridView<DtoEducationDocument> EducationDocumentsView
        {
            get { return educationDocumentsView; }
        }

        public IBaseGridView<DtoPostGraduateDocument> PostGraduateDocumentView
        {
            get { return postGraduateDocumentView; }
        }

        public IBaseGridView<DtoPartTimeStudying> PartTimeStudyingView
        {
            get { return partTimeStudyingView; }
        }
    }
}
