/*
 * Stacks a profession grid over a foreign-language grid under their captions. It exposes both
 * through IBaseGridView for the page presenter, which is created last.
 */
using System.Windows.Forms;
using Contracts.DTO.WorkerCard;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Enlightenment
{
    /// <summary>
    /// The qualification and teaching page of the worker card: professions above foreign
    /// languages.
    /// </summary>
    public class WorkerEnlightenmentView : EditableDocumentView, IWorkerEnlightenmentView
    {
        /// <summary>
        /// Each grid's second type argument names the presenter type that grid is built with.
        /// </summary>
        private readonly BaseGridView<DtoOccupation, WorkerOccupationViewPresenter> occupationView = new BaseGridView<DtoOccupation, WorkerOccupationViewPresenter>();
        private readonly BaseGridView<DtoForeignLanguage, WorkerForeignLanguageViewPresenter> foreignLanguageView = new BaseGridView<DtoForeignLanguage, WorkerForeignLanguageViewPresenter>();

        public WorkerEnlightenmentView()
        {
            // The captions pair with the grids by position, so the two arrays must keep the same
            // order.
            Controls.Add(FormFields.Stack(new Control[] { occupationView, foreignLanguageView },
                                           new[] { "Профессии", "Иностранные языки" }));
            Presenter = new WorkerEnlightenmentViewPresenter(this);
        }

        public IBaseGridView<DtoOccupation> OccupationView
        {
            get { return occupationView; }
        }

        public IBaseGridView<DtoForeignLanguage> ForeignLanguageView
        {
            get { return foreignLanguageView; }
        }
    }
}
