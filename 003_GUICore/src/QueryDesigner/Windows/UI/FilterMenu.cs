/*
 * A menu item that carries the predefined filter it stands for, so a click handler can read it
 * from the sender.
 */
using System;
using System.Windows.Forms;
using GUI.Core.QueryDesigner.Filter;

namespace GUI.Core.QueryDesigner.Windows.UI
{
    /// <summary>
    /// A menu item of a predefined filter.
    /// </summary>
    public class FilterMenu : ToolStripMenuItem
    {
        /// <summary>
        /// Passes no image, so the item shows only its text, and onClick becomes its Click handler.
        /// </summary>
        public FilterMenu(string text, EventHandler onClick, PredefinedFilter filter)
            : base(text, null, onClick)
        {
            Filter = filter;
        }

        public PredefinedFilter Filter { get; private set; }
    }
}
