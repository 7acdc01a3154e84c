/*
 * Carries the data of the 83-RIK form as plain serializable objects. Rik83Data groups three lists
 * of Rik83Row, one Rik83Property of counters and a list of per-worker Rik83Stat records. The only
 * logic in these types is Rik83Stat.ToString. ReportType on Rik83Data is stored rather than fixed,
 * so the producer must set it.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.Rik83
{
    [Serializable]
    public class Rik83Data : DtoMuoReport
    {
        public override ReportType ReportType { get; set; }

        // Данные для формы 83-РИК. Вкладка "Установочные данные"
        public List<Rik83Row> T1 { get; set; }

        // Данные для формы 83-РИК. Вкладка "Информация о кадрах"
        public List<Rik83Row> T2 { get; set; }

        // Данные для формы 83-РИК. Вкладка "Информация о кадрах". Раздел 3
        public List<Rik83Row> T3 { get; set; }

        public Rik83Property OtherStats { get; set; }

        public List<Rik83Stat> WorkerStats { get; set; }

    }

    [Serializable]
    public class Rik83Property
    {
        public int BaseInformaticWorker { get; set; }

        public int LogopedWorker { get; set; }

        public int PsychologWorker { get; set; }

        public int SocyalWorker { get; set; }

        public int AddEducationWorker { get; set; }
    }

    [Serializable]
    public class Rik83Stat
    {
        public string Fio { get; set; }

        public bool OnlyNotRussian { get; set; }

        public bool IsDirected { get; set; }

        public long Razriad { get; set; }

        public string TypeOu { get; set; }

        public string Stavka { get; set; }

        public string TeacherProfile { get; set; }

        public string ProfileSubject { get; set; }

        public long WorkerId { get; set; }

        public bool IsObjTeacher { get; set; }

        public int MaxClass { get; set; }

        public int PedStaz { get; set; }

        public EducationType Education { get; set; }

        public string EducationText { get; set; }

        public int Vozrast { get; set; }

        public Sex Sex { get; set; }

        /// <summary>
        /// Subjects takes no part in ToString and stays null unless the producer assigns a list.
        /// </summary>
        public List<string> Subjects { get; set; }

        public override string ToString()
        {
            // Joins Fio, Stavka, TeacherProfile and ProfileSubject with tab characters, and a null
            // field becomes an empty segment: Fio "A" with the other three null gives "A\t\t\t".
            return string.Format("{0}\t{1}\t{2}\t{3}", Fio,
               Stavka, TeacherProfile,
                ProfileSubject);
        }
    }
}
