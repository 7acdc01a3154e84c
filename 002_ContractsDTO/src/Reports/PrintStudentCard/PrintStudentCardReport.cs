/*
 * Data for a printed student card: pupil details, organisation details, parents, addresses,
 * electives, awards, and mark and absence tables. The report type is fixed to PrintStudentCard,
 * and its setter ignores any value. Twelve read-only properties expose the table column titles by
 * index, giving fixed names for positions 0 to 11 of the TabelTitles list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.PrintStudentCard
{
    [Serializable]
    public class PrintStudentCardReport : DtoReport
    {
        // информация по обучающемуся
        public Fio Fio { get; set; }
        public DtoDocument BirthCertificate { get; set; }
        public string Sex { get; set; }
        public string LkNumber { get; set; }
        public string BirthDate { get; set; }
        // образовательное учреждение
        public string OuName { get; set; }
        public string OuAddress { get; set; }
        public string ClassText { get; set; }
        public string ClassInDate { get; set; }
        public IList<DtoParentLight> Parents { get; set; }
        public IList<string> Addresses { get; set; }
        public IList<DtoFacultativ> Facultativs { get; set; }
        public IList<DtoAward> Awards { get; set; }
        public string OutInfo { get; set; }
        public IList<DtoStudentCardMark> Marks { get; set; }
        public IList<DtoStudentCardMark> Absence { get; set; }
        public IList<string> TabelTitles { get; set; }


        public override ReportType ReportType { get { return ReportType.PrintStudentCard; } set{} }

        /// <summary>
        /// Positions past the end of TabelTitles read as empty strings. For example, with three
        /// titles, TabelTitles0 to TabelTitles2 return them and TabelTitles3 to TabelTitles11
        /// return String.Empty.
        /// </summary>
        public string TabelTitles0 { get { return GetTabelTitle(0); } }
        public string TabelTitles1 { get { return GetTabelTitle(1); } }
        public string TabelTitles2 { get { return GetTabelTitle(2); } }
        public string TabelTitles3 { get { return GetTabelTitle(3); } }
        public string TabelTitles4 { get { return GetTabelTitle(4); } }
        public string TabelTitles5 { get { return GetTabelTitle(5); } }
        public string TabelTitles6 { get { return GetTabelTitle(6); } }
        public string TabelTitles7 { get { return GetTabelTitle(7); } }
        public string TabelTitles8 { get { return GetTabelTitle(8); } }
        public string TabelTitles9 { get { return GetTabelTitle(9); } }
        public string TabelTitles10 { get { return GetTabelTitle(10); } }
        public string TabelTitles11 { get { return GetTabelTitle(11); } }

        private string GetTabelTitle(int n)
        {
            // TabelTitles must be assigned before any of these getters runs. Only the upper bound
            // is checked, because n is always between 0 and 11 here.
            if (TabelTitles.Count <= n)
            {
                return String.Empty;
            }
            return TabelTitles[n];
        }

    }
}
