/*
 * Supplies the maximum progress value for a given object.
 */
namespace VelneLin
{
    public interface IBOProgressSource
    {
        long GetMaxProgressValue(object obj);
    }
}
