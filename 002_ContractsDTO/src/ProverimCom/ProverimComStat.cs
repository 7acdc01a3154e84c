using System;
using System.ComponentModel;

namespace Contracts.DTO.ProverimCom
{
    /// <summary>
    /// A line of the statistics of marks: one lesson's marks of one standard mark type, counted
    /// and averaged over the grades 1 to 5.
    /// </summary>
    [Serializable]
    public class ProverimComStat
    {
        [DisplayName("Класс")]
        public string SchoolClass { get; set; }

        [DisplayName("Предмет")]
        public string Subject { get; set; }

        [DisplayName("Период")]
        public string MarkType { get; set; }

        [DisplayName("Оценок")]
        public int Count { get; set; }

        [DisplayName("Средний балл")]
        public double Average { get; set; }
    }
}
