/*
 * Central window service for the shell. A document opens from either a view instance or a view id.
 * Its data is passed directly or through a Func getter, and one overload also hands the view to a
 * beforeShow callback. Pads, modal dialogs and domain screens sit alongside layout setup, saving,
 * closing and refresh by filters. The modal dialogs return a DialogResult, and one variant takes a
 * timer in seconds. The domain screens cover students, workers, orders and reports.
 * ActiveDocumentChanged reports the newly active control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Orders;
using Contracts.DTO.Reports;
using GUI.Core.Documents;
using GUI.Core.Services.RefreshFilters;
using GUI.Core.Views.Orders;
using Spring.WinForms.Events;

namespace GUI.Core.Services
{
    public interface IViewService
    {
        event EventHandler<EventArgs<Control>> ActiveDocumentChanged;

        void ShowDocument(IDocumentView view, object obj);
        void ShowDocument(IDocumentView view, Func<object> getter);

        void ShowDocument(string viewId, object obj);
        void ShowDocument(string viewId, Func<object> getter);
        void ShowDocument(string viewId, Func<object> getter, Action<IDocumentView> beforeShow);
        void ShowDocument(string viewId);

        void ShowDocument(IDocumentView view);
        void ShowPad(IDocumentView view);
        void ShowPad(string viewId);

        DialogResult ShowModal(string viewId, object obj, string title);
        DialogResult ShowModal(string viewId, object obj);
        DialogResult ShowModal(IDocumentView view, object obj);
        DialogResult ShowModal(IDocumentView view);
        DialogResult ShowModalWithTimer(IDocumentView view, object obj, int secs);
        
        IDocumentView ActiveDocumentView { get; }
        void SaveDocuments();

        void ShowLKarta(long studentId);
        void ShowKinderLKarta(long studentId);
        void ShowOrder(string viewId, DtoBaseOrder studentOrder, OrderViewMode mode);
        void ShowOrder(DtoBaseOrder order, OrderViewMode mode);
        DialogResult ShowOrderReportForm(DtoBaseOrder order, OrderViewMode mode);
        void ShowWorker(long workerId);
        void AddStudentsToOrdersPad(ICollection<IHasId> ids);
        void ShowOrdersPad();
        void AddWorkersToOrdersPad(ICollection<IHasId> ids);
        void RefreshByFilters(IEnumerable<IRefreshFilter> filters);
        void RefreshByFilters(params IRefreshFilter[] filters);
        bool CloseAllViews();
        void ShowReportForm(Func<DtoReport> report);
        void RefreshDiagramListInQueryDesignerPad();
        void InitializeLayout(string title);
        /// <summary>
        /// Takes the CancelEventArgs of the closing event, so an implementation can set Cancel to
        /// keep the application open.
        /// </summary>
        void OnAppClose(CancelEventArgs obj);
        void CloseActiveDocument();

        /// <summary>
        /// Generic lookup constrained to IDocumentView, so callers get a typed view without
        /// casting.
        /// </summary>
        T GetView<T>(string viewId) where T : IDocumentView;
    }
}
