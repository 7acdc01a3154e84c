// Stand-in for the application server: IntegrationService (the export of the OU's pupils and workers, and the exchange with ProverimCom: export and import).
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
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

        /// <summary>
        /// Matches a pupil of an import file to a pupil of the OU in a class (those in
        /// excludeStudents left out): the one with his id and name, else the only one with his name
        /// in a class of his. Without a match, the conflict says why; every pupil left is a variant.
        /// </summary>
        public ConflictingStudent CheckImportProverimComStudent(ConflictingStudent student, IList<long> excludeStudents)
        {
            var candidates = Data.Students.Where(s => s.OuId == Data.OuId && s.SchoolClassId != null && !s.IsNew && s.Group == null
                    && !excludeStudents.Contains(s.Student.Id))
                .Select(s =>
                {
                    var c = Data.SchoolClass(s.SchoolClassId.Value).SchoolClass;
                    var fio = (s.Student.Fio + "  ").Split(' ');
                    return new StudentVariant {Id = s.Student.Id, Fio = new Fio(fio[0], fio[1], fio[2]), ClassType = c.ClassType, SchoolClassLetter = c.Letter};
                }).ToList();
            var file = student.Student;
            var sameName = candidates.Where(v => Equals(v.Fio, file.Fio)).ToList();
            var sameClass = sameName.Where(v => v.ClassType == file.ClassType && v.SchoolClassLetter == file.SchoolClassLetter).ToList();
            student.Solution = sameName.FirstOrDefault(v => v.Id == file.Id) ?? (sameClass.Count == 1 ? sameClass[0] : null);
            student.Conflict = student.Solution != null ? null
                : sameName.Count == 0 ? "Ученик не найден в ОУ"
                : string.Format("Учеников с такими ФИО: {0}", sameName.Count);
            student.Variants = candidates.Where(v => v != student.Solution).ToList();
            return student;
        }

        /// <summary>
        /// Matches the lessons of each matched pupil of an import file to the lessons his groups
        /// take: the same lesson, else the only one left of its subject and type. Without a match,
        /// the conflict says why; the pupil's lessons left are the variants.
        /// </summary>
        public IList<ConflictingStudent> CheckImportProverimComLesson(IList<ConflictingStudent> students)
        {
            var types = new DictionaryService().GetEnum<LessonType, LessonTypeEx>();
            foreach (var student in students)
            {
                var s = Data.Students.Single(r => r.Student.Id == student.Solution.Id);
                var groups = Data.StudentGroups.Where(g => g.SchoolClassId == s.SchoolClassId && (g.IsDefault || g.StudentIds.Contains(s.Student.Id))).ToList();
                var left = new List<LessonVariant>();
                foreach (var l in Data.ClassLessons(s.SchoolClassId.Value))
                {
                    var g = groups.FirstOrDefault(r => l.Groups.Any(x => x.Id == r.Id));
                    if (g != null)
                        left.Add(new LessonVariant {Id = l.Id, Subject = l.Subject.Subject, LessonType = types.First(t => t.Key == l.LessonType), Group = g.Name});
                }
                foreach (var lesson in student.Lessons)
                {
                    lesson.Lesson.LessonType = types.First(t => t.Key == lesson.Lesson.LessonType.Key);
                    lesson.Solution = left.FirstOrDefault(v => v == lesson.Lesson);
                    left.Remove(lesson.Solution);
                }
                foreach (var lesson in student.Lessons.Where(r => r.Solution == null))
                {
                    var same = left.Where(v => v.Subject == lesson.Lesson.Subject && Equals(v.LessonType, lesson.Lesson.LessonType)).ToList();
                    lesson.Solution = same.Count == 1 ? same[0] : null;
                    left.Remove(lesson.Solution);
                    lesson.Conflict = lesson.Solution != null ? null : same.Count == 0 ? "Занятие не найдено" : string.Format("Занятий этого предмета: {0}", same.Count);
                }
                foreach (var lesson in student.Lessons)
                    lesson.Variants = left.ToList();
            }
            return students;
        }

        /// <summary>
        /// Saves the marks of the pupil's matched lessons that are not ignored, where the pupil has
        /// no mark of that period or the same one; those that differ from his mark come back.
        /// </summary>
        public IList<ConflictingStudentMark> ImportMarksFromProverimCom(ConflictingStudent student)
        {
            var conflicts = new List<ConflictingStudentMark>();
            var types = new DictionaryService().GetEnum<StandardMarkType, StandardMarkTypeEx>();
            foreach (var lesson in student.Lessons.Where(l => l.Solution != null && !l.Ignore))
                foreach (var mark in lesson.Marks.Where(m => m.Value != MarkValue.EmptyMark))
                {
                    var old = Data.Marks.FirstOrDefault(m => m.LessonId == lesson.Solution.Id && m.StudentId == student.Solution.Id && m.Key == (long)mark.MarkType);
                    if (old == null)
                        Data.Marks.Add(new ServerData.MarkRecord {LessonId = lesson.Solution.Id, StudentId = student.Solution.Id, Key = (long)mark.MarkType, Value = mark.Value});
                    else if (old.Value != mark.Value)
                        conflicts.Add(new ConflictingStudentMark
                        {
                            StudentId = student.Solution.Id, LessonId = lesson.Solution.Id, MarkType = mark.MarkType, OldValue = old.Value, NewValue = mark.Value,
                            StudentText = student.Solution.ToString(), LessonText = lesson.Solution.ToString(),
                            MarkTypeText = types.Where(t => t.Key == mark.MarkType).Select(t => t.Text).FirstOrDefault() ?? mark.MarkType.ToString()
                        });
                }
            return conflicts;
        }

        /// <summary>
        /// Puts the mark in place of the pupil's mark of that lesson and period; false when the
        /// lesson or the pupil is gone.
        /// </summary>
        public bool ImportMarksFromProverimCom(ConflictingStudentMark studentMark)
        {
            if (!Data.AllLessons().Any(p => p.Value.Id == studentMark.LessonId) || !Data.Students.Any(s => s.Student.Id == studentMark.StudentId))
                return false;
            Data.Marks.RemoveAll(m => m.LessonId == studentMark.LessonId && m.StudentId == studentMark.StudentId && m.Key == (long)studentMark.MarkType);
            Data.Marks.Add(new ServerData.MarkRecord {LessonId = studentMark.LessonId, StudentId = studentMark.StudentId, Key = (long)studentMark.MarkType, Value = studentMark.NewValue});
            return true;
        }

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
