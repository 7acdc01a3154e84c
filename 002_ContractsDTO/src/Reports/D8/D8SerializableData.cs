using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using System;

namespace Contracts.DTO.Reports.D8
{
    /// <summary>
    /// Оболочка для сериализации отчета Д-8
    /// </summary>
    [Serializable]
    public class D8SerializableData : DtoMuoReport
    {
        /// <summary>
        /// Тип отчета
        /// </summary>
        public override ReportType ReportType { get { return ReportType.D8; } set { } }

        /// <summary>
        /// Текущий учебный год
        /// </summary>
        public DtoStudyYear ThisYear { get; set; }

        /// <summary>
        /// Числовая информация по учащимся таблицы №1
        /// </summary>
        public List<Table1Row> Table1 { get; set; }

        /// <summary>
        /// Числовая информация по учащимся таблицы №2
        /// </summary>
        public List<Table2to5Row> Table2 { get; set; }

        /// <summary>
        /// Числовая информация по учащимся таблицы №3
        /// </summary>
        public List<Table2to5Row> Table3 { get; set; }

        /// <summary>
        /// Числовая информация по учащимся таблицы №4
        /// </summary>
        public List<Table2to5Row> Table4 { get; set; }

        /// <summary>
        /// Числовая информация по учащимся таблицы №5
        /// </summary>
        public List<Table2to5Row> Table5 { get; set; }
    }
}
