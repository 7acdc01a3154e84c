using Contracts.DTO.WorkerCard;

namespace GUI.Core.Views.Worker.Enlightenment
{
    /// <summary>
    /// The qualification and teaching page of the worker card: the grids of professions and of
    /// foreign languages.
    /// </summary>
    public interface IWorkerEnlightenmentView
    {
        IBaseGridView<DtoOccupation> OccupationView { get; }
        IBaseGridView<DtoForeignLanguage> ForeignLanguageView { get; }
    }
}
