using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.ProverimCom
{
    /// <summary>
    /// A mark of a lesson in an import from ProverimCom: its period and its value.
    /// </summary>
    [Serializable]
    public class ConflictingMark
    {
        public StandardMarkType MarkType { get; set; }
        public MarkValue Value { get; set; }
    }
}
