using System;
using System.Windows.Forms;

namespace VelneLin.NullableControls.Windows
{
    /// <summary>
    /// Date picker whose Value may be null: an empty value shows no date, Delete or Backspace
    /// clears it, and picking a date in the drop-down sets it again.
    /// </summary>
    public class NullableDateTimePicker : DateTimePicker
    {
        private bool isNull;
        private bool setting;
        private DateTimePickerFormat format = DateTimePickerFormat.Long;

        /// <summary>
        /// The format shown while a date is set; an empty value always shows blank.
        /// </summary>
        public new DateTimePickerFormat Format
        {
            get { return format; }
            set
            {
                format = value;
                ApplyFormat();
            }
        }

        public new DateTime? Value
        {
            get { return isNull ? (DateTime?) null : base.Value; }
            set
            {
                bool wasNull = isNull;
                isNull = value == null;
                ApplyFormat();
                setting = true;
                try
                {
                    if (value != null && base.Value != value.Value)
                        base.Value = value.Value; // raises ValueChanged itself
                    else if (wasNull != isNull)
                        OnValueChanged(EventArgs.Empty);
                }
                finally
                {
                    setting = false;
                }
            }
        }

        private void ApplyFormat()
        {
            if (isNull)
            {
                base.CustomFormat = " ";
                base.Format = DateTimePickerFormat.Custom;
            }
            else
            {
                base.Format = format;
            }
        }

        protected override void OnCloseUp(EventArgs eventargs)
        {
            // Picking the date that is already under the empty text still sets the value.
            if (isNull)
                Value = base.Value;
            base.OnCloseUp(eventargs);
        }

        /// <summary>
        /// Another date picked in the drop-down while empty sets the value too: Mono's picker
        /// closes its drop-down without CloseUp.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            if (isNull && !setting)
            {
                Value = base.Value;
                return;
            }
            base.OnValueChanged(eventargs);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                Value = null;
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }
    }
}
