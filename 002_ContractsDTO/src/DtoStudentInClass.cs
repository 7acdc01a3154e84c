using System;
using Contracts.DTO.Components;

namespace Contracts.DTO
{
    /// <summary>
    /// Содержит информацию о новом ученике
    /// </summary>
    [Serializable]
    public class DtoStudentInClass
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="period">Период обучения по зачислению</param>
        /// <param name="schoolClass">класс зачисления</param>
        /// <param name="orderInNumber">номер приказа</param>
        /// <param name="orderOutNumber">номер приказа об отчислении</param>
        public DtoStudentInClass(Period period, string schoolClass, string orderInNumber, string orderOutNumber)
        {
            // All values are stored as given, with no null or range check; Period may stay null.
            Period = period;
            SchoolClass = schoolClass;
            OrderInNumber = orderInNumber;
            OrderOutNumber = orderOutNumber;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public DtoStudentInClass()
        { }

        /// <summary>
        /// Информация о дате принятия в класс и дате отчисления из класса
        /// </summary>
        public Period Period { get; set; }

        /// <summary>
        /// Класс, в котором обучается ученик
        /// </summary>
        public string SchoolClass { get; set; }

        /// <summary>
        /// Номер приказа о поступлении в класс
        /// </summary>
        public string OrderInNumber { get; set; }

        /// <summary>
        /// Номер приказа (причина утраты статуса учащегося)
        /// </summary>
        public string OrderOutNumber { get; set; }
    }
}
