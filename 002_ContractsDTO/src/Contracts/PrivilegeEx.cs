/*
 * Gives Privilege values a Str() extension that returns their ToString() result.
 */
namespace Contracts
{
    public static class PrivilegeEx
    {
        public static string Str(this Privilege p)
        {
            return p.ToString();
        }
    }
}
