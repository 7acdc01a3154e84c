// Stand-in for the application server: MarkService, the pupils' marks and absences in a lesson.
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.ProverimCom;
using Contracts.DTO.StudyPlan;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Server.Services
{
    public class MarkService : ServiceBase, IMarkService
    {
        private static readonly Dictionary<StudyPeriodType, StandardMarkType[]> Periods = new Dictionary<StudyPeriodType, StandardMarkType[]>
            {
                {StudyPeriodType.Quarter, new[] {StandardMarkType.FirstQuarter, StandardMarkType.SecondQuarter, StandardMarkType.ThirdQuarter, StandardMarkType.FourthQuarter}},
                {StudyPeriodType.Semestr, new[] {StandardMarkType.FirstSemestr, StandardMarkType.SecondSemestr}},
                {StudyPeriodType.Trimestr, new[] {StandardMarkType.FirstTrimestr, StandardMarkType.SecondTrimestr, StandardMarkType.ThirdTrimestr}}
            };

        /// <summary>
        /// The pupils of the class whom the lesson's groups hold.
        /// </summary>
        public DtoSchoolClassMarks GetMarksForSchoolClass(long schoolClassId, long lessonId)
        {
            var lesson = Data.AllLessons().Single(p => p.Value.Id == lessonId).Value;
            var students = lesson.Groups.Select(g => Data.StudentGroup(g.Id)).Where(g => g.SchoolClassId == schoolClassId)
                .SelectMany(g => Data.GroupStudents(g)).Select(s => s.Student).Distinct();
            return Marks(lessonId, schoolClassId, Data.SchoolClass(schoolClassId).Properties.StudyPeriodType, students);
        }

        public DtoSchoolClassMarks GetMarksForExternLesson(long lessonId)
        {
            var lesson = (DtoExternLesson)Data.AllLessons().Single(p => p.Value.Id == lessonId).Value;
            return Marks(lessonId, 0, StudyPeriodType.Quarter, lesson.Students.Select(s => Data.Students.Single(x => x.Student.Id == s.Id).Student));
        }

        private static DtoSchoolClassMarks Marks(long lessonId, long schoolClassId, StudyPeriodType periodType, IEnumerable<DtoStudent> students)
        {
            var types = Periods[periodType].Concat(new[] {StandardMarkType.Year})
                .Select(t => new DtoMarkType {Id = (long)t, LessonId = lessonId, StandardMarkType = t, ShortText = Data.EnumText("StandardMarkType", t.ToString())})
                .Concat(Data.MarkTypes.Where(t => t.LessonId == lessonId)).ToList();
            return new DtoSchoolClassMarks
                {
                    LessonId = lessonId,
                    SchoolClassId = schoolClassId,
                    StudyPeriodType = periodType,
                    Marks = students.OrderBy(s => s.Fio).Select(s => new DtoStudentWithMarks
                        {
                            StudentId = s.Id,
                            StudentFio = s.Fio,
                            StudyPeriodType = periodType,
                            Marks = types.ToDictionary(t => t.Id, t => new DtoStudentMark
                                {
                                    Caption = t.ShortText, DtoMarkType = t,
                                    Value = Data.Marks.Where(m => m.LessonId == lessonId && m.StudentId == s.Id && m.Key == t.Id)
                                        .Select(m => m.Value).DefaultIfEmpty(MarkValue.EmptyMark).First()
                                }),
                            Absences = Periods[periodType].ToDictionary(t => t, t => Absences(lessonId, s.Id, t))
                        }).ToList()
                };
        }

        private static Dictionary<AbsenceType, int> Absences(long lessonId, long studentId, StandardMarkType period)
        {
            Dictionary<AbsenceType, int> absences;
            var key = lessonId + "/" + studentId + "/" + period;
            if (!Data.Absences.TryGetValue(key, out absences))
                Data.Absences[key] = absences = Enum.GetValues(typeof(AbsenceType)).Cast<AbsenceType>().ToDictionary(a => a, a => 0);
            return absences;
        }

        /// <summary>
        /// Keeps the marks and absences; a lesson's new mark type (a negative key) gets its id, a
        /// type no longer in the list goes with its marks.
        /// </summary>
        public void SaveMarksForSchoolClass(DtoSchoolClassMarks dto)
        {
            var lessonId = dto.LessonId;
            var keptTypes = dto.Marks.SelectMany(s => s.Marks.Values).Select(m => m.DtoMarkType).Where(t => !t.StandardMarkType.IsStandard())
                .Distinct().ToList();
            var removed = Data.MarkTypes.Where(t => t.LessonId == lessonId && keptTypes.All(k => k.Id != t.Id)).Select(t => t.Id).ToList();
            Data.MarkTypes.RemoveAll(t => removed.Contains(t.Id));
            Data.Marks.RemoveAll(m => m.LessonId == lessonId && removed.Contains(m.Key));
            var ids = new Dictionary<long, long>();
            foreach (var type in keptTypes.Where(t => t.Id < 0))
            {
                ids[type.Id] = Data.NewId();
                Data.MarkTypes.Add(new DtoMarkType {Id = ids[type.Id], LessonId = lessonId, ShortText = type.ShortText, Description = type.Description,
                    StandardMarkType = StandardMarkType.NotStandard});
            }
            foreach (var student in dto.Marks)
            {
                foreach (var mark in student.Marks)
                {
                    long key = ids.ContainsKey(mark.Key) ? ids[mark.Key] : mark.Key;
                    Data.Marks.RemoveAll(m => m.LessonId == lessonId && m.StudentId == student.StudentId && m.Key == key);
                    if (mark.Value.Value != MarkValue.EmptyMark)
                        Data.Marks.Add(new ServerData.MarkRecord {LessonId = lessonId, StudentId = student.StudentId, Key = key, Value = mark.Value.Value});
                }
                foreach (var period in student.Absences)
                    Data.Absences[lessonId + "/" + student.StudentId + "/" + period.Key] = period.Value;
            }
        }

        /// <summary>
        /// For each lesson of the OU's study plans with grades of that type: its class, subject,
        /// the number of grades 1 to 5 and their average.
        /// </summary>
        public IList<ProverimComStat> GetMarksStat(StandardMarkType standardMarkType)
        {
            var text = new DictionaryService().GetEnum<StandardMarkType, StandardMarkTypeEx>()
                .Where(t => t.Key == standardMarkType).Select(t => t.Text).FirstOrDefault() ?? standardMarkType.ToString();
            var result = new List<ProverimComStat>();
            foreach (var lesson in Data.AllLessons().Where(p => p.Key.OuId == Data.OuId).Select(p => p.Value))
            {
                var marks = Data.Marks.Where(m => m.LessonId == lesson.Id && m.Key == (long)standardMarkType
                    && m.Value >= MarkValue.One && m.Value <= MarkValue.Five).Select(m => (int)m.Value).ToList();
                if (marks.Count == 0) continue;
                var group = Data.StudentGroups.FirstOrDefault(g => lesson.Groups.Any(x => x.Id == g.Id));
                var schoolClass = group == null ? null : Data.SchoolClasses.FirstOrDefault(c => c.SchoolClass.Id == group.SchoolClassId);
                result.Add(new ProverimComStat
                {
                    SchoolClass = schoolClass == null ? "" : schoolClass.SchoolClass.Title,
                    Subject = lesson.Subject.Subject,
                    MarkType = text,
                    Count = marks.Count,
                    Average = Math.Round(marks.Average(), 2)
                });
            }
            return result;
        }
    }
}
