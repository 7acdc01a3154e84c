/*
 * Gives Russian display text for each StudyType value through a switch.
 */
namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Расширения для <see cref="StudyType"/>
    /// </summary>
    [global::System.Serializable]
    public static class StudyTypeExtensions
    {
        public static string GetText(this StudyType type)
        {
            switch (type)
            {
                case StudyType.Normal:
                     return "классное обучение";
                case StudyType.Extern:
                    return "экстернат";
                case StudyType.Family:
                    return "семейное обучение";
                case StudyType.Individual:
                    return "индивидуальное обучение";
                // Any other value, such as an integer cast to StudyType, gets this fallback text,
                // so the method never throws and never returns null.
                default:
                    return "неизвестный вид обучения";
            }
        }
    }
}
