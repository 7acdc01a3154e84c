using System;
using Contracts.DTO.Components;

namespace Contracts.DTO.Profile
{
    /// <summary>
    /// A student that can be put into a profile group.
    /// </summary>
    [Serializable]
    public class DtoStudentInProfile : DtoIdentified
    {
        public Fio Fio { get; set; }

        /// <summary>
        /// The title of the student's class, such as "10 А".
        /// </summary>
        public string SchoolClass { get; set; }
    }
}
