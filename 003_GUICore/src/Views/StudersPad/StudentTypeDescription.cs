using System.Collections.Generic;
using System.Linq;
using Contracts.DTO.StudersPad;


namespace GUI.Core.Views.StudersPad
{
    /// <summary>
    /// Russian captions for each student type, used as list titles.
    /// </summary>
    public class StudentTypeDescription
    {
        private readonly Dictionary<StudentType, string> description = new Dictionary<StudentType, string>();
        public StudentTypeDescription()
        {
            description.Add(StudentType.Prep, "Подготовительная параллель");
            description.Add(StudentType.First, "1-я параллель");
            description.Add(StudentType.Second, "2-я параллель");
            description.Add(StudentType.Third, "3-я параллель");
            description.Add(StudentType.Fourth, "4-я параллель");
            description.Add(StudentType.Fifth, "5-я параллель");
            description.Add(StudentType.Sixth, "6-я параллель");
            description.Add(StudentType.Seventh, "7-я параллель");
            description.Add(StudentType.Eighth, "8-я параллель");
            description.Add(StudentType.Ninth, "9-я параллель");
            description.Add(StudentType.Tenth, "10-я параллель");
            description.Add(StudentType.Eleventh, "11-я параллель");
            description.Add(StudentType.Twelfth, "12-я параллель");
            description.Add(StudentType.Extern, "Экстернат");
            description.Add(StudentType.Family, "Семейное обучение");
            description.Add(StudentType.Personal, "Индивидуальное обучение");
            description.Add(StudentType.LeaveEmployed, "Выпускники основной школы");
            description.Add(StudentType.LeaveToStudy, "Выпускники средней школы");
            description.Add(StudentType.All, "Все ученики, зачисленные в ОУ");
            description.Add(StudentType.NoOU, "Все ученики без ОУ");
        }

        /// <summary>
        /// Throws KeyNotFoundException for a type that has no entry in the constructor.
        /// </summary>
        public string GetDescription(StudentType type)
        {
            return description[type];
        }
    }
}
