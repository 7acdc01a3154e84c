using System;

namespace Contracts.QueryDesigner
{
    /// <summary>
    /// One value of an enum as the query designer lists it: the value and its text.
    /// </summary>
    [Serializable]
    public class DtoEnumDict
    {
        public long Key { get; set; }

        public string Text { get; set; }
    }
}
