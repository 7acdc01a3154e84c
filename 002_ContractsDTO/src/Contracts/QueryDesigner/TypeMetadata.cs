using System;

namespace Contracts.QueryDesigner
{
    /// <summary>
    /// A class or value type that the query designer knows.
    /// </summary>
    [Serializable]
    public class TypeMetadata
    {
        public string Name { get; set; }
    }
}
