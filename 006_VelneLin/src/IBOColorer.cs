/*
 * Supplies brushes for one property of an object.
 */
namespace VelneLin
{
	public interface IBOColorer
	{
		BOBrushes GetBrushes(object obj, string property);
	}
}
