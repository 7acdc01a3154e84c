/*
 * Base for edit views hosted in a workspace. It raises ViewShown, ValidateModel, Save and Cancel
 * for a presenter to handle, receives validation results through ValidationErrors, and shows them
 * beside controls with an ErrorProvider. OnValidateModel first raises ValidateModel, whose
 * handlers fill ValidationErrors, then calls the SetErrors hook, where subclasses map each error
 * provider name to its control. While App is not running, the context and presenter helpers return
 * null, so the control can be created without the application.
 */
namespace Spring.WinForms.Views
{
    using System;
    using System.ComponentModel;
    using System.Text;
    using System.Windows.Forms;
    using Context;
    using Context.Support;
    using Spring.Objects.Factory;
    using Spring.Validation;
    using Workspaces;

    public abstract class DefaultEditView : WorkspaceManagedControl, IEditView, IHasPresenter, IApplicationContextAware, IInitializingObject
    {
        private readonly ErrorProvider prov = new ErrorProvider();
        private ValidationErrors validationErrors;
        private IMessageSource messageSource;
        private IApplicationContext context;


        public abstract IEditViewPresenter Presenter { get; }


        public virtual IMessageSource MessageSource
        {
            get { return messageSource; }
            set { messageSource = value; }
        }

        protected virtual ErrorProvider Prov
        {
            get { return prov; }
        }

        public virtual void InitBindings()
        {

        }

        public virtual ValidationErrors ValidationErrors
        {
            get { return validationErrors; }
            set { validationErrors = value; }
        }

        #region Implementation of IApplicationContextAware

        [Browsable(false)]
        public IApplicationContext ApplicationContext
        {
            get
            {
                // Returns null and leaves the cache empty while the application is not running.
                if (!App.IsRuning) return null;

                if (context == null)
                    context = ContextRegistry.GetContext();
                return context;
            }
            set { context = value; }
        }

        #endregion

        /// <summary>
        /// This relies on OnShown having run, since workspace is assigned only there.
        /// </summary>
        public void Close()
        {
            workspace.Close(this);
        }

        public override void OnShown(IWorkspace sender)
        {
            // The base call stores the workspace before ViewShown handlers run, so they can
            // already call Close.
            base.OnShown(sender);
            if (ViewShown != null) ViewShown(this, EventArgs.Empty);
        }

        /// <summary>
        /// facility pubhlic method which called in OnValidatedModel method.
        /// </summary>
        public virtual void SetErrors()
        { }

        /// <summary>
        /// set errors for control with errors associated with @provider = provider
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="control"></param>
        protected virtual void SetErrors(string provider, Control control)
        {
            if (ValidationErrors != null)
            {
                // Messages for one provider name are resolved through the message source and
                // joined with line breaks; messages A and B show as A, a line break, then B.
                var list = ValidationErrors.GetResolvedErrors(provider, messageSource);
                if (list.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (string message in list)
                    {
                        if (sb.Length > 0)
                            sb.AppendLine();
                        sb.Append(message);
                    }
                    prov.SetError(control, sb.ToString());
                }
                else
                {
                    // A shown error is cleared only when one exists; a null ValidationErrors
                    // leaves the control's error untouched.
                    if (!string.IsNullOrEmpty(prov.GetError(control)))
                        prov.SetError(control, string.Empty);
                }
            }
        }

        protected virtual void OnValidateModel()
        {
            // The handlers' bool results are not read; the outcome reaches the view only through
            // ValidationErrors.
            if (ValidateModel != null) ValidateModel(this, EventArgs.Empty);
            SetErrors();
        }

        protected virtual void OnSave()
        {
            if (Save != null) Save(this, EventArgs.Empty);
        }

        protected virtual void OnCancel()
        {
            if (Cancel != null) Cancel(this, EventArgs.Empty);
        }


        protected T CreatePresenter<T>(string id) where T : class
        {
            if (!App.IsRuning) return null;

            // The view is passed as the argument for creating the presenter, so a presenter such
            // as DefaultEditViewPresenter receives it in its constructor and subscribes to these
            // events.
            return (T)ApplicationContext.GetObject(id, new object[] { this });
        }


        #region Implementation of IEditView

        public event EventHandler ViewShown;
        public event ValidateDelegate ValidateModel;
        public event EventHandler Save;
        public event EventHandler Cancel;
        #endregion

        public virtual void AfterPropertiesSet()
        {

        }
    }
}
