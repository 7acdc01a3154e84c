/*
 * Gives each OuPassportCode its short Russian label and checks whether a text value has the right
 * shape for that code. IsValid trims the value and tests its length and digits through
 * CheckNumbersOnly. For some codes it then adds a check-digit or format test, which rests on
 * StringToArray and CalcControl.
 */
namespace Contracts.DTO.OuPassport
{
    using System;
    using System.Linq;

    [Serializable]
    public static class OuPassportCodeExtensions
    {
        /// <summary>
        /// Возвращает текстовое обозначение кода
        /// </summary>
        /// <param name="type">Тип кода</param>
        /// <returns>Обозначение кода</returns>
        public static string GetText(this OuPassportCode type)
        {
            // Any code without a case, including an integer cast outside the listed members, gets
            // the fallback label.
            switch (type)
            {
                case OuPassportCode.Inn:
                    return "ИНН";
                case OuPassportCode.Kpp:
                    return "КПП";
                case OuPassportCode.Ogrn:
                    return "ОГРН";
                case OuPassportCode.Okato:
                    return "ОКАТО";
                case OuPassportCode.Okfs:
                    return "ОКФС";
                case OuPassportCode.Okogu:
                    return "ОКОГУ";
                case OuPassportCode.Okopf:
                    return "ОКОПФ";
                case OuPassportCode.Okpo:
                    return "ОКПО";
                case OuPassportCode.Oktmo:
                    return "ОКТМО";
                case OuPassportCode.Okved:
                    return "ОКВЭД";
                default:
                    return "неизвестный код";
            }
        }

        public static bool IsValid(this OuPassportCode type, string value)
        {
            // A null or empty value counts as valid. A value of only spaces is not blank here: it
            // trims to empty and then fails the length checks.
            if (!string.IsNullOrEmpty(value))
            {
                value = value.Trim();

                switch (type)
                {
                    case OuPassportCode.Inn:
                        // Ten or twelve digits are allowed, and the length decides which
                        // check-digit rule CheckInn applies.
                        if (CheckNumbersOnly(value, 10, 12))
                        {
                            return CheckInn(value);
                        }

                        return false;

                    case OuPassportCode.Kpp:
                        return CheckNumbersOnly(value, 9);

                    case OuPassportCode.Ogrn:
                        // Thirteen or fifteen digits are allowed, and CheckOgrn picks its divisor
                        // from that length.
                        if (CheckNumbersOnly(value, 13, 15))
                        {
                            return CheckOgrn(value);
                        }

                        return false;

                    case OuPassportCode.Okato:
                        if (CheckNumbersOnly(value, 11))
                        {
                            // Needs eleven digits and a fixed leading pair; no check digit is
                            // computed.
                            return value.StartsWith("04");
                        }

                        return false;

                    case OuPassportCode.Okfs:
                        return CheckNumbersOnly(value, 2);

                    case OuPassportCode.Okogu:
                        return CheckNumbersOnly(value, 5);

                    case OuPassportCode.Okopf:
                        return CheckNumbersOnly(value, 2);

                    case OuPassportCode.Okpo:
                        return CheckNumbersOnly(value, 8);

                    case OuPassportCode.Oktmo:
                        return CheckNumbersOnly(value, 8);

                    case OuPassportCode.Okved:
                        return CheckOkved(value);

                    default:
                        return false;
                }
            }

            return true;
        }

        private static bool CheckOkved(string value)
        {
            // Besides the fixed leading "80", the value must split on dots into two or three parts
            // with a non-empty second part, each at most two characters. Example: "80.10.1" splits
            // into "80", "10", "1" and passes. "80" alone has one part and fails, and "80.123"
            // fails on its three-character part.
            if (value == null || !value.StartsWith("80"))
            {
                return false;
            }

            var splited = value.Split('.');

            if (splited.Length < 2 || splited.Length > 3)
            {
                return false;
            }

            if (splited[1] == string.Empty)
            {
                return false;
            }

            foreach (var digit in splited)
            {
                if (digit.Length > 2)
                {
                    return false;
                }

                // Passing the part's own length leaves only the digit test.
                if (!CheckNumbersOnly(digit, digit.Length))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool CheckOkpoOkato(string value)
        {
            var numbers = StringToArray(value);

            var control = 0;
            for (var i = 0; i < numbers.Length; i++)
            {
                var a = (i % 10) + 1;
                control += a * numbers[i];
            }

            control = control % 11;
            if (control == 10)
            {
                control = 0;
                for (var i = 0; i < numbers.Length - 1; i++)
                {
                    var b = ((i + 2) % 10) + 1;
                    control += b * numbers[i];
                }

                control = control % 11;
            }

            if (control == 10)
            {
                control = 0;
            }

            return control == numbers.Last();
        }

        private static bool CheckInn(string value)
        {
            var numbers = StringToArray(value);

            // A twelve-digit value has two check digits: the weights over the first ten digits
            // must give digit 11, and the weights over the first eleven must give digit 12.
            if (numbers.Length == 12)
            {
                var control11 = CalcControl(numbers, new[] { 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 }, 11);
                var control12 = CalcControl(numbers, new[] { 3, 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 }, 11);
                return control11 == numbers[10] && control12 == numbers[11];
            }

            // else length == 10
            var control = CalcControl(numbers, new[] { 2, 4, 10, 3, 5, 9, 4, 6, 8 }, 11);
            // Example for ten digits, 1234567894: the weighted sum is 2+8+30+12+25+54+28+48+72 =
            // 279, and 279 % 11 = 4 matches the last digit.
            return control == numbers[9];
        }

        /// <summary>
        /// Takes the weighted sum of the first mult.Length digits and reduces it modulo div. A
        /// remainder of 10 becomes 0, so with div 11 the result is always a single digit.
        /// </summary>
        private static int CalcControl(int[] nums, int[] mult, int div)
        {
            var sum = 0;
            for (var i = 0; i < mult.Length; i++)
            {
                sum += nums[i] * mult[i];
            }

            sum = sum % div;

            if (sum > 9)
            {
                sum = sum % 10;
            }

            return sum;
        }

        private static bool CheckOgrn(string value)
        {
            var div = value.Length == 13 ? 11 : 13;
            var trunc = value.Length == 13 ? 12 : 14;
            // Reduces the leading 12 or 14 digits modulo 11 or 13 and compares only the last digit
            // of the remainder with the final character. Example: "1000000000000" gives
            // 100000000000 % 11 = 10, whose last digit 0 matches.
            var numbers = ((long)(Convert.ToInt64(value.Substring(0, trunc)) % div)).ToString();
            return numbers.Last() == value.Last();
        }

        private static int[] StringToArray(string value)
        {
            // IsValid runs CheckNumbersOnly before CheckInn reaches here, so each character parses
            // as one digit.
            var array = new int[value.Length];
            for (var i = 0; i < value.Length; i++)
            {
                array[i] = int.Parse(value[i].ToString());
            }

            return array;
        }

        private static bool CheckNumbersOnly(string value, params int[] lens)
        {
            if (value == null)
            {
                return false;
            }

            // The length must equal one of the allowed lengths. With 10 and 12 allowed, an
            // 11-character value fails here before any digit test.
            if (!lens.Contains(value.Length))
            {
                return false;
            }

            for (var i = 0; i < value.Length; i++)
            {
                // Stops at the first character that char.IsNumber rejects, such as a dot or an
                // inner space.
                if (!char.IsNumber(value[i]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
