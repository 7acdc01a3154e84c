// Stand-in for the application server: IntegrationService (so far the export of the OU's pupils).
using Contracts;
using Contracts.DTO.ProverimCom;
using Contracts.DTO.StudersPad;
using Contracts.Services;
using System.Collections.Generic;
using System;
using System.Linq;

namespace Server.Services
{
    public class IntegrationService : ServiceBase, IIntegrationService
    {
        /// <summary>
        /// The OU's pupils, a line each with tabs between the fields, under a line of captions.
        /// </summary>
        public string[] ExportStudents()
        {
            var lines = new List<string> {"Фамилия\tИмя\tОтчество\tДата рождения\tКласс"};
            foreach (var item in new StudentService().GetStudentListByType(StudentType.InOu))
                lines.Add(string.Join("\t", item.Fio.Family, item.Fio.Name, item.Fio.Surname, item.ShortDate, item.ClassOrYear));
            return lines.ToArray();
        }

        // Members nothing calls yet.
        public byte[] ExportForProverim(DateTime date) { throw new NotSupportedException(); }
        public ConflictingStudent CheckImportProverimComStudent(ConflictingStudent student, IList<long> excludeStudents) { throw new NotSupportedException(); }
        public IList<ConflictingStudent> CheckImportProverimComLesson(IList<ConflictingStudent> students) { throw new NotSupportedException(); }
        public IList<ConflictingStudentMark> ImportMarksFromProverimCom(ConflictingStudent student) { throw new NotSupportedException(); }
        public bool ImportMarksFromProverimCom(ConflictingStudentMark studentMark) { throw new NotSupportedException(); }

        /// <summary>
        /// The OU's staff as tab-separated lines under a header: personnel number, name parts,
        /// birth date and post; dismissed workers left out.
        /// </summary>
        public string[] ExportWorkers()
        {
            var lines = new List<string> { "Табельный номер\tФамилия\tИмя\tОтчество\tДата рождения\tДолжность" };
            lines.AddRange(Data.Workers.Where(w => w.OuId == Data.OuId && !w.Dismissed)
                .OrderBy(w => w.Worker.Fio.LongFio)
                .Select(w => string.Join("\t", new[] { w.Worker.TabelNumber, w.Worker.Fio.Family, w.Worker.Fio.Name, w.Worker.Fio.Surname,
                    w.BirthDate == null ? "" : w.BirthDate.Value.ToString("dd.MM.yyyy"), w.JobTitle ?? "" })));
            return lines.ToArray();
        }
    }
}
