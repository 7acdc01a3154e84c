/*
 * Holds one row of the D12 report: two text keys and three integer counts, with a computed sixth
 * column. Rows that share the same keys can be added column by column into a new row.
 */
using System;

namespace Contracts.DTO.Reports2009.D12
{
    [Serializable]
    public class DtoD12Info
    {
        public string D12_1 { get; set; }
        public int D12_3 { get; set; }
        public int D12_4 { get; set; }
        public int D12_5 { get; set; }
        public string D12_2 { get; set; }

        /// <summary>
        /// Графа 6 (3+4+5)
        /// </summary>
        public int D12_6 {
            // This value is recomputed on every read rather than stored, so it always matches the
            // three counts; for 2, 1 and 0 it returns 3.
            get { return D12_3 + D12_4 + D12_5; }
        }

        /// <summary>
        /// Сложение однотипных DtoD12Info
        /// </summary>
        /// <param name="first">Первый складываемый</param>
        /// <param name="second">Второй</param>
        /// <returns>Сумма</returns>
        public static DtoD12Info operator +(DtoD12Info first, DtoD12Info second)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            if (second == null)
                throw new ArgumentNullException("second");

            // Both text keys must be equal by ordinal string comparison. Rows with different keys
            // are rejected instead of merged.
            if (first.D12_1 != second.D12_1 
                || first.D12_2 != second.D12_2)
                throw new ArgumentException("Сложение разных DtoD12Info");

            return new DtoD12Info
                       {
                           D12_1 = first.D12_1,
                           D12_2 = first.D12_2,
                           D12_3 = first.D12_3 + second.D12_3,
                           D12_4 = first.D12_4 + second.D12_4,
                           D12_5 = first.D12_5 + second.D12_5,
                       };
        }
    }
}
