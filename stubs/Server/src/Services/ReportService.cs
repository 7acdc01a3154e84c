// Stand-in for the application server: ReportService. The reports it computes from the data file
// (the ones GetReportList lists), the pupil card, its marks and the T-2 card, and the Rik83 data preview.
// The data file knows no city or village, so every OU counts as a city one.
using System.Linq;
using Contracts;
using Contracts.Exceptions;
using Contracts.DTO.Components;
using Contracts.DTO.Reports.Movement;
using Contracts.DTO.Reports.PrintStudentCard;
using Contracts.DTO.Reports.Rik76;
using Contracts.DTO.Reports.StudentsInClass;
using Contracts.DTO.Reports.T2;
using Contracts.DTO.Reports2009.Rik76;
using Contracts.DTO.StudentCard;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports2009.Rik83;
using Contracts.DTO.Reports;
using Contracts.DTO.Orders;
using Contracts.DTO.OuPassport;
using Contracts.DTO.StudyPlan;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public partial class ReportService : ServiceBase, IReportService
    {
        /// <summary>The reports of the group that the stand-in computes, named as the dictionary names them.</summary>
        public IList<ReportTypeEx> GetReportList(ReportGroupType reportGroupType)
        {
            return Groups[reportGroupType].Select(t => new ReportTypeEx(t, Data.EnumText("ReportType", t.ToString()))).ToList();
        }
        public DtoReport GenerateGosReport(ReportType reportType, IList<DtoOu> ouList, long studyYearId)
        {
            return Compute(reportType, ouList, Data.StudyYears.Single(y => y.Id == studyYearId), Data.Now);
        }
        public DtoReport GenerateGosReport2009(ReportType reportType, IList<DtoOu> ouList, DateTime date)
        {
            return Compute(reportType, ouList, YearOf(date), date);
        }
        /// <summary>
        /// The pupils of the chosen kinds of classes by grade: those the classes hold at the end (today's less those
        /// the published orders put in one of them after it plus those they took out), at the start (the end's less
        /// those put in in the period plus those taken out), and those put in and taken out in the period, by reason.
        /// </summary>
        public DtoReport GenerateMovementReport(bool corClass, bool dayClass, bool evnClass, DateTime beginDate, DateTime endDate, IList<DtoOu> ouList)
        {
            Func<DtoSchoolClass, bool> kind = c => c.CorrectionType != null ? corClass
                : c.EducationFormType == EducationFormType.Day ? dayClass : evnClass;
            var year = YearOf(endDate);
            var classes = Classes(ouList, year).Where(r => kind(r.SchoolClass)).ToList();
            var grades = classes.ToDictionary(c => c.SchoolClass.Id, c => c.SchoolClass.Number);
            var moves = Data.ClassMoves.SelectMany(m => new[] {new {m, Id = m.To, Sign = 1}, new {m, Id = m.From, Sign = -1}})
                .Where(x => x.Id.HasValue && grades.ContainsKey(x.Id.Value))
                .Select(x => new {x.m.Date, Grade = grades[x.Id.Value], x.Sign, Reason = (x.Sign > 0 ? "Прибыло: " : "Выбыло: ") + x.m.Reason, x.m.Place}).ToList();
            var period = moves.Where(m => m.Date >= beginDate.Date && m.Date <= endDate.Date).ToList();
            Func<int, int> end = grade => Pupils(classes.Where(c => c.SchoolClass.Number == grade)).Count
                - moves.Where(m => m.Date > endDate.Date && m.Grade == grade).Sum(m => m.Sign);
            return new DtoMovementSerializableDate
                {
                    Table1 = new List<DtoMovement>
                        {
                            MovementRow("Состояло на начало периода", grade => end(grade) - period.Where(m => m.Grade == grade).Sum(m => m.Sign)),
                            MovementRow("Состоит на конец периода", end)
                        },
                    Table2 = period.GroupBy(m => new {m.Reason, m.Place}).Select(g =>
                        {
                            var row = MovementRow(g.Key.Reason, grade => g.Count(m => m.Grade == grade));
                            row.Place = g.Key.Place;
                            return row;
                        }).ToList(),
                    Period = new Period(beginDate, endDate)
                };
        }
        /// <summary>
        /// The pupil's card as last saved (else as the data file's line makes it), his OU and, for a pupil who left,
        /// the order he left by, its OU his.
        /// </summary>
        public DtoReport GeneratePrintValvalixCardReport(long studentId)
        {
            var record = Data.Students.Single(s => s.Student.StudentId == studentId);
            var leave = record.OuId != 0 ? null : Data.Orders.OfType<DtoLeaveOuOrder>()
                .LastOrDefault(o => !o.OrderInfo.IsCanceled && o.Students.Any(s => s.Id == studentId));
            var ou = Data.Ous.Single(o => o.Id == (leave != null ? leave.OrderInfo.OuId : record.OuId));
            var schoolClass = Data.SchoolClasses.SingleOrDefault(c => c.SchoolClass.Id == record.SchoolClassId);
            var card = StudentService.CardOf(record);
            DtoOuPassport passport;
            var parents = new[] {"Мать", "Отец", "Опекун"}.Zip(new[] {card.Family.Mother, card.Family.Father, card.Family.Trustee},
                (type, parent) => parent == null || parent.Fio == null ? null : new DtoParentLight {Type = type, LongFio = parent.Fio.LongFio});
            var addresses = new[] {"Регистрация", "Проживание"}.Zip(new[] {card.RegistrationAddress, card.FaktAddress},
                (type, address) => address == null ? null : type + ": " + address);
            return new PrintStudentCardReport
                {
                    Fio = card.Fio,
                    BirthCertificate = card.BirthCertificate,
                    Sex = card.Sex.HasValue ? Data.EnumText("Sex", card.Sex.ToString()) : string.Empty,
                    LkNumber = card.LkNumber,
                    BirthDate = card.BirthDate.HasValue ? card.BirthDate.Value.ToString("dd.MM.yyyy") : string.Empty,
                    OuName = ou.Name,
                    OuAddress = Data.OuPassports.TryGetValue(ou.Id, out passport) && passport.GeneralData.Address != null ? passport.GeneralData.Address.ToString() : string.Empty,
                    ClassText = schoolClass != null ? schoolClass.SchoolClass.Title : string.Empty,
                    // As the alphabet book: a pupil of the data file came at the start of its first study year.
                    ClassInDate = (record.InDate ?? Data.StudyYears.Min(y => y.BeginDate)).ToString("dd.MM.yyyy"),
                    Parents = parents.Where(p => p != null).ToList(),
                    Addresses = addresses.Where(a => a != null).ToList(),
                    Awards = card.Awards,
                    OutInfo = leave == null ? string.Empty : string.Format("приказ № {0} от {1:dd.MM.yyyy}, {2}{3}", leave.OrderInfo.Number, leave.OrderInfo.Date,
                        leave.LeavingReason != null ? leave.LeavingReason.Text : string.Empty, leave.LeavingPlace != null ? ", " + leave.LeavingPlace.Text : string.Empty),
                    Marks = new List<DtoStudentCardMark>(),
                    Absence = new List<DtoStudentCardMark>()
                };
        }
        public DtoReport GenerateT2Report(long workerId)
        {
            var record = Data.Workers.Single(w => w.Worker.WorkerId == workerId);
            // The card's general data as the client last saved it, else the data file's line.
            var general = record.Card != null ? record.Card.GeneralData : null;
            var sex = general != null ? general.Sex : record.Sex;
            var birthDate = general != null ? general.BirthDate : record.BirthDate;
            return new T2Report
                {
                    Fio = general != null ? general.Fio : record.Worker.Fio,
                    Now = Data.Now.ToString("dd.MM.yyyy"),
                    RegistryNumber = record.Worker.TabelNumber,
                    OuName = Data.Ous.Single(o => o.Id == record.OuId).Name,
                    Sex = sex.HasValue ? Data.EnumText("Sex", sex.ToString()) : string.Empty,
                    BirthDate = birthDate.HasValue ? birthDate.Value.ToString("dd.MM.yyyy") : string.Empty,
                    BirthPlace = general != null ? general.BirthPlace : null,
                    INN = general != null ? general.InnNumber : null,
                    Pensionnoe = general != null ? general.Pensionnoe : null,
                    Citizenship = general != null && general.Citizenship != null ? general.Citizenship.Text : null,
                    Education = general != null && general.Education.HasValue ? Data.EnumText("EducationType", general.Education.ToString()) : null,
                    MaritalStatus = general != null && general.MaritalStatus != null ? general.MaritalStatus.Text : null,
                    PassportRF = general != null ? general.Passport : null,
                    JobType = record.JobTitle
                };
        }
        /// <summary>
        /// The pupils of the class (every class of the OU without one), filtered by sex and birth
        /// date. The mask's places are document, living address, parents, health and birth date;
        /// the data file holds only the last, the others stay empty.
        /// </summary>
        public DtoReport GenerateStudentInClassReport(long? schoolClassId, Sex? sex, bool byBirthDate, Period birthPeriod, string mask)
        {
            var classes = Classes(new[] {Data.Ous.Single(o => o.Id == Data.OuId)}, Data.StudyYear)
                .Where(c => schoolClassId == null || c.SchoolClass.Id == schoolClassId).ToList();
            var table = new List<StudentsInClassInfo>();
            foreach (var c in classes.OrderBy(c => c.SchoolClass.Number).ThenBy(c => c.SchoolClass.Letter))
            {
                var students = Data.Students.Where(s => s.SchoolClassId == c.SchoolClass.Id && (sex == null || s.Student.Sex == sex)
                    && (!byBirthDate || s.Student.BirthDate.HasValue
                        && (birthPeriod.BeginDate == null || s.Student.BirthDate >= birthPeriod.BeginDate.Value.Date)
                        && (birthPeriod.EndDate == null || s.Student.BirthDate <= birthPeriod.EndDate.Value.Date)));
                foreach (var s in students.OrderBy(s => s.Student.Fio))
                {
                    var info = new[] {string.Empty, string.Empty, string.Empty, string.Empty,
                        s.Student.BirthDate.HasValue ? s.Student.BirthDate.Value.ToString("dd.MM.yyyy") : string.Empty};
                    table.Add(new StudentsInClassInfo
                        {
                            SchoolClass = c.SchoolClass.Title,
                            StudentFio = s.Student.Fio,
                            AddInfo = info.Where((text, i) => i < mask.Length && mask[i] == '1').ToArray()
                        });
                }
            }
            return new StudentsInClassReportData {ReportType = ReportType.StudentsInClass, Table = table};
        }
        /// <summary>The pupil's marks of this year by subject and quarter: those of the lessons his groups take, as the marks screen shows them.</summary>
        public DtoReport GenerateStudentTabelReport(long studentId)
        {
            var record = Data.Students.Single(s => s.Student.StudentId == studentId);
            var schoolClass = Data.SchoolClasses.SingleOrDefault(c => c.SchoolClass.Id == record.SchoolClassId);
            var lessons = schoolClass == null ? new List<DtoLessonInStudyPlan>() : PupilLessons(schoolClass.SchoolClass.Id, record.Student.Id).ToList();
            Func<DtoLessonInStudyPlan, StandardMarkType, string> mark = (l, t) => Mark(l.Id, record.Student.Id, t).ToStringValue();
            var lines = lessons.Select((l, i) => new StudentTabelLine
                    {
                        Number = (i + 1).ToString(), Subject = l.Subject.Subject, FirstQuarter = mark(l, StandardMarkType.FirstQuarter),
                        SecondQuarter = mark(l, StandardMarkType.SecondQuarter), ThirdQuarter = mark(l, StandardMarkType.ThirdQuarter),
                        FourthQuarter = mark(l, StandardMarkType.FourthQuarter), Year = mark(l, StandardMarkType.Year),
                        Exam = mark(l, StandardMarkType.Exam), Final = mark(l, StandardMarkType.Final)
                    }).ToList();
            return new StudentTabelReport
                {
                    ReportType = ReportType.StudentTabelQuarters,
                    StudyPeriodType = StudyPeriodType.Quarter,
                    StudentFio = record.Card != null ? record.Card.Fio.LongFio : record.Student.Fio,
                    SchoolClass = schoolClass != null ? schoolClass.SchoolClass.Title : string.Empty,
                    OuName = Data.Ous.Single(o => o.Id == record.OuId).Name,
                    StudyYear = Data.StudyYear.YearText,
                    Info = lines
                };
        }
        /// <summary>The current OU's working staff (neither new nor dismissed) in this study year, as last saved.</summary>
        public IList<DtoRik83DataHelper> GetRik83DataHelpers()
        {
            return GetRik83DataHelpers(WorkerService.OuStaff.Select(w => w.Worker.WorkerId).ToList());
        }
        public IList<DtoRik83DataHelper> GetRik83DataHelpers(IList<long> workerIds)
        {
            var year = Data.StudyYear.Id;
            var subjects = ((Rik83SubjectType[])Enum.GetValues(typeof(Rik83SubjectType)))
                .Select(t => new Rik83SubjectTypeEx {Key = t, Text = Data.EnumText("Rik83SubjectType", t.ToString())}).ToList();
            var result = new List<DtoRik83DataHelper>();
            foreach (var workerId in workerIds)
            {
                var saved = Data.Rik83DataHelpers.SingleOrDefault(h => h.WorkerId == workerId && h.StudyYearId == year);
                var record = Data.Workers.Single(w => w.Worker.WorkerId == workerId);
                // The post, the age at the server's date and the general stazh's years, unless saved otherwise.
                var stazh = record.Stazh.FirstOrDefault(s => s.StazhType == WorkerService.GeneralStazh);
                var helper = new DtoRik83DataHelper {Id = workerId, WorkerId = workerId, StudyYearId = year, Fio = record.Worker.Fio, Job = record.JobTitle,
                    Age = record.BirthDate.HasValue ? Age(record.BirthDate.Value, Data.Now) : 0, Stazh = stazh != null ? stazh.StazhYears : 0};
                if (saved != null) helper.UpdateFrom(saved);
                helper.AvailableProfileSubjects = subjects;
                result.Add(helper);
            }
            return result;
        }
        public void SaveRik83DataPreview(IList<DtoRik83DataHelper> data)
        {
            foreach (var helper in data)
            {
                // A copy is kept, so the embedded client's rows change the data only when saved.
                var saved = new DtoRik83DataHelper {Id = helper.Id, WorkerId = helper.WorkerId, StudyYearId = helper.StudyYearId, Fio = helper.Fio};
                saved.UpdateFrom(helper);
                Data.Rik83DataHelpers.RemoveAll(h => h.WorkerId == helper.WorkerId && h.StudyYearId == helper.StudyYearId);
                Data.Rik83DataHelpers.Add(saved);
            }
        }
        public T GetReportGenerator<T>(ReportType reportType) where T : class { throw new NotSupportedException(); }
        public DtoReport SumReports(IList<DtoReport> dtoReports) { throw new NotSupportedException(); }
        /// <summary>The reports the stand-in computes, by the group that lists them.</summary>
        internal static readonly IDictionary<ReportGroupType, ReportType[]> Groups = new Dictionary<ReportGroupType, ReportType[]>
            {
                {ReportGroupType.GosReports, new[] {ReportType.Rik76}},
                {ReportGroupType.GosReports2009, new[] {ReportType.Rik76_2009}},
                {ReportGroupType.OtherReports, new[] {ReportType.Movement, ReportType.StudentsInClass, ReportType.SubjectTeacher, ReportType.ClassRuk,
                    ReportType.ClassMaster, ReportType.StudyPeriodResult, ReportType.EgeReport, ReportType.OtherTestReport,
                    ReportType.WorkerAge, ReportType.EnteredList, ReportType.InvalidsList}}
            };

        /// <summary>A state report of the OUs in the study year (at the date, for the 2009 ones).</summary>
        internal static DtoReport Compute(ReportType reportType, IList<DtoOu> ouList, DtoStudyYear year, DateTime date)
        {
            switch (reportType)
            {
                case ReportType.Rik76:
                    return Rik76(ouList, year);
                case ReportType.Rik76_2009:
                    return Rik76For2009(ouList, year, date);
            }
            throw NotComputed(reportType);
        }

        /// <summary>Section 5: classes, pupils and girls by grade, and the total.</summary>
        private static Rik76SerializableData Rik76(IList<DtoOu> ouList, DtoStudyYear year)
        {
            var classes = Classes(ouList, year);
            var rows = new List<Rik76Info5>();
            for (int grade = 1; grade <= 12; grade++)
            {
                var ofGrade = classes.Where(c => c.SchoolClass.Number == grade).ToList();
                var pupils = Pupils(ofGrade);
                rows.Add(new Rik76Info5
                    {
                        NumberOfRow = grade.ToString("00"),
                        NameOfRow = grade + " класс",
                        QuntityClassesCityOu = ofGrade.Count,
                        QuntityStudentsCityOu = pupils.Count,
                        Sex = pupils.Count(s => s.Student.Sex == Sex.Female)
                    });
            }
            var total = new Rik76Info5 {NumberOfRow = "13", NameOfRow = "Всего"};
            total.Sum(rows.ToArray());
            rows.Add(total);
            return new Rik76SerializableData {ReportType = ReportType.Rik76, ThisYear = year, Table5 = rows};
        }

        /// <summary>Section 5: pupils with a birth date, and girls, by age at the date (5 and under, 18 and over together) and their
        /// total; row 16 counts all pupils.</summary>
        private static DtoRik76Report Rik76For2009(IList<DtoOu> ouList, DtoStudyYear year, DateTime date)
        {
            var classes = Classes(ouList, year);
            var all = Pupils(classes);
            var pupils = all.Where(s => s.Student.BirthDate.HasValue).ToList();
            Func<ServerData.StudentRecord, int> age = s => Math.Min(18, Math.Max(5, Age(s.Student.BirthDate.Value, date)));
            var high = new HashSet<long>(classes.Where(c => c.SchoolClass.Number >= 10).Select(c => c.SchoolClass.Id));
            var rows = new List<Rik76Razdel5Data>();
            for (int years = 5; years <= 18; years++)
            {
                var ofAge = pupils.Where(s => age(s) == years).ToList();
                rows.Add(new Rik76Razdel5Data
                    {
                        RowNum = (years - 4).ToString("00"),
                        Text = years == 5 ? "5 лет и младше" : years == 18 ? "18 лет и старше" : years + " лет",
                        Years = years,
                        BirthYear = (date.Year - years).ToString(),
                        CityStudents = ofAge.Count,
                        CityGirls = ofAge.Count(s => s.Student.Sex == Sex.Female),
                        HighClassesCount = ofAge.Count(s => high.Contains(s.SchoolClassId.Value))
                    });
            }
            rows.Add(Rik76Razdel5Data.Sum("Всего", "15", rows));
            return new DtoRik76Report {ThisYear = year, Razdel5 = rows, Razdel516 = new Rik76OneValueData {RowNum = "16", Text = "Всего учащихся", Itogo = all.Count}};
        }

        private static List<ServerData.SchoolClassRecord> Classes(IEnumerable<DtoOu> ouList, DtoStudyYear year)
        {
            var ous = new HashSet<long>(ouList.Select(o => o.Id));
            return Data.SchoolClasses.Where(c => ous.Contains(c.OuId) && c.StudyYearId == year.Id).ToList();
        }

        private static List<ServerData.StudentRecord> Pupils(IEnumerable<ServerData.SchoolClassRecord> classes)
        {
            var ids = new HashSet<long>(classes.Select(c => c.SchoolClass.Id));
            return Data.Students.Where(s => s.SchoolClassId.HasValue && ids.Contains(s.SchoolClassId.Value)).ToList();
        }

        private static DtoMovement MovementRow(string reason, Func<int, int> ofGrade)
        {
            Func<int, int, int> count = (from, to) => Enumerable.Range(from, to - from + 1).Sum(ofGrade);
            return new DtoMovement
                {
                    Reason = reason,
                    StudentCountClass1 = count(1, 1), StudentCountClass2 = count(2, 2), StudentCountClass3 = count(3, 3),
                    StudentCountClass4 = count(4, 4), StudentCountClass1_4 = count(1, 4), StudentCountClass5 = count(5, 5),
                    StudentCountClass6 = count(6, 6), StudentCountClass7 = count(7, 7), StudentCountClass8 = count(8, 8),
                    StudentCountClass9 = count(9, 9), StudentCountClass5_9 = count(5, 9), StudentCountClass10 = count(10, 10),
                    StudentCountClass11 = count(11, 11), StudentCountClass12 = count(12, 12), StudentCountClass10_12 = count(10, 12),
                    StudentCountClass1_12 = count(1, 12)
                };
        }

        /// <summary>The study year the date falls in; before the first one, the first.</summary>
        private static DtoStudyYear YearOf(DateTime date)
        {
            return Data.StudyYears.Where(y => y.BeginDate <= date).OrderBy(y => y.BeginDate).LastOrDefault() ?? Data.StudyYears[0];
        }
    }
}
