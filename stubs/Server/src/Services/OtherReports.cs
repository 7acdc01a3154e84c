// Stand-in for the application server: ReportService, the other reports (Типовые запросы) that the
// client's OtherReportViewPresenter asks for, computed from the data file: the subject teacher's and
// the class master's marks, the class masters, the results of a study period, the pupils of the EGE
// and of another test, and, by their parameters, the workers' ages at a date (WorkerAge), the pupils
// entered in a period (EnteredList, from the published orders) and the disabled pupils (InvalidsList).
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.DTO.Reports;
using Contracts.DTO.Reports.ClassMaster;
using Contracts.DTO.Reports.ClassRuk;
using Contracts.DTO.Reports.Ege;
using Contracts.DTO.Reports.InOutLists;
using Contracts.DTO.Reports.InvalidsList;
using Contracts.DTO.Reports.StudyPeriodResult;
using Contracts.DTO.Reports.SubjectTeacher;
using Contracts.DTO.Reports.WorkerAge;
using Contracts.DTO.StudyPlan;
using Contracts.Exceptions;

namespace Server.Services
{
    public partial class ReportService
    {
        public DtoReport GenerateDateReport(ReportType reportType, IList<DtoOu> ouList, DateTime date)
        {
            if (reportType != ReportType.WorkerAge)
                throw NotComputed(reportType);
            return WorkerAge(ouList, date);
        }

        public DtoReport GeneratePeriodReport(ReportType reportType, IList<DtoOu> ouList, DateTime beginDate, DateTime endDate)
        {
            if (reportType != ReportType.EnteredList)
                throw NotComputed(reportType);
            return EnteredList(ouList, beginDate.Date, endDate.Date);
        }

        public DtoReport GenerateOtherReport(ReportType reportType, IList<DtoOu> dtoOuList, long studyYearId)
        {
            if (reportType != ReportType.InvalidsList)
                throw NotComputed(reportType);
            return InvalidsList(dtoOuList, studyYearId);
        }

        internal static IxmenexException NotComputed(ReportType reportType)
        {
            return new IxmenexException(string.Format("Отчет '{0}' сервер-заглушка не рассчитывает", Data.EnumText("ReportType", reportType.ToString())));
        }

        /// <summary>The teacher's lessons of the date's study year, a line for each group they teach: its pupils'
        /// marks of the type, and the total; the pupils not attested are listed with the reason.</summary>
        public DtoReport GenerateSubjectTeacherReport(long workerId, StandardMarkType standardMarkType, DateTime date)
        {
            var period = Data.EnumText("StandardMarkType", standardMarkType.ToString());
            var lines = new List<SubjectTeacherReportData>();
            var neatt = new List<SubjectTeacherReportData2>();
            var all = new List<MarkValue>();
            foreach (var lesson in TeacherLessons(workerId, YearOf(date)))
                foreach (var group in lesson.Groups.Select(g => Data.StudentGroup(g.Id)))
                {
                    var classGroup = Data.SchoolClass(group.SchoolClassId).SchoolClass.Title + (group.IsDefault ? string.Empty : " " + group.Name);
                    var pupils = Data.GroupStudents(group).OrderBy(s => s.Student.Fio).ToList();
                    var marks = pupils.Select(s => Mark(lesson.Id, s.Student.Id, standardMarkType)).ToList();
                    lines.Add(MarksLine(classGroup, lesson.Subject.Subject, period, marks));
                    all.AddRange(marks);
                    neatt.AddRange(pupils.Select((s, i) => new {Pupil = s, Mark = marks[i]}).Where(x => x.Mark >= MarkValue.NotPassedBySickness)
                        .Select((x, i) => new SubjectTeacherReportData2
                            {
                                Number = neatt.Count + i + 1, Fio = x.Pupil.Student.Fio, ClassGroup = classGroup, Subjects = lesson.Subject.Subject,
                                Reason = Data.EnumText("MarkValue", x.Mark.ToString())
                            }).ToList());
                }
            var total = MarksLine("Итого", string.Empty, period, all);
            total.IsTotalLine = true;
            lines.Add(total);
            return new SubjectTeacherReportSerializableData
                {
                    Fio = Data.Workers.Single(w => w.Worker.WorkerId == workerId).Worker.Fio.LongFio, Period = period,
                    ReportData = lines, NeattReportData = neatt
                };
        }

        /// <summary>The lessons the teacher gives to groups in the study year's plans.</summary>
        internal static IEnumerable<DtoLessonInStudyPlan> TeacherLessons(long workerId, DtoStudyYear year)
        {
            return Data.AllLessons().Where(p => p.Key.StudyYearId == year.Id && p.Value.Teacher != null && p.Value.Teacher.Id == workerId)
                .Select(p => p.Value);
        }

