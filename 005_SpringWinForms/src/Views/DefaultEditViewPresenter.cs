/*
 * Presenter that subscribes to an edit view's events when constructed, validates its model on
 * request and closes the view on cancel. Assigning ObjectModel runs Init, which calls the view's
 * InitBindings and hands it the message source. A MessageSource set after the model therefore
 * reaches the view only on the next model assignment. Save does nothing, and no validator is
 * assigned in this class.
 */
namespace Spring.WinForms.Views
{
    using System;
    using System.Windows.Forms;
    using Context;
    using Spring.Validation;

    /// <summary>
    /// Базовая реализация Presenter-a
    /// </summary>
    public class DefaultEditViewPresenter<TView> : IEditViewPresenter, IApplicationContextAware where TView : IEditView
    {
        protected TView view;
        protected object objectModel;
        protected IValidator validator;
        private IMessageSource messageSource;
        private IApplicationContext context;

        public virtual TView View
        {
            get { return view; }
            set { view = value; }
        }

        public DefaultEditViewPresenter(TView view)
        {
            this.view = view;
            // Subscribed once here; the view's events keep the presenter reachable as long as the
            // view is.
            this.view.ValidateModel += ValidateModel;
            this.view.Save += Save;
            this.view.Cancel += Cancel;
            this.view.ViewShown += ViewShown;
        }

        protected virtual void Init()
        {
            this.view.InitBindings();
            this.view.MessageSource = messageSource;
        }

        protected virtual void ViewShown(object sender, EventArgs e)
        {
        }

        #region Implementation of IMessageSourceAware

        public IMessageSource MessageSource
        {
            set { messageSource = value; }
        }

        #endregion

        #region Implementation of IEditViewPresenter

        Control IEditViewPresenter.View
        {
            // Yields null when the view is not a Control.
            get { return view as Control; }
        }

        /// <summary>
        /// Модель объекта ввода данных
        /// </summary>
        public object ObjectModel
        {
            get { return objectModel; }
            set
            {
                objectModel = value;
                Init();
            }
        }
        #endregion

        protected virtual void Cancel(object sender, EventArgs e)
        {
            // Closing goes through the workspace the view stored when shown.
            view.Close();
        }
        
        protected virtual void Save(object sender, EventArgs e)
        {

        }

        protected virtual bool ValidateModel(object sender, EventArgs e)
        {
            // A fresh error list on each call replaces the view's previous one, so stale errors
            // disappear. With no validator, the model counts as valid and the list stays empty.
            ValidationErrors validationErrors = new ValidationErrors();

            bool isvalid = true;
            if (validator != null) isvalid = validator.Validate(ObjectModel, validationErrors);

            view.ValidationErrors = validationErrors;
            return isvalid;
        }

        #region Implementation of IApplicationContextAware

        public IApplicationContext ApplicationContext
        {
            get { return context; }
            set { context = value; }

        }

        #endregion
    }
}
