// Stand-in for Spring.NET (not served by any registry): loads resources by location.
// "assembly://Assembly/Namespace/file.ext" reads the embedded resource Namespace.file.ext,
// "file://path" or a plain path reads a file (relative to the program's folder).
using System;
using System.IO;
using System.Reflection;

namespace Spring.Core.IO
{
    public interface IResource
    {
        /// <summary>A new stream of the resource, or null when it does not exist.</summary>
        Stream InputStream { get; }
        string Description { get; }
    }

    public class ConfigurableResourceLoader
    {
        public IResource GetResource(string location)
        {
            if (location == null) throw new ArgumentNullException("location");
            if (location.StartsWith("assembly://", StringComparison.OrdinalIgnoreCase))
                return new AssemblyResource(location);
            string path = location.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? location.Substring(7) : location;
            if (path.StartsWith("~/")) path = path.Substring(2);
            if (!Path.IsPathRooted(path)) path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            return new FileResource(location, path);
        }

        private sealed class FileResource : IResource
        {
            private readonly string path;

            public FileResource(string description, string path)
            {
                Description = description;
                this.path = path;
            }

            public string Description { get; private set; }

            public Stream InputStream
            {
                get { return File.Exists(path) ? File.OpenRead(path) : null; }
            }
        }

        private sealed class AssemblyResource : IResource
        {
            private readonly string assemblyName;
            private readonly string resourceName;

            public AssemblyResource(string location)
            {
                Description = location;
                string[] parts = location.Substring("assembly://".Length).Split(new[] { '/' }, 2);
                if (parts.Length != 2) throw new ArgumentException("Expected assembly://Assembly/Namespace/Resource, got '" + location + "'.");
                assemblyName = parts[0];
                resourceName = parts[1].Trim('/').Replace('/', '.');
            }

            public string Description { get; private set; }

            public Stream InputStream
            {
                get { return Assembly.Load(assemblyName).GetManifestResourceStream(resourceName); }
            }
        }
    }
}
