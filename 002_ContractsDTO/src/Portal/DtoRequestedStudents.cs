using System;
using System.Collections.Generic;

namespace Contracts.DTO.Portal
{
    /// <summary>
    /// The students found by a portal search.
    /// </summary>
    [Serializable]
    public class DtoRequestedStudents
    {
        public IList<DtoRequestedStudent> Students { get; set; }
    }

    /// <summary>
    /// A student found by a portal search; IsLeftOu tells whether the student has left the school.
    /// </summary>
    [Serializable]
    public class DtoRequestedStudent : DtoIdentified
    {
        public bool IsLeftOu { get; set; }
    }
}
