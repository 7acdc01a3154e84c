/*
 * Parent entry for a printed student card: a type label and a full name.
 */
using System;

namespace Contracts.DTO.Reports.PrintStudentCard
{
    [Serializable]
    public class DtoParentLight
    {
        public string Type { get; set; }
        public string LongFio { get; set; }
    }
}
