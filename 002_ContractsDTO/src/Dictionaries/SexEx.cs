/*
 * Dictionary item keyed by the Sex enum that also keeps a one-character short form of its text.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [System.Serializable]
    [RussianNames("Пол", "")]
    public class SexEx : BaseDtoEnumDictionaryItem<Sex>
    {
        private readonly string shortText;

        public SexEx(Sex sex, string text)
            : base(sex, text)
        {
            // The text must be non-null and non-empty, or Substring throws. For example, "Male"
            // gives ShortText "M".
            shortText = text.Substring(0, 1);
        }

        public string ShortText
        {
            get
            {
                return shortText;
            }
        }
    }
}
