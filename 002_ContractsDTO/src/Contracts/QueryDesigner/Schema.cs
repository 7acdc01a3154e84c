using System;
using System.Collections.Generic;

namespace Contracts.QueryDesigner
{
    /// <summary>
    /// The classes that queries may be built on, found by any of their aliases.
    /// </summary>
    [Serializable]
    public class Schema
    {
        private readonly Dictionary<string, ClassMetadata> classes = new Dictionary<string, ClassMetadata>();

        public void Add(ClassMetadata classMetadata)
        {
            foreach (string alias in classMetadata.Aliases)
                classes[alias] = classMetadata;
        }

        public ClassMetadata this[string className]
        {
            get { return classes[className]; }
        }
    }
}
