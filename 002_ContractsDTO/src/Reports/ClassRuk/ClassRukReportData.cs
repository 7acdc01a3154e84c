using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.ClassRuk
{
    /// <summary>
    /// Report on class teachers for one school, with the contact details of the person who filled
    /// it in.
    /// </summary>
    [Serializable]
    public class ClassRukReportData : DtoReport
    {
        /// <summary>
        ///Название ОУ
        /// </summary>
        public string OuName { get; set; }

        /// <summary>
        /// Ответственный за заполнение формы ФИО
        /// </summary>
        public string Fio { get; set; }

        /// <summary>
        /// Факс (служебный, личный) или телефон (служебный, личный)
        /// </summary>
        public string Job { get; set; }

        /// <summary>
        /// Текущая дата в формате ДД.ММ.ГГГГ
        /// </summary>
        public string Now { get; set; }

        /// <summary>
        /// Таблица с информацией о классных руководителях
        /// </summary>
        public IList<ClassRukInfo> InfoList { get; set; }

        /// <summary>
        /// Тип отчета
        /// </summary>
        public override ReportType ReportType { get { return ReportType.ClassRuk; } set { } }
    }
}
