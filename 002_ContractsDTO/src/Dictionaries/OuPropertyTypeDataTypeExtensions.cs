/*
 * Checks text entered for a characteristic against its data type, and exposes the fixed answer
 * lists behind the list-based types. Validate picks one rule per type: membership in a fixed list,
 * numeric parsing, a 1 to 100 integer range, or free text. ValidText returns the same arrays that
 * Validate checks, so the allowed answers and the check stay in step. Null or empty input passes
 * for every type.
 */
using System;
using System.Linq;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    public static class OuPropertyTypeDataTypeExtensions
    {
        /// <summary>
        /// ValidText returns these arrays directly, so a caller that changes an element also
        /// changes what Validate accepts.
        /// </summary>
        private static string[] boolStrings = new[] { "да", "нет" };
        private static string[] doubleOrNotGiven = new[] { "нет" };
        private static string[] guardStrings = new[] { "собственная", "частная охранная структура", "вневедомственная охрана УВД" };
        private static string[] heatingStrings = new[] { "централизованное", "собственная котельная", "собственная электробойлерная",  "печное" };
        private static string[] materialStrings = new[] { "дерево", "кирпич", "панель" };
        private static string[] fsnStrings = new[] { "управляющий совет","совет ОУ", "педагогический совет", "иное", "нет" };

        public static bool Validate(this OuPropertyTypeDataType type, string val)
        {
            // Blank values pass before the type is looked at, so even types without a case accept
            // them.
            if (string.IsNullOrEmpty(val)) return true;
            switch (type)
            {
                case OuPropertyTypeDataType.BoolType:
                    // Contains compares exactly and case-sensitively, so extra spaces or different
                    // capitalisation fail.
                    return boolStrings.Contains(val);
                case OuPropertyTypeDataType.DoubleTypeWithNOWord:
                    // double.TryParse uses the current culture here, so which decimal separator is
                    // accepted depends on it.
                    return doubleOrNotGiven.Contains(val) || double.TryParse(val, out double _);
                case OuPropertyTypeDataType.GuardType:
                    return guardStrings.Contains( val); 
                case OuPropertyTypeDataType.HeatingType:
                    return heatingStrings.Contains( val);
                case OuPropertyTypeDataType.OUWallMaterialType:
                    return materialStrings.Contains( val);
                case OuPropertyTypeDataType.FSNOrgan:
                    return fsnStrings.Contains(val);
                case OuPropertyTypeDataType.DoubleType:
                    return double.TryParse(val, out double _dt) ;
                case OuPropertyTypeDataType.IntType:
                    return int.TryParse(val, out int _it);
                case OuPropertyTypeDataType.StringType:
                    return true;
                case OuPropertyTypeDataType.Percent:
                    // Accepts 1 to 100 inclusive: "100" passes, while "0" and "101" fail, and
                    // "50.5" fails because int.TryParse rejects fractions.
                    return int.TryParse(val, out int _pt)&& _pt>0 && _pt<=100;
            }
            // Non-empty text for any type not handled above is rejected.
            return false;
        }

        public static string[] ValidText(this OuPropertyTypeDataType type)
        {
            switch (type)
            {
                case OuPropertyTypeDataType.BoolType:
                    return boolStrings;
                case OuPropertyTypeDataType.DoubleTypeWithNOWord:
                    return doubleOrNotGiven;
                case OuPropertyTypeDataType.GuardType:
                    return guardStrings;
                case OuPropertyTypeDataType.HeatingType:
                    return heatingStrings;
                case OuPropertyTypeDataType.OUWallMaterialType:
                    return materialStrings;
                case OuPropertyTypeDataType.FSNOrgan:
                    return fsnStrings;
            }
            // Returns null rather than an empty array for types without a fixed list, such as the
            // numeric, string and percent types.
            return null;
        }
    }
}
