using System;
using System.Windows.Forms;
using Spring.Context;
using Spring.Validation;

namespace Spring.WinForms.Views
{
    /// <summary>
    /// Returns whether the view's model is valid.
    /// </summary>
    public delegate bool ValidateDelegate(object sender, EventArgs e);

    /// <summary>
    /// An editing view: it raises the events its presenter handles and shows the presenter's
    /// validation errors.
    /// </summary>
    public interface IEditView
    {
        event EventHandler ViewShown;
        event ValidateDelegate ValidateModel;
        event EventHandler Save;
        event EventHandler Cancel;

        IMessageSource MessageSource { get; set; }
        ValidationErrors ValidationErrors { get; set; }

        void InitBindings();
        void Close();
    }

    /// <summary>
    /// Presenter of an edit view: the view as a control and the object it edits.
    /// </summary>
    public interface IEditViewPresenter
    {
        Control View { get; }
        object ObjectModel { get; set; }
    }

    public interface IHasPresenter
    {
        IEditViewPresenter Presenter { get; }
    }
}
