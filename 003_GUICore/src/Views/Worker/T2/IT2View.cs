using NineRays.Reporting.Components;

namespace GUI.Core.Views.Worker.T2
{
  /// <summary>
  /// Интерфейс печати Т-2 личной карточки по форме ОКУД 0301017
  /// </summary>
  public interface IT2View
  {
    /// <summary>
    /// Receives the configured report generator that prints the card.
    /// </summary>
    ReportGenerator ReportGenerator { set; }
  }
}