        /// <summary>The lessons of the class that the pupil's groups take.</summary>
        private static IEnumerable<DtoLessonInStudyPlan> PupilLessons(long schoolClassId, long studentId)
        {
            return Data.ClassLessons(schoolClassId).Where(l => l.Groups.Any(g => Data.GroupStudents(Data.StudentGroup(g.Id)).Any(s => s.Student.Id == studentId)));
        }

        private static MarkValue Mark(long lessonId, long studentId, StandardMarkType type)
        {
            return Data.Marks.Where(m => m.LessonId == lessonId && m.StudentId == studentId && m.Key == (long)type)
                .Select(m => m.Value).DefaultIfEmpty(MarkValue.EmptyMark).First();
        }

        /// <summary>A share of the whole in per cent, to a tenth.</summary>
        private static double Percent(int part, int whole)
        {
            return whole == 0 ? 0 : Math.Round(100.0 * part / whole, 1);
        }

        /// <summary>The pupils' marks counted: progress is the share of pupils with 3 to 5, quality with 4 or 5.</summary>
        private static SubjectTeacherReportData MarksLine(string classGroup, string subject, string period, IList<MarkValue> marks)
        {
            Func<MarkValue, int> count = value => marks.Count(m => m == value);
            var grades = marks.Where(m => m >= MarkValue.One && m <= MarkValue.Five).Select(m => (int)m).ToList();
            return new SubjectTeacherReportData
                {
                    ClassGroup = classGroup, Subject = subject, Period = period, Total = marks.Count,
                    Attest5 = count(MarkValue.Five), Attest4 = count(MarkValue.Four), Attest3 = count(MarkValue.Three),
                    Attest2 = count(MarkValue.Two) + count(MarkValue.One),
                    NotPassedBySickness = count(MarkValue.NotPassedBySickness), NotPassedWithReason = count(MarkValue.NotPassedWithReason),
                    NotPassedWithoutReason = count(MarkValue.NotPassedWithoutReason), NotPassedCauseNotUsed = count(MarkValue.NotPassedCauseNotUsed),
                    AvgMark = grades.Count == 0 ? 0 : Math.Round(grades.Average(), 2),
                    ProgressPercent = Percent(grades.Count(g => g >= 3), marks.Count),
                    QualityPercent = Percent(grades.Count(g => g >= 4), marks.Count)
                };
        }

        /// <summary>The OU's classes of the date's study year that have a class master, a line for each class, or for
        /// each master with his classes when grouped; signed by the worker of the signer's post.</summary>
        public DtoReport GenerateClassRukReport(bool group, long? signerStavkaId, DateTime date)
        {
            var year = YearOf(date);
            var classes = Data.SchoolClasses.Where(c => c.OuId == Data.OuId && c.StudyYearId == year.Id && c.Properties.ClassMaster != null)
                .OrderBy(c => c.SchoolClass.ClassType).ThenBy(c => c.SchoolClass.Letter);
            // The stand-in's signers hold the post of their worker's id (WorkerService.GetSigners).
            var signer = Data.Workers.FirstOrDefault(w => w.Worker.WorkerId == signerStavkaId);
            return new ClassRukReportData
                {
                    OuName = Data.Ous.Single(o => o.Id == Data.OuId).Name,
                    Fio = signer != null ? signer.Worker.Fio.LongFio : string.Empty,
                    Job = signer != null ? signer.JobTitle : string.Empty,
                    Now = date.ToString("dd.MM.yyyy"),
                    InfoList = classes.GroupBy(c => group ? c.Properties.ClassMaster.WorkerId : c.SchoolClass.Id).Select(g => new ClassRukInfo
                        {
                            RegNumber = g.First().Properties.ClassMaster.TabelNumber,
                            Fio = g.First().Properties.ClassMaster.Fio.LongFio,
                            Classes = string.Join(", ", g.Select(c => c.SchoolClass.Title)),
                            QuantityOfStudent = g.Sum(c => Data.ClassStudents(c.SchoolClass.Id).Count())
                        }).ToList()
                };
        }

