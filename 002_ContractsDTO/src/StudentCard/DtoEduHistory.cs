using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.StudentCard
{
    /// <summary>
    /// Обучение ребенка в Школе
    /// </summary>
    [Serializable]
    public class DtoEduHistory
    {
        /// <summary>
        /// Элементы истории обучения ребенка
        /// </summary>
        [XmlArray("EduHistoryItems")]
        [XmlArrayItem(typeof(DtoEduHistoryItem))]
        public List<DtoEduHistoryItem> History { get; set; }

        /// <summary>
        /// ФИО ученика
        /// </summary>
        public Fio Fio { get; set; }
    }

    /// <summary>
    /// Описывает обучение ученика
    /// </summary>
    [Serializable]
    public class DtoEduHistoryItem
    {
        /// <summary>
        /// Информация об обучении в классе
        /// </summary>
        [XmlArray("DtoStudentInClasses")]
        [XmlArrayItem("DtoStudentInClass", typeof(DtoStudentInClassHistory))]
        public List<DtoStudentInClassHistory> SchoolClassHistory { get; set; }

        /// <summary>
        /// год обучения в Школе
        /// </summary>
        public int Year { get; set; }

        /// <summary>
        /// Уровень образования
        /// </summary>
        public ClassType ClassType { get; set; }

        /// <summary>
        /// Итоги обучения за год
        /// </summary>
        [XmlArray("DtoEduHistoryLessons")]
        [XmlArrayItem(typeof(DtoEduHistoryLesson))]
        public List<DtoEduHistoryLesson> EduHistoryLessons { get; set; }
    }

    /// <summary>
    /// Конкретный предмет в истории обучения
    /// </summary>
    [Serializable]
    public class DtoEduHistoryLesson
    {
        /// <summary>
        /// Наименование предмета
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Вид итоговой оценки
        /// </summary>
        public string LessonType { get; set; }

        /// <summary>
        /// Список отметок
        /// </summary>
        [XmlArray("Marks")]
        [XmlArrayItem("Mark", typeof(KeyValuePair<StandardMarkType, MarkValue>))]
        public List<KeyValuePair<StandardMarkType, MarkValue>> Marks { get; set; }

        /// <summary>
        /// Кол-во пропусков по болезни
        /// </summary>
        public int AbsenceSickness { get; set; }

        /// <summary>
        /// Кол-во прогулов
        /// </summary>
        public int AbsenceWithoutReason { get; set; }

        /// <summary>
        /// Кол-во пропусков по уважительной причине
        /// </summary>
        public int AbsenceWithReason { get; set; }
    }
}
