using System;
using System.Windows.Forms;

namespace VelneLin.NullableControls.Windows
{
    /// <summary>
    /// Numeric box whose Value may be null: an empty value shows no text, and clearing the text
    /// empties the value.
    /// </summary>
    public class NullableNumericUpDown : NumericUpDown
    {
        private bool isNull;

        public new decimal? Value
        {
            get
            {
                // Typed text is taken first, so an emptied box reads as null at once.
                if (UserEdit || Text.Length == 0)
                    ValidateEditText();
                return isNull ? (decimal?) null : base.Value;
            }
            set
            {
                bool wasNull = isNull;
                isNull = value == null;
                if (value != null && base.Value != value.Value)
                    base.Value = value.Value; // raises ValueChanged itself
                else if (wasNull != isNull)
                    OnValueChanged(EventArgs.Empty);
                UpdateEditText();
            }
        }

        protected override void UpdateEditText()
        {
            // The text set here is the program's change, not the user's. Mono keeps ChangingText
            // set when the text stays the same, and would then drop the next typed change as its own.
            ChangingText = true;
            if (isNull)
                Text = string.Empty;
            else
                base.UpdateEditText();
            ChangingText = false;
        }

        protected override void ValidateEditText()
        {
            if (string.IsNullOrEmpty(Text))
            {
                UserEdit = false;
                Value = null;
                return;
            }
            isNull = false;
            base.ValidateEditText();
        }

        public override void UpButton()
        {
            Value = base.Value;
            base.UpButton();
        }

        public override void DownButton()
        {
            Value = base.Value;
            base.DownButton();
        }
    }
}
