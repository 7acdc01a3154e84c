/*
 * Groups three grid views, one for each kind of education record kept for a worker.
 */
using Contracts.DTO.WorkerCard;

namespace GUI.Core.Views.Worker.Education
{
  public interface IEducationView
  {
    IBaseGridView<DtoEducationDocument> EducationDocumentsView { get; }
    IBaseGridView<DtoPostGraduateDocument> PostGraduateDocumentView { get; }
    IBaseGridView<DtoPartTimeStudying> PartTimeStudyingView { get; }
  }
}
