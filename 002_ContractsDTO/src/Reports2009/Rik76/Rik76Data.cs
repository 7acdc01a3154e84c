/*
 * Defines the Rik76 row types: a base that carries a row number and caption, and typed rows whose
 * counts are stored separately for city and village. Totals are derived properties, not stored
 * values. Each type can merge several rows into one through a static Sum that takes the caption
 * and row number explicitly. An instance Sum borrows the caption and row number from the first row
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Contracts.DTO.Reports2009.Rik76
{
    [Serializable]
    public class Rik76TableData
    {
        public string RowNum { get; set; }

        public string Text { get; set; }
    }

    [Serializable]
    public class Rik76Razdel10Data : Rik76TableData, ISummarable<Rik76Razdel10Data>
    {
        public int CityAll { get; set; }

        public int CityPay { get; set; }

        public int VillageAll { get; set; }

        public int VillagePay { get; set; }

        /// <summary>
        /// Derived on each read from the stored counts, so Sum never needs to set it.
        /// </summary>
        public int ItogoAll
        {
            get { return CityAll + VillageAll; }
        }

        public int ItogoPay
        {
            get { return CityPay + VillagePay; }
        }

        /// <summary>
        /// Adds each stored count across the list; an empty list yields a row of zeros.
        /// </summary>
        public static Rik76Razdel10Data Sum(string text, string rowNum, IEnumerable<Rik76Razdel10Data> list)
        {
            return new Rik76Razdel10Data
                       {
                           Text = text,
                           RowNum = rowNum,
                           CityAll = list.Sum(data => data.CityAll),
                           CityPay = list.Sum(data => data.CityPay),
                           VillageAll = list.Sum(data => data.VillageAll),
                           VillagePay = list.Sum(data => data.VillagePay),
                       };
        }

        /// <summary>
        /// Does not read the instance it is called on; it takes the caption and row number from the
        /// first element, so an empty sequence makes First throw InvalidOperationException.
        /// </summary>
        public Rik76Razdel10Data Sum(IEnumerable<Rik76Razdel10Data> x)
        {
            return Sum(x.First().Text, x.First().RowNum, x);
        }
    }

    [Serializable]
    public class Rik76Razdel23Data : Rik76TableData, ISummarable<Rik76Razdel23Data>
    {
        public int OuCity { get; set; }

        public int OuVillage { get; set; }

        /// <summary>
        /// Row "21" totals by maximum instead of sum: a city count of 5 and a village count of 8
        /// give 8, not 13.
        /// </summary>
        public int OuItog
        {
            get { return RowNum == "21" ? Math.Max(OuCity, OuVillage) : OuCity + OuVillage; }
        }

        /// <summary>
        /// Row "21" combines rows by taking the largest value, matching the rule in OuItog; other
        /// rows are summed. Max throws on an empty sequence, so row "21" needs at least one input
        /// row, while other rows yield zeros.
        /// </summary>
        public static Rik76Razdel23Data Sum(string text, string rowNum, IEnumerable<Rik76Razdel23Data> rows)
        {
            return new Rik76Razdel23Data
                       {
                           Text = text,
                           RowNum = rowNum,
                           OuCity = rowNum == "21"
                                        ? rows.Max(data => data.OuCity)
                                        : rows.Sum(data => data.OuCity),
                           OuVillage = rowNum == "21"
                                           ? rows.Max(data => data.OuVillage)
                                           : rows.Sum(data => data.OuVillage),
                       };
        }

        /// <summary>
        /// Follows the same rule as the other instance Sum: the caption and row number come from
        /// the first element.
        /// </summary>
        public Rik76Razdel23Data Sum(IEnumerable<Rik76Razdel23Data> x)
        {
            return Sum(x.First().Text, x.First().RowNum, x);
        }
    }

    [Serializable]
    public class Rik76Razdel423Data : Rik76TableData, ISummarable<Rik76Razdel423Data>
    {
        public int CityYoung { get; set; }

        public int CityBasic { get; set; }

        public int CityFull { get; set; }

        public int VillageYoung { get; set; }

        public int VillageBasic { get; set; }

        public int VillageFull { get; set; }

        /// <summary>
        /// Sums all six counts independently across rows; an empty sequence yields zeros.
        /// </summary>
        public static Rik76Razdel423Data Sum(string text, string rowNum, IEnumerable<Rik76Razdel423Data> rows)
        {
            return new Rik76Razdel423Data
                       {
                           Text = text,
                           RowNum = rowNum,
                           CityBasic = rows.Sum(data => data.CityBasic),
                           CityFull = rows.Sum(data => data.CityFull),
                           CityYoung = rows.Sum(data => data.CityYoung),
                           VillageBasic = rows.Sum(data => data.VillageBasic),
                           VillageFull = rows.Sum(data => data.VillageFull),
                           VillageYoung = rows.Sum(data => data.VillageYoung),
                       };
        }

        public Rik76Razdel423Data Sum(IEnumerable<Rik76Razdel423Data> x)
        {
            return Sum(x.First().Text, x.First().RowNum, x);
        }
    }
}
