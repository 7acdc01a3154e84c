/*
 * Serializable dictionary item that stores nothing beyond the text passed to
 * BaseDtoDictionaryItem; the no-argument constructor supplies an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Где занимается внеклассной деятельностью
    /// </summary>
    [Serializable]
    [RussianNames("Где занимается внеклассной деятельностью", "школа семья секция секта и т д ")]
    public class OutClassActivityPlaceType : BaseDtoDictionaryItem
    {
        public OutClassActivityPlaceType()
            : base(string.Empty)
        {
        }

        public OutClassActivityPlaceType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// A string assigned to this type becomes a new item with that text, through this implicit
        /// conversion.
        /// </summary>
        public static implicit operator OutClassActivityPlaceType(string str)
        {
            return new OutClassActivityPlaceType(str);
        }
    }
}
