using System;
using System.ComponentModel;
using Spring.Context;
using Spring.Context.Support;
using Spring.Validation;
using Spring.WinForms;
using Spring.WinForms.Controls;

namespace GUI.Core.Documents
{
    /// <summary>
    /// A view of an editable document. Controls are bound to error keys in errorProvider;
    /// FireValidate asks the presenter to validate, and the errors it sets are shown there.
    /// </summary>
    public class EditableDocumentView : DocumentViewBase, IEditableDocumentView, ICanBeValidated
    {
        protected ValidationErrorsProvider errorProvider;
        protected bool readOnly;
        private IMessageSource messageSource;

        public EditableDocumentView()
        {
            errorProvider = new ValidationErrorsProvider(this);
        }

        public new IEditableDocument Document
        {
            get { return (IEditableDocument) Presenter; }
        }

        /// <summary>
        /// The application's message source, which turns error codes into texts.
        /// </summary>
        [Browsable(false)]
        public IMessageSource MessageSource
        {
            get
            {
                if (messageSource == null && App.IsRuning)
                {
                    messageSource = ContextRegistry.GetContext();
                }
                return messageSource;
            }
            set { messageSource = value; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                ReadOnlyChanged();
            }
        }

        protected virtual void ReadOnlyChanged()
        {
        }

        /// <summary>
        /// Ends the edit in progress, so its value reaches the controls before the save.
        /// </summary>
        public virtual void OnSaving()
        {
            Validate();
        }

        public ValidationErrors Errors
        {
            set { errorProvider.SetErrors(value, MessageSource); }
        }

        public event EventHandler<EventArgs> NeedValidation;

        protected void FireValidate()
        {
            if (NeedValidation != null) NeedValidation(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                errorProvider.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
