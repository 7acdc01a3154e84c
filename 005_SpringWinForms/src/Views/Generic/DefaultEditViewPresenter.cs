/*
 * Typed presenter whose Model reads and writes the base ObjectModel through a cast. Setting Model
 * also runs Init, and reading throws if ObjectModel holds another type.
 */
namespace Spring.WinForms.Views.Generic
{
    using System.Windows.Forms;

    public class DefaultEditViewPresenter<TView, TModel> : Views.DefaultEditViewPresenter<TView>, IEditViewPresenter<TView, TModel> where TView : IEditView<TModel>
    {
        public DefaultEditViewPresenter(TView view)
            : base(view)
        {
        }

        public virtual TModel Model
        {
            get { return (TModel)ObjectModel; }
            set { ObjectModel = value; }
        }



        Control Views.IEditViewPresenter.View
        {
            get { return view as Control; }
        }
    }
}
