using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип занятия", "")]
    public enum LessonType : byte
    {
        /// <summary>
        /// Values start at 1, so the default 0 is not a member.
        /// </summary>
        Lesson = 1,
        Facultativ = 2,
        SpecialCourse = 3,
        Individual = 4,
        Kruzhok = 5,
        ElectiveCourse = 6,
        /// <summary>
        /// Экстернат: the lesson type 7 that the migrations add.
        /// </summary>
        Extern = 7,
        /// <summary>
        /// The class's lessons that the study plan's "Заполнить занятия" makes by its hours.
        /// </summary>
        ExternBase = 8,
    }

}
