using System;

namespace Contracts.DTO.Test
{
    [Serializable]
    public class DtoTestSubject
    {
        /// <summary>
        /// ID сдаваемого экзамена
        /// </summary>
        public Int64 TestId { get; set; }

        /// <summary>
        /// ID предмета
        /// </summary>
        public Int64 SubjectId { get; set; }
    }
}
