/*
 * Text-only dictionary item for vision types. It is built from a string, either by constructor or
 * by implicit conversion.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Тип зрения", "Тип зрения")]
    public class VisionType : BaseDtoDictionaryItem
    {
        public VisionType() : base(string.Empty)
        {
        }

        public VisionType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Each implicit conversion from string allocates a new VisionType.
        /// </summary>
        public static implicit operator VisionType(string str)
        {
            return new VisionType(str);
        }
    }
}
