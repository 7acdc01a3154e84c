/*
 * Integer counts for table 4 of the Sv1 report: attestats, including extern ones, pupils with
 * none, EGE participation and passes in mathematics and Russian, exam grants and the Finished45 to
 * Finished16 series. It only holds data, and no value here is derived from another.
 */
using System;

namespace Contracts.DTO.Reports2009.Sv1
{
    [Serializable]
    public class DtoSv1Table4
    {
        public int BasicAttestat { get; set; }
        public int ExternBasicAttestat { get; set; }
        public int FullAttestat { get; set; }
        public int ExternFullAttestat { get; set; }
        public int NoAttestat { get; set; }

        public int EgeMath { get; set; }
        /// <summary>
        /// Each pass count is stored apart from its participant count, and nothing here keeps it
        /// below that count.
        /// </summary>
        public int EgeMathPassed { get; set; }
        public int EgeRussian { get; set; }
        public int EgeRussianPassed { get; set; }
        public int EgeTotal { get; set; }

        public int ExamGrantedTotal { get; set; }

        public int Finished45 { get; set; }
        public int Finished6 { get; set; }
        public int Finished7 { get; set; }
        public int Finished8 { get; set; }
        public int Finished9 { get; set; }
        public int Finished10 { get; set; }
        public int Finished11 { get; set; }
        public int Finished12 { get; set; }
        public int Finished13 { get; set; }
        public int Finished14 { get; set; }
        public int Finished15 { get; set; }
        public int Finished16 { get; set; }
    }
}
