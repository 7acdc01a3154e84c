/*
 * One row of table 7 with counts of pupils who left, split by reason or destination. TotalOut is
 * always the current sum of the seven counts, and AddLine adds another row's counts into this row.
 */
using System;

namespace Contracts.DTO.Reports2009.Sv1
{
    /// <summary>
    /// Строка для таблицы 7 формы Свод-1
    /// </summary>
    [Serializable]
    public class DtoSv1Table7Line
    {
        /// <summary>
        /// Номер строки
        /// </summary>
        public string LineNumber { get; set; }

        public long TotalOut
        {
            get
            {
                // A new reason field has to be added both here and in AddLine, or totals and
                // merges will leave it out.
                return OtherReasons + DueBadStudy + ToArmy + DueWork + ToFpk + ToOtherCommonOu + ToOtherEveningOu;
            }
        }

        public long ToOtherEveningOu { get; set; }

        public long ToOtherCommonOu { get; set; }

        public long ToFpk { get; set; }

        public long DueWork { get; set; }

        public long ToArmy { get; set; }

        public long DueBadStudy { get; set; }

        public long OtherReasons { get; set; }

        public string Name { get; set; }

        public DtoSv1Table7Line(string lineNumber, string name)
        {
            LineNumber = lineNumber;
            Name = name;
        }

        public DtoSv1Table7Line()
        {
            
        }

        /// <summary>
        /// Adds the other row's seven counts into this instance in place. LineNumber and Name are
        /// neither compared nor changed, and a null argument throws NullReferenceException.
        /// </summary>
        public void AddLine(DtoSv1Table7Line tmpline)
        {
            DueBadStudy += tmpline.DueBadStudy;
            OtherReasons += tmpline.OtherReasons;
            ToArmy += tmpline.ToArmy;
            DueWork += tmpline.DueWork;
            ToFpk += tmpline.ToFpk;
            ToOtherCommonOu += tmpline.ToOtherCommonOu;
            ToOtherEveningOu += tmpline.ToOtherEveningOu;
        }
    }
}
