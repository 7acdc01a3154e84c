/*
 * Contract for any object whose running work can be stopped by calling Abort.
 */
namespace GUI.Core.Documents
{
    public interface IAbortable
    {
        void Abort();
    }
}
