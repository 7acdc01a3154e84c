// Stand-in for the registration attribute of the reporting library (NineRays.Reporting), which
// is not served: it only carries the key text given in the code.
using System;

namespace NineRays.Reporting
{
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterKeyAttribute : Attribute
    {
        public RegisterKeyAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
    }
}
