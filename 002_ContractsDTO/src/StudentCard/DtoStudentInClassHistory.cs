using System;
using Contracts.DTO.Components;

namespace Contracts.DTO.StudentCard
{
    /// <summary>
    /// Содержит информацию о новом ученике
    /// </summary>
    [Serializable]
    public class DtoStudentInClassHistory : DtoStudentInClass
    {
        /// <summary>
        /// Группы
        /// </summary>
        public string Groups { get; set; }
    }
}
