/*
 * Service that returns a pad document view for a pad id string.
 */
using GUI.Core.Documents;

namespace GUI.Core.Services
{
    public interface IPadService
    {
        IDocumentView GetPad(string padId);
    }
}
