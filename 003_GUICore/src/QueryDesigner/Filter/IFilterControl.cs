/*
 * Filter control that raises FilterChanged, with AllCorrect returning a boolean check of its
 * state.
 */
using System;

namespace GUI.Core.QueryDesigner.Filter
{
    public interface IFilterControl
    {
        event EventHandler FilterChanged;
        bool AllCorrect();
    }
}
