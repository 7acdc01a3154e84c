/*
 * Maps each student category to the display title used by student list documents. The map is
 * filled once per instance in the constructor and is only read after that.
 */
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO.StudersPad;


namespace GUI.Core.Views.StudersPad
{
    public class StudentTypeDescription
    {
        /// <summary>
        /// Holds twenty entries: thirteen class parallels from 0 to 12, three other study
        /// categories, two graduate groups and two whole-school groups.
        /// </summary>
        private readonly Dictionary<StudentType, string> description = new Dictionary<StudentType, string>();
        public StudentTypeDescription()
        {
            // Add throws on a duplicate key, so each StudentType may appear only once here.
            description.Add(StudentType.ClassType0, "Подготовительная параллель");
            description.Add(StudentType.ClassType1, "1-я параллель");
            description.Add(StudentType.ClassType2, "2-я параллель");
            description.Add(StudentType.ClassType3, "3-я параллель");
            description.Add(StudentType.ClassType4, "4-я параллель");
            description.Add(StudentType.ClassType5, "5-я параллель");
            description.Add(StudentType.ClassType6, "6-я параллель");
            description.Add(StudentType.ClassType7, "7-я параллель");
            description.Add(StudentType.ClassType8, "8-я параллель");
            description.Add(StudentType.ClassType9, "9-я параллель");
            description.Add(StudentType.ClassType10, "10-я параллель");
            description.Add(StudentType.ClassType11, "11-я параллель");
            description.Add(StudentType.ClassType12, "12-я параллель");
            description.Add(StudentType.Externat, "Экстернат");
            description.Add(StudentType.FamilyStudy, "Семейное обучение");
            description.Add(StudentType.IndividualStudy, "Индивидуальное обучение");
            description.Add(StudentType.Graduate9, "Выпускники основной школы");
            description.Add(StudentType.Graduate11, "Выпускники средней школы");
            description.Add(StudentType.InOu, "Все ученики, зачисленные в ОУ");
            description.Add(StudentType.NoOu, "Все ученики без ОУ");
        }

        public string GetDescription(StudentType type)
        {
            // The indexer throws KeyNotFoundException for any StudentType not added above. A new
            // enum value therefore needs its own entry in the constructor.
            return description[type];
        }
    }
}
