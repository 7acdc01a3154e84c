using GUI.Core.Documents;

namespace GUI.Core.Views.MigrationMessages
{
    /// <summary>
    /// The pane that shows the data a migration message carries, one view per message type; its
    /// document is loaded with the message.
    /// </summary>
    public interface IMessageDataView : IDocumentView
    {
    }
}
