using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.D12
{
    /// <summary>
    /// The serializable D-12 report. Table holds one D12Info per school.
    /// </summary>
    [Serializable]
    public class D12SerializableData : DtoMuoReport
    {
        /// <summary>
        /// Тип отчета
        /// </summary>
        public override ReportType ReportType { get { return ReportType.D12; } set { } }

        /// <summary>
        /// Текущий учебный год
        /// </summary>
        public DtoStudyYear ThisYear { get; set; }

        /// <summary>
        /// Прошлый учебный год
        /// </summary>
        public DtoStudyYear LastYear { get; set; }

        /// <summary>
        /// Таблица для вывода информации о формируемых классах
        /// </summary>
        public List<D12Info> Table { get; set; }
    }
}
