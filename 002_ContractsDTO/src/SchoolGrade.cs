/*
 * Converts between MarkValue members and their short Russian texts, and lists the marks counted as
 * negative. FromStringValue keeps the previous mark when the text is unknown, while ToStringValue
 * gives the canonical text. The texts produced for Passed, NotPassed, None and the four dash codes
 * parse back to the same member.
 */
namespace Contracts.DTO
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public static class MarkValueGroups
    {
        /// <summary>
        /// Holds One, Two and NotPassed. Dash codes such as NotPassedBySickness are not counted as
        /// negative here.
        /// </summary>
        public static IList<MarkValue> NegativeMarks = new List<MarkValue> { MarkValue.One, MarkValue.Two, MarkValue.NotPassed };
    }
    
    public static class MarkValueExtensions
    {
        public static MarkValue FromStringValue(this MarkValue oldValue, string value)
        {
            // Starts from the old value, so text matched by no branch returns the mark unchanged.
            // Only null and the empty string clear it to EmptyMark.
            MarkValue result = oldValue;

            if (value != null)
            {
                char[] chArray = value.ToCharArray();

                if (chArray.Length == 1)
                {
                    // A dash or a digit 1 to 5 maps directly, and "з" and "н" are checked in the
                    // default branch. Any other single character, such as "6" or a space, keeps
                    // the old value.
                    switch (chArray[0])
                    {
                        case '-':
                            result = MarkValue.None;
                            break;
                        case '1':
                            result = MarkValue.One;
                            break;
                        case '2':
                            result = MarkValue.Two;
                            break;
                        case '3':
                            result = MarkValue.Three;
                            break;
                        case '4':
                            result = MarkValue.Four;
                            break;
                        case '5':
                            result = MarkValue.Five;
                            break;
                        default:
                            if (value == "з")
                            {
                                result = MarkValue.Passed;
                            }

                            if (value == "н")
                            {
                                result = MarkValue.NotPassed;
                            }

                            break;
                    }
                }
                else
                {
                    // Accepts every prefix of "зачет" from two letters up. Matching is exact and
                    // case-sensitive, with no trimming.
                    if (value == "за" || value == "зач" || value == "заче" || value == "зачет")
                    {
                        result = MarkValue.Passed;
                    }
                    else
                    {
                        // The same prefix rule applies for NotPassed, plus the short form "нз", so
                        // "не" alone already counts as NotPassed.
                        if (value == "нз" || value == "не" || value == "не з" || value == "не за" || value == "не зач" || value == "не заче" || value == "не зачет")
                        {
                            result = MarkValue.NotPassed;
                        }
                        else
                        {
                            // Two-character dash codes select the NotPassed variants, while "-"
                            // alone was handled above as None.
                            if (value == "-б")
                            {
                                result = MarkValue.NotPassedBySickness;
                            }
                            else
                            {
                                if (value == "-н")
                                {
                                    result = MarkValue.NotPassedWithoutReason;
                                }
                                else
                                {
                                    if (value == "-у")
                                    {
                                        result = MarkValue.NotPassedWithReason;
                                    }
                                    else
                                    {
                                        if (value == "-к")
                                        {
                                            result = MarkValue.NotPassedCauseNotUsed;
                                        }
                                        else
                                        {
                                            // Only the empty string reaches here, because null
                                            // goes to the outer else and a single character goes
                                            // to the switch.
                                            if (value == string.Empty)
                                            {
                                                result = MarkValue.EmptyMark;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                result = MarkValue.EmptyMark;
            }

            return result;
        }

        public static string ToStringValue(this MarkValue markType)
        {
            switch (markType)
            {
                case MarkValue.One:
                case MarkValue.Two:
                case MarkValue.Three:
                case MarkValue.Four:
                case MarkValue.Five:
                    // Writes the member's numeric value, so the text matches the digits
                    // FromStringValue reads only while One to Five hold 1 to 5.
                    return ((byte)markType).ToString();
                case MarkValue.Passed:
                    return "зачет";
                case MarkValue.NotPassed:
                    return "не зачет";
                case MarkValue.None:
                    return "-";
                case MarkValue.NotPassedBySickness:
                    return "-б";
                case MarkValue.NotPassedWithReason:
                    return "-у";
                case MarkValue.NotPassedWithoutReason:
                    return "-н";
                case MarkValue.NotPassedCauseNotUsed:
                    return "-к";
                default:
                    // EmptyMark and any other member without a case give an empty string, which
                    // FromStringValue reads back as EmptyMark.
                    return string.Empty;
            }
        }
    }
}
