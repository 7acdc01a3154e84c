/*
 * Enum-keyed item for correction class types, together with extension methods on the enum, both of
 * which sort a type into three groups using the same value lists. The item's properties and the
 * extensions repeat the same logic, so changing a group means editing both places.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// DTO для справочника "Тип коррекционного класса"
    /// </summary>
    [Serializable, RussianNames("Тип коррекционного класса", "тип коррекционного класса")]
    public class CorrectionClassTypeEx : BaseDtoEnumDictionaryItem<CorrectionClassType>
    {
        public bool IsPhysicallyRetarded
        {
            get
            {
                // The enum's zero value counts as physical, together with TypeII to TypeVI and
                // TypeXX.
                return (byte)Key == 0 || Key == CorrectionClassType.TypeII || Key == CorrectionClassType.TypeIII
                    || Key == CorrectionClassType.TypeIV || Key == CorrectionClassType.TypeV
                    || Key == CorrectionClassType.TypeVI || Key == CorrectionClassType.TypeXX;
            }
        }

        public bool IsPshycoRetarded
        {
            get
            {
                return Key == CorrectionClassType.TypeVII;
            }
        }

        public bool IsMentallyRetarded
        {
            get
            {
                return Key == CorrectionClassType.TypeVIII;
            }
        }

        public CorrectionClassTypeEx() { }
    }

    /// <summary>
    /// Расширения для типа коррекционного класса
    /// </summary>
    [Serializable]
    public static class CorrectionTypeExtensions
    {
        public static bool IsPhysicallyRetarded(this CorrectionClassType t)
        {
            // The same list as the item's IsPhysicallyRetarded property, including the zero value.
            return (byte)t == 0 || t == CorrectionClassType.TypeII || t == CorrectionClassType.TypeIII
                    || t == CorrectionClassType.TypeIV || t == CorrectionClassType.TypeV
                    || t == CorrectionClassType.TypeVI || t == CorrectionClassType.TypeXX;
        }

        public static bool IsPshycoRetarded(this CorrectionClassType t)
        {
            return t == CorrectionClassType.TypeVII;
        }

        public static bool IsMentallyRetarded(this CorrectionClassType t)
        {
            return t == CorrectionClassType.TypeVIII;
        }

        /// <summary>
        /// Returns true when any requested group contains t; &amp;&amp; binds tighter than ||.
        /// Example: TypeVII gives false with psycho false and true with psycho true. With all three
        /// flags false the result is always false.
        /// </summary>
        public static bool CheckCorrectionType(this CorrectionClassType t, bool physic, bool mental, bool psycho)
        {
            return physic && IsPhysicallyRetarded(t) || mental && IsMentallyRetarded(t) || psycho && IsPshycoRetarded(t);
        }
    }
}
