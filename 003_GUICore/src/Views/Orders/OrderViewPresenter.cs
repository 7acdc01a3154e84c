using GUI.Core.Documents;

namespace GUI.Core.Views.Orders
{
    /// <summary>
    /// Base of the order screens' presenters: holds the mode the view service opens the order in.
    /// </summary>
    public abstract class OrderViewPresenter : EditableDocument
    {
        protected OrderViewPresenter(IOrderInfoView view)
            : base(view)
        {
        }

        /// <summary>
        /// Set by the view (IOrderInfoView.Mode) before the order is loaded.
        /// </summary>
        public OrderViewMode? Mode { get; set; }

        /// <summary>
        /// Applies the mode to the view; called while the order loads.
        /// </summary>
        protected abstract void SetMode();
    }
}
