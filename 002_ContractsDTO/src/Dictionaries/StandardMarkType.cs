using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// NotStandard is 255, not zero, so a default value reads as FirstQuarter.
    /// </summary>
    [RussianNames("Стандартная оценка", "Стандартная оценка")]
    public enum StandardMarkType : byte
    {
        /// <summary>
        /// Не стандартная
        /// </summary>
        NotStandard = 255,

        /// <summary>
        /// Первая четверть
        /// </summary>
        FirstQuarter = 0,

        /// <summary>
        /// Вторая четверть
        /// </summary>
        SecondQuarter = 1,

        /// <summary>
        /// Третья четверть
        /// </summary>
        ThirdQuarter = 2,

        /// <summary>
        /// Четвертая четверть
        /// </summary>
        FourthQuarter = 3,

        /// <summary>
        /// За год
        /// </summary>
        Year = 4,

        /// <summary>
        /// Экзаменационная
        /// </summary>
        Exam = 5,

        /// <summary>
        /// Итоговая
        /// </summary>
        Final = 6,

        /// <summary>
        /// Первый семестр
        /// </summary>
        FirstSemestr = 7,

        /// <summary>
        /// Второй семестр
        /// </summary>
        SecondSemestr = 8,

        /// <summary>
        /// Первый триместр
        /// </summary>
        FirstTrimestr = 9,

        /// <summary>
        /// Второй триместр
        /// </summary>
        SecondTrimestr = 10,

        /// <summary>
        /// Третий триместр
        /// </summary>
        ThirdTrimestr = 11,
    }
}
