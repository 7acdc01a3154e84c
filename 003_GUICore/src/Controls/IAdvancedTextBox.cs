/*
 * Text box contract: set-only text, plus edit and remove events that each have their own enable
 * flag.
 */
using System;

namespace GUI.Core.Controls
{
    public interface IAdvancedTextBox
    {
        string Text { set; }
        event EventHandler OnEdit;
        event EventHandler OnRemove;
        bool AllowEdit { get; set; }
        bool AllowRemove { get; set; }
    }
}
