using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Orders
{
    /// <summary>
    /// Описывает подготовленый приказ по ОУ о зачислении учащихся в выпускной класс'.
    /// </summary>
    [Serializable]
    public class DtoAssignClassOrder : DtoStudentOrder, IHasDtoSchoolClass
    {
        public ClassType ClassType { get; set; }

        public DtoSchoolClass SchoolClass { get; set; }

    }
}
