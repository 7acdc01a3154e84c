/*
 * Editable document view holding a single date-time value, with a reset event.
 */
using System;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.TimeView
{
	public interface ITimeView : IEditableDocumentView
	{
		DateTime DateTime { get; set; }

		event EventHandler ResetTimeEvent;
	}
}
