// Stand-in for the registration attribute of the reporting library (NineRays.Reporting), which
// is not served: it only carries the key text given in the code. It belongs with the rest of
// that library's stand-in (stubs/NineRays) once that project exists.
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
