using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Профессия работника; OKPDTR is its code in the all-Russian classifier of occupations.
    /// </summary>
    [Serializable]
    [RussianNames("Профессия", "")]
    public class OccupationType : BaseDtoDictionaryItem
    {
        public OccupationType() : base(string.Empty) { }

        public OccupationType(string text) : base(text) { }

        public string OKPDTR { get; set; }

        public static implicit operator OccupationType(string str)
        {
            return new OccupationType(str);
        }
    }
}
