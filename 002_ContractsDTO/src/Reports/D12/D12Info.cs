using System;

namespace Contracts.DTO.Reports.D12
{
    /// <summary>
    /// One school's row for the D-12 report. The counters are int and have no upper bound check.
    /// </summary>
    [Serializable]
    public class D12Info
    {
        /// <summary>
        /// наименование (идентификатор) ОУ (ВУЗ)
        /// </summary>
        public string D12_1 { get; set; }

        /// <summary>
        /// общее количество учеников теоретической и смежных групп
        /// </summary>
        public int D12_3 { get; set; }

        /// <summary>
        /// общее количество обучающихся в математическом классе 
        /// </summary>
        public int D12_4 { get; set; }

        /// <summary>
        /// общее количество обучающихся в медицинских классах
        /// </summary>
        public int D12_5 { get; set; }

        /// <summary>
        /// id ОУ (ВУЗ), таблица О_О005=>КОДРОПО
        /// </summary>
        public string D12_2 { get; set; }

        /// <summary>
        /// The total of the three counters. For example, 10+25+5 gives 40.
        /// </summary>
        public int D12_6
        {
            get { return D12_3 + D12_4 + D12_5; }
        }

        /// <summary>
        /// Adds two rows for the same school. D12_1 and D12_2 must both match, otherwise it throws
        /// ArgumentException. The int sums are unchecked, so they wrap on overflow.
        /// </summary>
        public static D12Info operator +(D12Info first, D12Info second)
        {
            if (first == null) throw new ArgumentNullException("first");
            if (second == null) throw new ArgumentNullException("second");
            if(first.D12_1 != second.D12_1 || first.D12_2 != second.D12_2) throw new ArgumentException("Сложение разных DtoD12Info");

            return
                new D12Info
                    {
                        D12_1 = first.D12_1,
                        D12_2 = first.D12_2,
                        D12_3 = first.D12_3 + second.D12_3, 
                        D12_4 = first.D12_4 + second.D12_4, 
                        D12_5 = first.D12_5 + second.D12_5
                    };
        }
    }
}
