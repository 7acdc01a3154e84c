/*
 * Pairs a DtoOu with an array of counts; both are fixed at construction and exposed only through
 * getters.
 */
namespace Contracts.DTO.Reports2009.OSH1
{
    /// <summary>
    /// Информация о выпускниках для Дет1
    /// </summary>
    [System.Serializable]
    public class DtoSchollInEgeInfo
    {
        private readonly DtoOu ou;

        /// <summary>
        /// The array is stored as passed, so the caller and this object share the same elements.
        /// </summary>
        private readonly int[] countArray;
        public DtoSchollInEgeInfo(DtoOu ou, int[] cnt)
        {
            this.ou = ou;
            this.countArray = cnt;
        }
        public DtoOu Ou { get { return this.ou; } }
        public int[] CountArray { get { return this.countArray; } }
    }
}
