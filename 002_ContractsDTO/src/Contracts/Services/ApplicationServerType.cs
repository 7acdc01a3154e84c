/*
 * Names the three server kinds, with fixed values zero through two.
 */
namespace Contracts.Services
{
    public enum ApplicationServerType
    {
        Center = 0,
        Ou = 1,
        Muo = 2
    }
}
