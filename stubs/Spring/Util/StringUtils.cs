// Stand-in for Spring.NET (not served by any registry): the string helper this program calls.
namespace Spring.Util
{
    public static class StringUtils
    {
        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
