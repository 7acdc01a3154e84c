/*
 * Returns a System.Drawing Bitmap for a string icon id.
 */
using System.Drawing;

namespace Contracts.Services
{
    public interface IIconService
    {
        Bitmap GetBitmap(string id);
    }
}
