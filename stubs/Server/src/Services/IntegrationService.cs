// Stand-in for the application server: IntegrationService (so far the export of the OU's pupils).
using Contracts;
using Contracts.DTO.ProverimCom;
using Contracts.DTO.StudersPad;
using Contracts.Services;
using System.Collections.Generic;
using System;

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
        public string[] ExportWorkers() { throw new NotSupportedException(); }
        public IList<ConflictingStudentMark> ImportMarksFromProverimCom(ConflictingStudent student) { throw new NotSupportedException(); }
        public bool ImportMarksFromProverimCom(ConflictingStudentMark studentMark) { throw new NotSupportedException(); }
    }
}
