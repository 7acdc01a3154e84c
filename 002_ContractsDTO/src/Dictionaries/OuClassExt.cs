/*
 * Extension checks on a nullable OuClass that report whether a value equals one member or belongs
 * to a small group of members.
 */
namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Методы расширения для Enum OuClass
    /// </summary>
    public static class OuClassExt
    {
        /// <summary>
        /// Comparing a nullable enum with a constant yields false for null, so every method in this
        /// class returns false when ouClass has no value.
        /// </summary>
        public static bool IsYoung(this OuClass? ouClass)
        {
            return ouClass == OuClass.YoungSchool;
        }

        public static bool IsCommon(this OuClass? ouClass)
        {
            return ouClass == OuClass.CommonSchool;
        }

        public static bool IsInternatSchool(this OuClass? ouClass)
        {
            return ouClass == OuClass.Internat;
        }

        public static bool IsCadetSchool(this OuClass? ouClass)
        {
            return ouClass == OuClass.CadetSchool;
        }

        public static bool IsSummerInternat(this OuClass? ouClass)
        {
            return ouClass == OuClass.SummerInternat;
        }

        /// <summary>
        /// True for either of two values, CorrectionSchool or CorrectionInternat.
        /// </summary>
        public static bool IsCorrectionSchool(this OuClass? ouClass)
        {
            return (ouClass == OuClass.CorrectionSchool) ||
                (ouClass == OuClass.CorrectionInternat);
        }

        public static bool IsDeviant(this OuClass? ouClass)
        {
            return ouClass == OuClass.DeviantSchool;
        }

        public static bool IsOrphanSchool(this OuClass? ouClass)
        {
            return ouClass == OuClass.OrphanSchool;
        }

        /// <summary>
        /// True for any of three values: SanatornSchool, SanatornoForestSchoolInternat or
        /// SanatornoForestSchool.
        /// </summary>
        public static bool IsSanatoryLongTimeDisease(this OuClass? ouClass)
        {
            return (ouClass == OuClass.SanatornSchool) ||
                (ouClass == OuClass.SanatornoForestSchoolInternat) ||
                (ouClass == OuClass.SanatornoForestSchool);
        }

        public static bool IsSocialHelpSchool(this OuClass? ouClass)
        {
            return ouClass == OuClass.SocialHelpSchool;
        }

        /// <summary>
        /// Matches EveningSchool only.
        /// </summary>
        public static bool IsEveningSchool(this OuClass? ouClass)
        {
            return ouClass == OuClass.EveningSchool;
        }
    }
}
