using System;
using Contracts.Exceptions;
using Spring.Validation;

namespace GUI.Core.Documents
{
    /// <summary>
    /// A document that can be changed and saved. A view that can be validated (ICanBeValidated)
    /// asks for validation through NeedValidation and gets the errors back.
    /// </summary>
    public abstract class EditableDocument : Document, IEditableDocument
    {
        private ICanBeValidated validatedView;
        private bool isValid = true;
        private bool isDirty;
        protected bool isReadOnly;

        protected EditableDocument()
        {
        }

        protected EditableDocument(object view)
        {
            SetView(view);
        }

        protected void SetView(object view)
        {
            if (validatedView != null)
            {
                validatedView.NeedValidation -= OnNeedValidation;
            }
            validatedView = view as ICanBeValidated;
            if (validatedView != null)
            {
                validatedView.NeedValidation += OnNeedValidation;
            }
        }

        private void OnNeedValidation(object sender, EventArgs e)
        {
            Validate(false);
        }

        public bool IsValid
        {
            get { return isValid; }
            private set
            {
                if (isValid != value)
                {
                    isValid = value;
                    if (IsValidChanged != null) IsValidChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler<EventArgs> IsValidChanged;

        public virtual bool IsDirty
        {
            get { return isDirty; }
            set
            {
                if (isDirty != value)
                {
                    isDirty = value;
                    if (IsDirtyChanged != null) IsDirtyChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler<EventArgs> IsDirtyChanged;

        public virtual bool IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }

        /// <summary>
        /// Saves through ReallySaveDocument; the document is clean afterwards. A validation
        /// failure (IxmenexValidationException) leaves it dirty.
        /// </summary>
        public object SaveDocument()
        {
            var result = ReallySaveDocument();
            IsDirty = false;
            return result;
        }

        /// <summary>
        /// By default the loaded object is handed back unchanged.
        /// </summary>
        public virtual object ReallySaveDocument()
        {
            return savedObj;
        }

        /// <summary>
        /// Collects the errors of DoValidation, shows them on the view and returns whether there
        /// were none; with throwException an invalid document throws IxmenexValidationException.
        /// </summary>
        protected bool Validate(bool throwException)
        {
            var errors = new ValidationErrors();
            bool valid = DoValidation(errors) && errors.IsEmpty;
            if (validatedView != null)
            {
                validatedView.Errors = errors;
            }
            IsValid = valid;
            if (!valid && throwException)
            {
                throw new IxmenexValidationException();
            }
            return valid;
        }

        protected virtual bool DoValidation(ValidationErrors errors)
        {
            return true;
        }
    }
}
