// Stand-in for Spring.NET (not served by any registry): resolves the type names of the
// configuration ("Full.Type.Name, AssemblyName").
using System;
using System.Reflection;

namespace Spring.Core.TypeResolution
{
    public static class TypeResolutionUtils
    {
        public static Type ResolveType(string typeName)
        {
            if (string.IsNullOrEmpty(typeName) || typeName.Trim().Length == 0)
                throw new TypeLoadException("An empty type name cannot be resolved.");
            typeName = typeName.Trim();
            Type type = Type.GetType(typeName, false);
            if (type != null) return type;

            // "Name, Assembly": load the assembly by its name, or look in every loaded assembly.
            string name = typeName, assemblyName = null;
            int comma = typeName.IndexOf(',');
            if (comma > 0 && typeName.IndexOf('[') < 0)
            {
                name = typeName.Substring(0, comma).Trim();
                assemblyName = typeName.Substring(comma + 1).Trim();
            }
            if (assemblyName != null)
            {
                try
                {
                    type = Assembly.Load(assemblyName).GetType(name, false);
                }
                catch (System.IO.IOException)
                {
                }
                if (type != null) return type;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(name, false);
                if (type != null) return type;
            }
            throw new TypeLoadException("Could not load type from string value '" + typeName + "'.");
        }
    }
}
