// Stand-in for the application server: IntegrationService (the export of the OU's pupils and workers, and for ProverimCom).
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

        /// <summary>
        /// The OU's pupils in classes on that date, as UTF-8 tab-separated lines: a line
        /// "student" with id, name parts, class type and letter, then a line "lesson" with its id,
        /// subject, lesson type and group for each lesson one of the pupil's groups takes.
        /// </summary>
        public byte[] ExportForProverim(DateTime date)
        {
            var lines = new List<string> { "date\t" + date.ToString("yyyy-MM-dd") };
            foreach (var s in Data.Students.Where(s => s.OuId == Data.OuId && s.SchoolClassId != null && !s.IsNew && s.Group == null)
                .OrderBy(s => s.Student.Fio))
            {
                var c = Data.SchoolClasses.Single(r => r.SchoolClass.Id == s.SchoolClassId).SchoolClass;
                var fio = (s.Student.Fio + "  ").Split(' ');
                lines.Add(string.Join("\t", "student", s.Student.Id, fio[0], fio[1], fio[2], c.ClassType, c.Letter));
                var groups = Data.StudentGroups.Where(g => g.SchoolClassId == c.Id && (g.IsDefault || g.StudentIds.Contains(s.Student.Id))).ToList();
                foreach (var l in Data.ClassLessons(c.Id))
                {
                    var g = groups.FirstOrDefault(r => l.Groups.Any(x => x.Id == r.Id));
                    if (g != null) lines.Add(string.Join("\t", "lesson", l.Id, l.Subject.Subject, l.LessonType, g.Name));
                }
            }
            return System.Text.Encoding.UTF8.GetBytes(string.Join("\n", lines) + "\n");
        }

        // Members nothing calls yet.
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
