namespace Contracts.DTO.Dictionaries
{
    public enum SchoolGraduateType
    {
        /// <summary>
        /// Zero is Beginner, so a default value reads as the beginner level.
        /// </summary>
        Beginner = 0, //начальный уровень
        Basic = 1, //основной
        Full = 2, //полный
        Other = 3,
    }
}
