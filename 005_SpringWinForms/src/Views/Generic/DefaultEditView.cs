/*
 * Adds a typed Model property, stored on its own and not tied to any presenter.
 */
namespace Spring.WinForms.Views.Generic
{
    public abstract class DefaultEditView<TModel> : Views.DefaultEditView, IEditView<TModel>
    {
        TModel model;

        public virtual TModel Model
        {
            get { return model; }
            set { model = value; }
        }
    }
}
