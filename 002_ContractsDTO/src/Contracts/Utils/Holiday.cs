/*
 * Keeps a fixed list of holidays as day-of-year numbers and the vacation types that are lengthened
 * for holidays. Count tallies the list entries whose day number falls inside a period.
 * VacationEndDate computes a vacation's last day, then for the listed types uses Count to push it
 * past the holidays inside the span and past any holidays it lands on. Both lists are built on
 * first access and shared after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

namespace Contracts.Utils
{
    public class Holiday
    {
        /// <summary>
        /// Cache of day numbers, filled on the first read of List.
        /// </summary>
        private static IList<int> list;

        private static IList<VacationType> addHolidaysVacationTypes;

        public static IList<int> List
        {
            get
            {
                if (list == null)
                {
                    // Day numbers are taken in year 1, so 23 февраля gives 54 and 4 ноября gives
                    // 308. Code elsewhere compares only DayOfYear and never the year.
                    list = new List<int>
                               {
                                   new DateTime(1, 1, 1).DayOfYear,  // 1 января
                                   new DateTime(1, 1, 2).DayOfYear,  // 2 января
                                   new DateTime(1, 1, 3).DayOfYear,  // 3 января
                                   new DateTime(1, 1, 4).DayOfYear,  // 4 января
                                   new DateTime(1, 1, 5).DayOfYear,  // 5 января
                                   new DateTime(1, 1, 7).DayOfYear,  // 7 января
                                   new DateTime(1, 2, 23).DayOfYear, // 23 февраля
                                   new DateTime(1, 3, 8).DayOfYear,  // 8 марта
                                   new DateTime(1, 5, 1).DayOfYear,  // 1 мая
                                   new DateTime(1, 5, 9).DayOfYear,  // 9 мая
                                   new DateTime(1, 6, 12).DayOfYear, // 12 июня
                                   new DateTime(1, 11, 4).DayOfYear, // 4 ноября
                               };
                }

                return list;
            }
        }

        public static IList<VacationType> AddHolidaysVacationTypes
        {
            get
            {
                if (addHolidaysVacationTypes == null)
                {
                    // Only vacations of these types are lengthened in VacationEndDate.
                    addHolidaysVacationTypes = new List<VacationType>
                                        {
                                            VacationType.AnnualVacation,
                                            VacationType.AdditionalVacation
                                        };
                }

                return addHolidaysVacationTypes;
            }
        }

        /// <summary>
        /// Подсчитывает количество выходных в заданном периоде.
        /// </summary>
        /// <param name="period">Период.</param>
        /// <returns>Количество выходных в заданном периоде.</returns>
        public static int Count(Period period)
        {
            // Both dates are required; if either is missing an ArgumentException is thrown.
            if (!period.BeginDate.HasValue || !period.EndDate.HasValue)
                throw new ArgumentException();

            var begin = period.BeginDate.Value.DayOfYear;
            var end = period.EndDate.Value.DayOfYear;

            // The range is inclusive on day numbers. Example: 1 to 10 января counts 1 through 5
            // and 7 января, which gives 6.
            return List.Count(holiday => (begin <= holiday) && (holiday <= end));
        }

        public static DateTime? VacationEndDate(DateTime? vacationBeginDate, int days, VacationType vacationType)
        {
            // A missing start date returns null and nothing else is computed.
            if (!vacationBeginDate.HasValue)
                return null;

            var vacationEndDate = vacationBeginDate.Value.AddDays(days - 1); // вычитаем один день т.к. удлиняем только дальше 

            // Добавляем только отпуска попавшие в категорию
            if (AddHolidaysVacationTypes.Contains(vacationType))
            {
                // Добавим выходных дней в заданном периоде
                var vacationPeriod = new Period(vacationBeginDate, vacationEndDate);
                // The holidays counted here fall inside the original span, from the start date to
                // the end date before it is extended.
                var holidaysCount = Count(vacationPeriod);

                vacationEndDate = vacationEndDate.AddDays(holidaysCount);

                // Moves forward while the new end day is itself a holiday. Example: start 1 января
                // with days 1 gives end 1 января; Count returns 1, which moves the end to 2
                // января; the loop then passes 2 through 5 and stops at 6 января.
                while (List.Contains(vacationEndDate.DayOfYear))
                {
                    vacationEndDate = vacationEndDate.AddDays(1);
                }
            }

            // Types outside the list get just start + days - 1.
            return vacationEndDate;
        }
    }
}
