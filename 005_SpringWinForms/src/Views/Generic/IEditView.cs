/*
 * Generic edit view and presenter interfaces, each adding a Model property of type TModel.
 */
namespace Spring.WinForms.Views.Generic
{
    public interface IEditView<TModel> : IEditView
    {
        TModel Model { get; set; }
    }

    /// <summary>
    /// The constraint ties the presenter's view type to the same TModel.
    /// </summary>
    public interface IEditViewPresenter<TView, TModel> : IEditViewPresenter where TView : IEditView<TModel>
    {
        TModel Model { get; set; }
    }
}
