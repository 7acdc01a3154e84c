/*
 * Holds one grade text as a dictionary entry and derives an integer from it. Number reads the
 * first run of digits in the text and falls back to 7.
 */
using System;
using System.Text.RegularExpressions;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Разряд по ЕТС", "")]
    public class WorkerRating : BaseDtoDictionaryItem
    {
        private static readonly Regex firstDigits = new Regex(@"(\d+)");

        public WorkerRating() : base(string.Empty)
        {
        }

        public WorkerRating(string text) : base(text)
        {
        }

        public static implicit operator WorkerRating(string str)
        {
            return new WorkerRating(str);
        }

        /// <summary>
        /// Examples: "grade 12b" gives 12. Null, empty or digit-free text gives 7. "99999999999"
        /// matches the pattern but overflows int, so TryParse fails and the result is also 7.
        /// </summary>
        public int Number
        {
            get
            {
                if (string.IsNullOrEmpty(Text))
                {
                    return 7;
                }
                var match = firstDigits.Match(Text);
                if (!match.Success)
                {
                    return 7;
                }
                int retVal;
                if (!int.TryParse(match.Groups[0].Value, out retVal))
                {
                    return 7;
                }
                return retVal;
            }
        }
    }
}
