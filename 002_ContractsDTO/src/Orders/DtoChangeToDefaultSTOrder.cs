/*
 * Study-type order that carries its own date, school class, class type and valid period, and takes
 * its effective date from that date.
 */
using System;

namespace Contracts.DTO.Orders
{
    /// <summary>
    /// Описывает подготовленый приказ по ОУ о переходе на "обычное" обучение учащихся.
    /// </summary>
    [Serializable]
    public class DtoChangeToDefaultSTOrder : DtoChangeStudyTypeOrder
    {
        public DtoChangeToDefaultSTOrder(DateTime date)
        {
            Date = date;
        }

        public DtoChangeToDefaultSTOrder()
        {
        }

        /// <summary>
        /// Returns the order's own Date instead of OrderInfo.Date, so it works without OrderInfo;
        /// after the parameterless constructor it is default(DateTime) until Date is set.
        /// </summary>
        public override DateTime EffectiveDate
        {
            get
            {
                return Date;
            }
        }

		public DtoSchoolClass SchoolClass { get; set; }

		public Dictionaries.ClassType ClassType { get; set; }

		public DateTime Date { get; set; }

		public Components.Period ValidPeriod { get; set; }
	}
}