        /// <summary>The class's pupils with their marks of the type in each lesson of the class, and each lesson's
        /// average grade.</summary>
        public DtoReport GenerateClassMasterReport(long schoolClassId, StandardMarkType standardMarkType)
        {
            var lessons = Data.ClassLessons(schoolClassId).ToList();
            var pupils = Data.ClassStudents(schoolClassId).OrderBy(s => s.Student.Fio).ToList();
            Func<DtoLessonInStudyPlan, string> average = l =>
                {
                    var grades = pupils.Select(s => Mark(l.Id, s.Student.Id, standardMarkType)).Where(m => m >= MarkValue.One && m <= MarkValue.Five).ToList();
                    return l.Subject.Subject + ": " + (grades.Count == 0 ? "-" : Math.Round(grades.Average(m => (int)m), 2).ToString());
                };
            return new ClassMasterReportData
                {
                    Class = Data.SchoolClass(schoolClassId).SchoolClass.Title,
                    StudyPeriod = Data.EnumText("StandardMarkType", standardMarkType.ToString()),
                    Subjects = new ClassMasterReportData.TT {Info = lessons.Select(l => l.Subject.Subject).ToList()},
                    Table = pupils.Select((s, i) => new ClassMasterStudentInfo
                        {
                            Number = (i + 1).ToString("00"), Fio = s.Student.Fio,
                            Info = new ClassMasterStudentInfo.TT
                                {
                                    Info = lessons.Select(l => new KeyValuePair<string, string>(l.Subject.Subject, Mark(l.Id, s.Student.Id, standardMarkType).ToStringValue())).ToList()
                                }
                        }).ToList(),
                    Total = new ClassMasterReportData.TT {Info = lessons.Select(average).ToList()}
                };
        }

        /// <summary>The pupils of the OUs' classes of the date's study year by grade and the total: a pupil with a mark
        /// "not attested" counts by its reason, else with grades of the type in his lessons he is attested, an excellent
        /// pupil (all 5), a good one (all 4 or 5) or one with a 2 (or 1). Progress is the share of the attested without a
        /// 2, quality that of the excellent and good ones.</summary>
        public DtoReport GenerateStudyPeriodResultReport(IList<DtoOu> ouList, DateTime date, StandardMarkType standardMarkType)
        {
            var rows = new List<StudyPeriodResultInfo>();
            foreach (var grade in Classes(ouList, YearOf(date)).GroupBy(c => c.SchoolClass.Number).OrderBy(g => g.Key))
            {
                var row = new StudyPeriodResultInfo {ClassType = grade.Key + " класс"};
                foreach (var schoolClass in grade)
                    foreach (var pupil in Data.ClassStudents(schoolClass.SchoolClass.Id))
                    {
                        var id = pupil.Student.Id;
                        var marks = PupilLessons(schoolClass.SchoolClass.Id, id)
                            .Select(l => Mark(l.Id, id, standardMarkType)).Where(m => m != MarkValue.EmptyMark).ToList();
                        var grades = marks.Where(m => m >= MarkValue.One && m <= MarkValue.Five).ToList();
                        row.Total++;
                        if (marks.Contains(MarkValue.NotPassedBySickness)) row.NotPassedBySickness++;
                        else if (marks.Contains(MarkValue.NotPassedWithReason)) row.NotPassedWithReason++;
                        else if (marks.Contains(MarkValue.NotPassedWithoutReason)) row.NotPassedWithoutReason++;
                        else if (grades.Count > 0)
                        {
                            row.Attest++;
                            if (grades.All(m => m == MarkValue.Five)) row.Students5++;
                            else if (grades.All(m => m >= MarkValue.Four)) row.Students4++;
                            if (grades.Any(m => m <= MarkValue.Two)) row.Students2++;
                        }
                    }
                rows.Add(row);
            }
            var total = rows.Sum();
            total.ClassType = "Всего";
            foreach (var row in rows.Concat(new[] {total}))
            {
                row.ProgressPercent = Percent(row.Attest - row.Students2, row.Total);
                row.QualityPercent = Percent(row.Students5 + row.Students4, row.Total);
            }
            return new StudyPeriodResultReportData {StudyPeriod = Data.EnumText("StandardMarkType", standardMarkType.ToString()), Info = rows, Total = total};
        }

        /// <summary>The pupils of the OUs taking the graduates' tests (the EGE).</summary>
        public DtoReport GenerateEgeReport(IList<DtoOu> ouList, bool bySubject)
        {
            return TestReport(ReportType.EgeReport, ouList, bySubject, Data.Tests.Where(t => t.Test.ParticipantsType.Key == TestParticipantsType.GraduateFullSchool));
        }

        public DtoReport GenerateOtherTestReport(IList<DtoOu> ouList, bool bySubject, long testId)
        {
            return TestReport(ReportType.OtherTestReport, ouList, bySubject, Data.Tests.Where(t => t.Test.Id == testId));
        }

