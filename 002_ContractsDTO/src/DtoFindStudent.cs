/*
 * Search result for a student: name, birth date, class and organization held as text.
 */
using System;
using Contracts.DTO.Components;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoFindStudent : DtoIdentified
    {
        public Fio Fio { get; set; }

        public DateTime? BirthDate { get; set; }

        public string SchoolClass { get; set; }

        public string Ou { get; set; }
    }
}
