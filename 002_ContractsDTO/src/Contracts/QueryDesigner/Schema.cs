using System;
using System.Collections.Generic;

namespace Contracts.QueryDesigner
{
    /// <summary>
    /// The classes that queries may be built on, by class name.
    /// </summary>
    [Serializable]
    public class Schema
    {
        private readonly Dictionary<string, TypeMetadata> types = new Dictionary<string, TypeMetadata>();

        public TypeMetadata this[string className]
        {
            get { return types[className]; }
        }
    }
}