        /// <summary>The OUs' pupils taking the tests, each with his subjects and marks (where given), by subject or
        /// all in one list; and each OU's count of pupils by subject.</summary>
        private static DtoEgeReport TestReport(ReportType type, IList<DtoOu> ouList, bool bySubject, IEnumerable<ServerData.TestRecord> tests)
        {
            var ids = tests.Select(t => t.Test.Id).ToList();
            var ous = ouList.Select(o => o.Id).ToList();
            Func<ServerData.TestParticipantRecord, ServerData.StudentRecord> pupil = p => Data.Students.Single(s => s.Student.Id == p.StudentId);
            Func<ServerData.TestParticipantRecord, string> subject = p => Data.EgeSubjects.Single(s => s.Id == p.SubjectId).Text;
            var participants = Data.TestParticipants.Where(p => ids.Contains(p.TestId) && ous.Contains(pupil(p).OuId)).ToList();
            var subjects = participants.Select(subject).Distinct().OrderBy(s => s).ToList();
            Func<IEnumerable<ServerData.TestParticipantRecord>, IList<DtoEgeReportStudent>> students = list => list.GroupBy(p => p.StudentId).Select(g =>
                {
                    var record = pupil(g.First());
                    var schoolClass = Data.SchoolClasses.FirstOrDefault(c => c.SchoolClass.Id == record.SchoolClassId);
                    return new DtoEgeReportStudent
                        {
                            Fio = record.Student.Fio,
                            BirthDate = record.Student.BirthDate.HasValue ? record.Student.BirthDate.Value.ToString("dd.MM.yyyy") : string.Empty,
                            Passport = (g.First().DocumentSeria + " " + g.First().DocumentNumber).Trim(),
                            SchoolClass = schoolClass != null ? schoolClass.SchoolClass.Title : string.Empty,
                            Subjects = string.Join(", ", g.Select(p => subject(p) + (p.Mark5 > 0 ? string.Format(" {0} ({1})", p.Mark5, p.Mark100) : string.Empty))),
                            Ou = Data.Ous.Single(o => o.Id == record.OuId).ShortName
                        };
                }).OrderBy(s => s.Fio).ToList();
            var groups = bySubject
                ? subjects.Select(s => new {Subject = s, Students = students(participants.Where(p => subject(p) == s))})
                : new[] {new {Subject = "Все предметы", Students = students(participants)}};
            return new DtoEgeReport
                {
                    ReportType = type,
                    Subjects = subjects,
                    Groups = groups.Select(g => new DtoEgeReportGroup {Subject = g.Subject, Students = g.Students, Total = g.Students.Count.ToString()}).ToList(),
                    Ous = ouList.Select(o => new DtoEgeReportOu
                        {
                            Name = o.ShortName,
                            Counts = subjects.Select(s => participants.Where(p => pupil(p).OuId == o.Id && subject(p) == s).Select(p => p.StudentId).Distinct().Count()).ToList()
                        }).ToList()
                };
        }

        /// <summary>Full years from the birth date to the date.</summary>
        internal static int Age(DateTime birth, DateTime date)
        {
            int years = date.Year - birth.Year;
            return birth.Date > date.Date.AddYears(-years) ? years - 1 : years;
        }

        /// <summary>The OUs' working staff (not new, not dismissed) by age at the date: all, and by kind of post;
        /// the second table the women. The per cent is of all the working staff.</summary>
        private static WorkerAgeReportData WorkerAge(IList<DtoOu> ouList, DateTime date)
        {
            var ous = ouList.Select(o => o.Id).ToList();
            var staff = Data.Workers.Where(w => ous.Contains(w.OuId) && !w.IsNew && !w.Dismissed && w.BirthDate.HasValue).ToList();
            var kinds = new[]
                {
                    new {Name = "Всего работников", Groups = (JobGroupType[])Enum.GetValues(typeof(JobGroupType))},
                    new {Name = "Руководящие работники", Groups = new[] {JobGroupType.Director, JobGroupType.Manager}},
                    new {Name = "Педагогические работники", Groups = new[] {JobGroupType.Pedagog}},
                    new {Name = "Учебно-вспомогательный персонал", Groups = new[] {JobGroupType.Support}},
                    new {Name = "Обслуживающий персонал", Groups = new[] {JobGroupType.Maintenance}}
                };
            Func<IEnumerable<ServerData.WorkerRecord>, IList<WorkerAgeLine>> table = workers => kinds.Select((kind, i) =>
                {
                    var ages = workers.Where(w => kind.Groups.Contains(w.JobGroup)).Select(w => Age(w.BirthDate.Value, date)).ToList();
                    Func<int, int, int> count = (from, to) => ages.Count(a => a >= from && a <= to);
                    var line = new WorkerAgeLine(i + 1, kind.Name)
                        {
                            Younger25 = count(0, 24), Age2530 = count(25, 30), Age3140 = count(31, 40), Age4150 = count(41, 50),
                            Age5155 = count(51, 55), Age5560 = count(56, 60), Age6165 = count(61, 65), Elder65 = count(66, int.MaxValue)
                        };
                    line.Percent = Percent(line.Total, staff.Count).ToString("0.0");
                    return line;
                }).ToList();
            return new WorkerAgeReportData {Table1 = table(staff), Table2 = table(staff.Where(w => w.Sex == Sex.Female))};
        }

