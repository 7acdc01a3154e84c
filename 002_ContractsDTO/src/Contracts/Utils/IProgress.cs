/*
 * Declares a progress reporter with start and finish calls and a string label.
 */
namespace Contracts.Utils
{
    public interface IProgress
    {
        void Start();
        void Label(string label);
        void Finish();
    }
}
