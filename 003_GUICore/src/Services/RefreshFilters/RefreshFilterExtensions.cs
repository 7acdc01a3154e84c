using System.Collections.Generic;
using Client.Services;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using GUI.Core.Views.StudersPad;
using GUI.Core.Views.WorkersPad;

namespace GUI.Core.Services.RefreshFilters {
    public static class RefreshFilterExtensions {
        /// <summary>
        /// True when any filter matches the view. An empty sequence matches no view.
        /// </summary>
        public static bool IsValid(this IEnumerable<IRefreshFilter> filters, IDocumentView view) {
            foreach (var filter in filters) {
                if (filter.IsValid(view)) return true;
            }

            return false;
        }

        
        #region  Static intances
        /// <summary>
        /// These instances are shared across calls, because each filter holds only its predicate.
        /// </summary>
        private static readonly IRefreshFilter studentsPadFilter = new DocTypeFilter<StudersPadViewPresenter>();
        private static readonly IRefreshFilter workersPadFilter = new DocTypeFilter<WorkersPadViewPresenter>();
        private static readonly IRefreshFilter all = new CustomRefreshFilter(_ => true);
        #endregion

        /// <summary>
        /// Возвращает все фильтры симслок которых патчится при создании приказа данного типа
        /// </summary>
        public static IEnumerable<IRefreshFilter> GetRefreshFilters(this OrderType orderType) {
            // Every order type yields the match-all filter, so all open views refresh whatever the
            // order type.
            yield return all;
        }

        /// <summary>
        /// Возвращает конкретные фильтры симслок которых патчится при создании нового обучающегося
        /// </summary>
        public static IEnumerable<IRefreshFilter> NewStudentFilters {
            // Students pad and student list views. A new list filter is created on every
            // enumeration.
            get {
                yield return studentsPadFilter;
                yield return new DocTypeFilter<Views.StudersPad.StudentListViewPresenter>();
            }
        }

        /// <summary>
        /// Возвращает конкретные фильтры симслок которых патчится при создании нового работника
        /// </summary>
        public static IEnumerable<IRefreshFilter> NewWorkerFilters {
            // Workers pad and worker list views, enumerated the same way as NewStudentFilters.
            get {
                yield return workersPadFilter;
                yield return new DocTypeFilter<Views.WorkersPad.WorkerListViewPresenter>();
            }
        }
    }
}