        /// <summary>The pupils entered into the OUs in the period: each one's first published, not cancelled, order of
        /// the period that put him in a class of the OU (a new pupil) or took him back (enter old).</summary>
        private static EnteredListReportData EnteredList(IList<DtoOu> ouList, DateTime beginDate, DateTime endDate)
        {
            var ous = ouList.ToDictionary(o => o.Id);
            var entries = Data.Orders.OfType<DtoStudentOrder>()
                .Where(o => (o is DtoAssignClassOrder || o is DtoEnterOldOrder) && !o.OrderInfo.IsCanceled && ous.ContainsKey(o.OrderInfo.OuId)
                            && o.OrderInfo.Date >= beginDate && o.OrderInfo.Date <= endDate)
                .OrderBy(o => o.OrderInfo.Date).ThenBy(o => o.Id)
                .SelectMany(o => o.Students.Select(s => new {Order = o, Student = s}))
                .GroupBy(x => x.Student.Id).Select(g => g.First());
            return new EnteredListReportData
                {
                    BeginDate = beginDate, EndDate = endDate,
                    Students = entries.Select(x =>
                        {
                            var info = x.Order.OrderInfo;
                            var assign = x.Order as DtoAssignClassOrder;
                            var enterOld = x.Order as DtoEnterOldOrder;
                            return new DtoEnteredStudent
                                {
                                    Fio = x.Student.Fio, BirthDate = x.Student.BirthDate, OuName = ous[info.OuId].ShortName,
                                    Class = assign != null ? assign.SchoolClass.Title : string.Empty,
                                    EnterDate = info.Date, OrderNumber = info.Number,
                                    WhereFrom = enterOld != null ? enterOld.WhereFromAddress : string.Empty,
                                    WhereFromType = enterOld != null && enterOld.WhereFrom != null ? enterOld.WhereFrom.Text : string.Empty
                                };
                        }).ToList(),
                    Title = string.Format("Список прибывших с {0:dd.MM.yyyy} по {1:dd.MM.yyyy}", beginDate, endDate)
                };
        }

        /// <summary>The OUs' pupils whose card (or data file line) names a disability, with their class of the study
        /// year.</summary>
        private static InvalidsListReportSerializableData InvalidsList(IList<DtoOu> ouList, long studyYearId)
        {
            var ous = ouList.ToDictionary(o => o.Id);
            var invalids = new List<InvalidReportData>();
            foreach (var record in Data.Students.Where(s => ous.ContainsKey(s.OuId)).OrderBy(s => s.Student.Fio))
            {
                var deviation = record.Card != null ? record.Card.Deviation : record.Deviation;
                if (deviation == null || deviation.InvalidType == null || string.IsNullOrEmpty(deviation.InvalidType.Text) || deviation.InvalidType.Text == "нет")
                    continue;
                var schoolClass = Data.SchoolClasses.FirstOrDefault(c => c.SchoolClass.Id == record.SchoolClassId && c.StudyYearId == studyYearId);
                invalids.Add(new InvalidReportData
                    {
                        Number = invalids.Count + 1, Fio = record.Student.Fio,
                        OuIxmenexCode = ous[record.OuId].IxmenexCode, OuShortName = ous[record.OuId].ShortName,
                        BirthDate = record.Student.BirthDate.HasValue ? record.Student.BirthDate.Value.ToString("dd.MM.yyyy") : string.Empty,
                        ClassName = schoolClass != null ? schoolClass.SchoolClass.Title : string.Empty,
                        Remarks = deviation.InvalidType.Text
                    });
            }
            return new InvalidsListReportSerializableData {MuoName = Data.Muos.Single(m => m.Id == Data.MuoId).Name, Invalids = invalids};
        }
    }
}
