/*
 * Shows Spring validation errors on WinForms controls. BindControl maps a validation provider key
 * to one or more controls. SetErrors then resolves each bound key's messages through the message
 * source and sets them as the error text of every control under that key. HasErrors reports
 * whether the last error set passed in was non-empty.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Spring.Context;
using Spring.Validation;

namespace Spring.WinForms.Controls
{
    public class ValidationErrorsProvider : ErrorProvider
    {
        #region Fields &  Attributes

        private bool hasErrors;
        private readonly Dictionary<string, List<Control>> controls = new Dictionary<string, List<Control>>();
        #endregion

        #region Constructor (s) / Destructor

        public ValidationErrorsProvider(IContainer container) : base(container)
        {
        }
        public ValidationErrorsProvider(ContainerControl parentControl) : base(parentControl)
        {
        }
        public ValidationErrorsProvider()
        {
        }
 
        #endregion

        #region Methods

        /// <summary>
        /// One key can carry several controls, and a control bound under several keys ends up with
        /// the text of whichever key SetErrors handles last.
        /// </summary>
        public void BindControl(string provider, Control control)
        {
            if (!controls.ContainsKey(provider))
            {
                controls.Add(provider, new List<Control>());
            }
            controls[provider].Add(control);
        }

        #endregion

        #region Properties
        public bool HasErrors
        {
            get
            {
                return hasErrors;
            }
        }
        #endregion

        public void SetErrors(ValidationErrors errors, IMessageSource messageSource)
        {
            hasErrors = !errors.IsEmpty;
            // When more than one provider has errors, blinking is switched off; otherwise an icon
            // blinks only when its text changes.
            BlinkStyle = errors.Providers.Count > 1 ? ErrorBlinkStyle.NeverBlink : ErrorBlinkStyle.BlinkIfDifferentError;

            // Only bound keys are visited, so errors for keys with no controls are not shown.
            foreach (string provider in controls.Keys)
            {
                System.Collections.IList errs = errors.GetResolvedErrors(provider, messageSource);
                // A key with no current errors keeps null text, which clears any earlier error
                // icon on its controls.
                string errorText = null;
                if (errs.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (string err in errs)
                    {
                        // Messages are joined one per line; two messages "A" and "B" give "A", a
                        // newline, then "B".
                        if (sb.Length > 0) sb.AppendLine();
                        sb.Append(err);
                    }
                    errorText = sb.ToString();
                }
                foreach (Control control in controls[provider])
                {
                    SetError(control, errorText);
                }

            }
        }
    }
}
