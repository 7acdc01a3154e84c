using System;

namespace Contracts.DTO.Orders
{
    /// <summary>
    /// Описывает подготовленый приказ по ОУ об обучении учащихся на дому.
    /// </summary>
    [Serializable]
    public class DtoChangeToFamilySTOrder : DtoChangeStudyTypeOrder
    {
        /// <summary>
        /// Adds no data of its own; the type alone marks home schooling.
        /// </summary>
        public DtoChangeToFamilySTOrder()
            : base()
        {
        }
    }
}
