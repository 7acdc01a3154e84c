/*
 * Validatable contract for editing a length of service, shown as an old and a new value, each made
 * of a date plus year, month and day counts.
 */
using System;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Stazh
{
  public interface IEditStazhView : ICanBeValidated
  {
    DateTime? OldDate { get; set; }

    int OldYear { get; set; }
    int OldMonth { get; set; }
    int OldDay { get; set; }
    DateTime? NewDate { get; set; }

    int NewYear { get; set; }
    int NewMonth { get; set; }
    int NewDay { get; set; }
    /// <summary>
    /// Raised when the new date changes.
    /// </summary>
    event EventHandler NewDateChanged;

  }
}
