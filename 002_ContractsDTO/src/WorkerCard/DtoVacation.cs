using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoVacation
    {
        /// <summary>
        /// Always true; the setter is absent, so this cannot be changed per instance.
        /// </summary>
        public Boolean ReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Доп. отпуск
        /// </summary>
        public VacationType ExtraVacationType { get; set; }

        /// <summary>
        /// Основание - документ
        /// </summary>
        public ReasonDocumentType ReasonDocumentType { get; set; }

        /// <summary>
        /// Основание - номер
        /// </summary>
        public String ReasonDocumentNumber { get; set; }

        /// <summary>
        /// Основание - дата
        /// </summary>
        public DateTime ReasonDocumentDate { get; set; }

        /// <summary>
        /// Период отпуска - начало
        /// </summary>
        public DateTime VacationDateStart { get; set; }

        /// <summary>
        /// Период отпуска - конец
        /// </summary>
        public DateTime VacationDateEnd { get; set; }

        /// <summary>
        /// Рабочий период - начало
        /// </summary>
        public DateTime WorkPeriodStart { get; set; }

        /// <summary>
        /// Рабочий период - конец
        /// </summary>
        public DateTime WorkPeriodEnd { get; set; }

        /// <summary>
        /// Кол-во дней обычного отпуска
        /// </summary>
        public Int32 MainVacationDays { get; set; }

        /// <summary>
        /// Кол-во дней доп. отпуска
        /// </summary>
        public Int32 ExtraVacationDays { get; set; }

        /// <summary>
        /// Only a sum of the stored counts; it is not derived from the start and end dates.
        /// </summary>
        public Int32 TotalVacationDays
        {
            get
            {
                return ExtraVacationDays + MainVacationDays;
            }
        }

        /// <summary>
        /// Dates follow the current culture's short date format, for example "с 01.07.2010 по
        /// 28.07.2010" under a Russian culture.
        /// </summary>
        private static String ToPeriod(DateTime start, DateTime end)
        {
            return String.Format(@"с {0} по {1}", start.ToShortDateString(), end.ToShortDateString());
        }

        public String VacationPeriodText
        {
            get { return ToPeriod(VacationDateStart, VacationDateEnd); }
        }

        public String WorkPeriodText
        {
            get { return ToPeriod(WorkPeriodStart, WorkPeriodEnd); }
        }
    }
}
