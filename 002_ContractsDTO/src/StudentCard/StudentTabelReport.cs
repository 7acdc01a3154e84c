using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;

namespace Contracts.DTO.StudentCard
{
    /// <summary>
    /// Представляет модель табелей отметок ученика перед печатью
    /// </summary>
    [Serializable]
    public class StudentTabelReport : DtoReport
    {
        /// <summary>
        /// Получает или задает фио ребенка
        /// </summary>
        public string StudentFio { get; set; }

        /// <summary>
        /// Период обучения
        /// </summary>
        public StudyPeriodType StudyPeriodType { get; set; }

        /// <summary>
        /// Класс
        /// </summary>
        public string SchoolClass { get; set; }

        /// <summary>
        /// Получает или задает наименоввание ОУ
        /// </summary>
        public string OuName { get; set; }

        /// <summary>
        /// Получает или задает домашний адрес ребенка
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// учебный год
        /// </summary>
        public string StudyYear { get; set; }

        /// <summary>
        /// Класс, который ученик оставляет повторно
        /// </summary>
        public string StayAnotherYearClass { get; set; }

        /// <summary>
        /// Номер приказа об утрате статуса учащегося
        /// </summary>
        public string MoveOrderNumber { get; set; }

        /// <summary>
        /// Дата приказа об утрате статуса учащегося
        /// </summary>
        public string MoveOrderDate { get; set; }

        /// <summary>
        /// Класс, который ученик переводят
        /// </summary>
        public string MoveClass { get; set; }

        /// <summary>
        /// Список строк табеля
        /// </summary>
        public IList<StudentTabelLine> Info { get; set; }

        /// <summary>
        /// Тип отчета табель
        /// </summary>
        public override ReportType ReportType { get; set; }
    }

    /// <summary>
    /// отдельная строка табеля успеваемости
    /// </summary>
    [Serializable]
    public class StudentTabelLine
    {
        /// <summary>
        /// номер предмета
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Название предмета
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Оценка за первую четверть
        /// </summary>
        public string FirstQuarter { get; set; }

        /// <summary>
        /// Оценка за вторую четверть
        /// </summary>
        public string SecondQuarter { get; set; }

        /// <summary>
        /// Оценка за третью четверть
        /// </summary>
        public string ThirdQuarter { get; set; }

        /// <summary>
        /// Оценка за четвертую четверть
        /// </summary>
        public string FourthQuarter { get; set; }

        /// <summary>
        /// Оценка за первый триместр
        /// </summary>
        public string FirstTrimestr { get; set; }

        /// <summary>
        /// Оценка за второй триместр
        /// </summary>
        public string SecondTrimestr { get; set; }

        /// <summary>
        /// Оценка за третий триместр
        /// </summary>
        public string ThirdTrimestr { get; set; }

        /// <summary>
        /// Оценка за первое полугодие
        /// </summary>
        public string FirstSemestr { get; set; }

        /// <summary>
        /// Оценка за второе полугодие
        /// </summary>
        public string SecondSemestr { get; set; }

        /// <summary>
        /// Оценка за годовую отметку
        /// </summary>
        public string Year { get; set; }

        /// <summary>
        /// Оценка за экзамен
        /// </summary>
        public string Exam { get; set; }

        /// <summary>
        /// Оценка за экзамен и годовую
        /// </summary>
        public string Ege { get; set; }

        /// <summary>
        /// Оценка за год
        /// </summary>
        public string Final { get; set; }
    }
}
