using System;

namespace Contracts.DTO.Reports.ClassRuk
{
    /// <summary>
    /// One class teacher with the classes they lead and their combined pupil count.
    /// </summary>
    [Serializable]
    public class ClassRukInfo
    {
        /// <summary>
        /// Регистрационный номер учителя
        /// </summary>
        public string RegNumber { get; set; }

        /// <summary>
        /// ФИО классного руководителя
        /// </summary>
        public string Fio { get; set; }

        /// <summary>
        /// Класс(ы) в котором(ых) классный руководитель является таковым
        /// </summary>
        public string Classes { get; set; }

        /// <summary>
        /// Общее число учеников в классе(ах)
        /// </summary>
        public long QuantityOfStudent { get; set; }
    }
}
