// Stand-in for the application server: its data, kept in memory for the run and read at start
// from the plain data file ServerData.txt beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Profile;
using Contracts.DTO.StudyPlan;
using Contracts.DTO.WorkerCard;
using Contracts.DTO.Reports;
using Contracts.DTO.Reports2009.Rik83;
using Contracts.QueryDesigner;
using Contracts.DTO.Migration;
using Contracts.DTO.MigrationMessages;
using Contracts.Services;

namespace Server
{
    public partial class ServerData
    {
        public const string FileName = "ServerData.txt";

        private static ServerData instance;

        /// <summary>
        /// Loaded on first use, so the embedded sign-in reads the file only when it is chosen.
        /// </summary>
        public static ServerData Instance
        {
            get
            {
                lock (typeof(ServerData))
                {
                    if (instance == null)
                        instance = Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName));
                    return instance;
                }
            }
        }

        public ApplicationServerType ServerType { get; private set; }
        public string AppServerCode { get; private set; }
        public long AppServerId { get; private set; }

        public readonly List<DtoRole> Roles = new List<DtoRole>();
        public readonly List<UserRecord> Users = new List<UserRecord>();
        public readonly List<DtoMuo> Muos = new List<DtoMuo>();
        public readonly Dictionary<long, long> OuMuo = new Dictionary<long, long>();
        public readonly List<DtoOu> Ous = new List<DtoOu>();
        public readonly List<DtoStudyYear> StudyYears = new List<DtoStudyYear>();
        public readonly List<SchoolClassRecord> SchoolClasses = new List<SchoolClassRecord>();
        public readonly List<StudentRecord> Students = new List<StudentRecord>();
        public readonly List<WorkerRecord> Workers = new List<WorkerRecord>();
        // The preschool groups of each OU: OU id and group name.
        public readonly List<KeyValuePair<long, string>> KinderGroups = new List<KeyValuePair<long, string>>();
        // The texts of each string dictionary, by its type's name.
        public readonly List<DtoSubject> Subjects = new List<DtoSubject>();
        public readonly List<StudentGroupRecord> StudentGroups = new List<StudentGroupRecord>();
        public readonly List<StudyPlanRecord> StudyPlans = new List<StudyPlanRecord>();
        public readonly List<FederalPlanRecord> FederalPlans = new List<FederalPlanRecord>();
        public readonly List<ClassComplectRecord> ClassComplects = new List<ClassComplectRecord>();
        public readonly List<ClassComplectRecord> Ukps = new List<ClassComplectRecord>();
        public readonly List<ProfileGroupRecord> ProfileGroups = new List<ProfileGroupRecord>();
        public readonly Dictionary<long, ClassType> Externs = new Dictionary<long, ClassType>();
        public readonly List<DtoMarkType> MarkTypes = new List<DtoMarkType>();
        public readonly List<MarkRecord> Marks = new List<MarkRecord>();
        // Dictionaries: texts of a string dictionary and of an enum's members, by type name.
        public readonly List<KeyValuePair<string, string>> Dictionaries = new List<KeyValuePair<string, string>>();
        // KLADR: one street a line, with its region, district, settlement and post index.
        public readonly List<string[]> Kladr = new List<string[]>();
        // The pupils' marks of past years, by pupil id.
        public readonly List<KeyValuePair<long, Contracts.DTO.DtoMarkHistory>> MarkHistory = new List<KeyValuePair<long, Contracts.DTO.DtoMarkHistory>>();
        // The OU and MUO screens: OU statuses, vacancies, the filials' OU (filial id -> its OU id) and their documents.
        public readonly List<DtoOuStatus> OuStatuses = new List<DtoOuStatus>();
        public readonly List<DtoVacancy> Vacancies = new List<DtoVacancy>();
        public readonly Dictionary<long, long> FilialOu = new Dictionary<long, long>();
        public readonly Dictionary<long, DtoOuDocument> FilialDocuments = new Dictionary<long, DtoOuDocument>();
        // The OU and MUO properties: their folders, their types and their values by study year;
        // the texts of enum dictionaries by the enum's name.
        public readonly List<OuPropertyFolderEx> OuFolders = new List<OuPropertyFolderEx>();
        public readonly List<OuPropertyTypeEx> OuPropertyTypes = new List<OuPropertyTypeEx>();
        public readonly List<PropertyRecord> OuProperties = new List<PropertyRecord>();
        public readonly List<MuoPropertyFolderEx> MuoFolders = new List<MuoPropertyFolderEx>();
        public readonly List<MuoPropertyTypeEx> MuoPropertyTypes = new List<MuoPropertyTypeEx>();
        public readonly List<PropertyRecord> MuoProperties = new List<PropertyRecord>();
        public readonly Dictionary<string, List<KeyValuePair<string, string>>> EnumTexts = new Dictionary<string, List<KeyValuePair<string, string>>>();
        public readonly Dictionary<long, Contracts.DTO.Muo.DtoMuoPassport> MuoPassports = new Dictionary<long, Contracts.DTO.Muo.DtoMuoPassport>();
        public readonly Dictionary<long, Contracts.DTO.OuPassport.DtoOuPassport> OuPassports = new Dictionary<long, Contracts.DTO.OuPassport.DtoOuPassport>();
        // Reports: the reports computed by the report jobs and their states, by MUO and report type;
        // the jobs' log, and the Rik83 data preview as saved.
        public readonly Dictionary<long, Dictionary<ReportType, DtoReport>> CalculatedReports = new Dictionary<long, Dictionary<ReportType, DtoReport>>();
        public readonly Dictionary<long, Dictionary<ReportType, StatusType>> ReportStatuses = new Dictionary<long, Dictionary<ReportType, StatusType>>();
        public readonly List<JobLog> JobLogs = new List<JobLog>();
        public readonly List<DtoRik83DataHelper> Rik83DataHelpers = new List<DtoRik83DataHelper>();
        // The query designer's saved diagrams.
        public readonly List<DtoXmlDiagram> Diagrams = new List<DtoXmlDiagram>();
        // Administration: the audit log, the application servers below this one and the exchange with them.
        public readonly List<DtoAuditLog> AuditLog = new List<DtoAuditLog>();
        public readonly List<DtoAppServerForMigration> AppServers = new List<DtoAppServerForMigration>();
        public readonly List<DtoMigrationRecord> MigrationRecords = new List<DtoMigrationRecord>();
        public readonly Dictionary<long, byte[]> GeneratedContent = new Dictionary<long, byte[]>();
        public readonly List<UpdateQueueItem> UpdateQueue = new List<UpdateQueueItem>();
        // Messages that came with the updates, by the id of the server they are for.
        public readonly List<KeyValuePair<long, DtoMigrationMessage>> MigrationMessages = new List<KeyValuePair<long, DtoMigrationMessage>>();
        // The published orders (OrderService), each with its OrderInfo's OuId.
        public readonly List<Contracts.DTO.Orders.DtoBaseOrder> Orders = new List<Contracts.DTO.Orders.DtoBaseOrder>();
        // The pupils' class changes that the published orders made (the movement of pupils).
        public readonly List<ClassMoveRecord> ClassMoves = new List<ClassMoveRecord>();
        // The posts a worker may hold (DictionaryService.GetJobs); DtoJob.DirectorJobId is the director's.
        public readonly List<DtoJob> Jobs = new List<DtoJob>();

        /// <summary>
        /// The data file the server was started with: its database, which a backup copies.
        /// </summary>
        public string FilePath { get; private set; }

        // The session: one signed-in user, the chosen MUO and OU and the shift of the clock.
        public DtoUser CurrentUser { get; set; }
        public long MuoId { get; set; }
        public long OuId { get; set; }
        public TimeSpan TimeDiff { get; set; }

        public DateTime Now
        {
            get { return DateTime.Now + TimeDiff; }
        }

        public class UserRecord
        {
            public DtoUser User;
            public string Password;
        }

        public class SchoolClassRecord
        {
            public DtoSchoolClass SchoolClass;
            public long OuId;
            public long StudyYearId;
            // What the class card saves: its properties and the pupils' load range.
            public DtoSchoolClassProperties Properties = new DtoSchoolClassProperties { ClassMasterType = ClassMasterType.None };
            public int MinLoad;
            public int MaxLoad = 40;
            public long Version;
        }

        public class StudentRecord
        {
            public DtoStudent Student;
            public long OuId;
            public long? SchoolClassId;
            // The pupil card as the client last saved it; a new pupil (IsNew) is not yet enrolled by an order.
            public Contracts.DTO.StudentCard.DtoStudentCard Card;
            public bool IsNew;
            // A preschool child's group; null for a pupil.
            public string Group;
            public DateTime? InDate;
            // The deviations the pupil's card starts with (a "deviation" line).
            public Contracts.DTO.StudentCard.DtoDeviation Deviation;
            // How the pupil studies: set by the study type orders.
            public StudyType StudyType = StudyType.Normal;
        }

        public class WorkerRecord
        {
            public DtoWorker Worker;
            public long OuId;
            // The post (none for a new worker), birth date and sex, whether the worker is new
            // (no orders yet) or dismissed, the service records and the card once it was asked for.
            public long? JobId;
            public string JobTitle;
            public JobGroupType JobGroup;
            public DateTime? BirthDate;
            public Sex? Sex;
            public bool IsNew;
            public bool Dismissed;
            public readonly List<DtoWorkerStazh> Stazh = new List<DtoWorkerStazh>();
            public DtoWorkerCard Card;
        }

        /// <summary>A property's value: of an OU (or an MUO passport) in a study year.</summary>
        public class PropertyRecord
        {
            public long Id;
            public long OwnerId;
            public long StudyYearId;
            public long Type;
            public string Data;
        }

        /// <summary>
        /// A group of a class's pupils; the default group is the whole class.
        /// </summary>
        public class StudentGroupRecord
        {
            public long Id;
            public long SchoolClassId;
            public string Name;
            public bool IsDefault;
            public List<long> StudentIds = new List<long>();
        }

        /// <summary>
        /// A study plan of a parallel: its hours by subject area, each with its lessons, and the
        /// classes that study by it.
        /// </summary>
        public class StudyPlanRecord
        {
            public DtoStudyPlanForClass Plan;
            public long OuId;
            public long StudyYearId;
            public bool IsFiveDay;
            public long FederalPlanId;
            public List<long> ClassIds = new List<long>();
        }

        /// <summary>
        /// A federal plan of a parallel: the federal and regional hours of each subject area, the
        /// most a study plan made from it may give.
        /// </summary>
        public class FederalPlanRecord
        {
            public DtoFederalStudyPlan Plan;
            public ClassType ClassType;
            public List<DtoSubjectHours> Hours = new List<DtoSubjectHours>();
        }

        /// <summary>
        /// A class complect or a UKP of the OU with the classes it holds.
        /// </summary>
        public class ClassComplectRecord
        {
            public long Id;
            public long OuId;
            public string Name;
            public List<long> ClassIds = new List<long>();
            // A UKP's short name and phone, as its dialog saves them.
            public string ShortName, Phone;
        }

        public class ProfileGroupRecord
        {
            public DtoProfileGroup Group;
            public long OuId;
            public List<long> StudentIds = new List<long>();
        }

        /// <summary>
        /// A pupil's mark in a lesson: the key is a standard mark type's number or a lesson's own
        /// mark type's id.
        /// </summary>
        public class MarkRecord
        {
            public long LessonId;
            public long StudentId;
            public long Key;
            public MarkValue Value;
        }

        /// <summary>
        /// A pupil put in a class (To) or taken out of one (From) by a published order: its date and type, or the
        /// leaving reason and place of a leaving order.
        /// </summary>
        public class ClassMoveRecord
        {
            public DateTime Date;
            public long? From;
            public long? To;
            public string Reason;
            public string Place;
        }

        /// <summary>
        /// A pupil's absences in a lesson, by period ("lesson/student/period") and kind.
        /// </summary>
        public readonly Dictionary<string, Dictionary<AbsenceType, int>> Absences = new Dictionary<string, Dictionary<AbsenceType, int>>();

        private static List<long> Ids(string field)
        {
            return field.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries).Select(long.Parse).ToList();
        }

        /// <summary>
        /// Each line is a kind and its fields separated by ';'; empty lines and lines starting with
        /// '#' are skipped. The session starts in the first MUO and its first OU.
        /// </summary>
        public static ServerData Load(string path)
        {
            var data = new ServerData {FilePath = path};
            foreach (var line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;
                var f = line.Split(';');
                switch (f[0])
                {
                    case "server":
                        data.ServerType = (ApplicationServerType)Enum.Parse(typeof(ApplicationServerType), f[1]);
                        data.AppServerCode = f[2];
                        data.AppServerId = long.Parse(f[3]);
                        break;
                    case "role":
                        // "*" is every privilege but NONE, the one that no user holds.
                        var privileges = f[3] == "*"
                            ? ((Privilege[])Enum.GetValues(typeof(Privilege))).Where(p => p != Privilege.NONE).ToArray()
                            : f[3].Split(',').Select(p => (Privilege)Enum.Parse(typeof(Privilege), p)).ToArray();
                        data.Roles.Add(new DtoRole(f[2], f[2], privileges) {Id = long.Parse(f[1])});
                        break;
                    case "user":
                        var user = new DtoUser(f[2], f[4]) {Id = long.Parse(f[1])};
                        foreach (var roleId in f[5].Split(','))
                            user.Roles.Add(data.Roles.Single(r => r.Id == long.Parse(roleId)));
                        data.Users.Add(new UserRecord {User = user, Password = f[3]});
                        break;
                    case "muo":
                        data.Muos.Add(new DtoMuo(long.Parse(f[1]), f[2], f[3]));
                        break;
                    case "ou":
                        data.Ous.Add(new DtoOu(long.Parse(f[1]), f[3], f[4], f[5], true));
                        data.OuMuo[long.Parse(f[1])] = long.Parse(f[2]);
                        break;
                    case "studyyear":
                        data.StudyYears.Add(new DtoStudyYear(long.Parse(f[1]), int.Parse(f[2]),
                            DateTime.Parse(f[3], CultureInfo.InvariantCulture), DateTime.Parse(f[4], CultureInfo.InvariantCulture)));
                        break;
                    case "schoolclass":
                        data.SchoolClasses.Add(new SchoolClassRecord
                        {
                            SchoolClass = new DtoSchoolClass(long.Parse(f[1]), (ClassType)byte.Parse(f[4]), f[5]),
                            OuId = long.Parse(f[2]),
                            StudyYearId = long.Parse(f[3])
                        });
                        if (f.Length > 6 && f[6].Length > 0)
                            data.SchoolClasses.Last().Properties.Language = new LanguageType(f[6]);
                        break;
                    case "classmaster":
                        var classProperties = data.SchoolClasses.Single(c => c.SchoolClass.Id == long.Parse(f[1])).Properties;
                        classProperties.ClassMaster = Copy(data.Workers.Single(w => w.Worker.Id == long.Parse(f[2])).Worker);
                        classProperties.ClassMasterType = ClassMasterType.Exist;
                        break;
                    case "student":
                        data.Students.Add(new StudentRecord
                        {
                            Student = new DtoStudent(f[7], null, f[4], long.Parse(f[1]),
                                DateTime.Parse(f[5], CultureInfo.InvariantCulture), (Sex)Enum.Parse(typeof(Sex), f[6])),
                            OuId = long.Parse(f[2]),
                            SchoolClassId = f[3].Length == 0 ? (long?)null : long.Parse(f[3]),
                            Group = f.Length > 8 ? f[8] : null,
                            IsNew = f.Length > 8
                        });
                        break;
                    case "worker":
                        data.Workers.Add(new WorkerRecord
                        {
                            Worker = new DtoWorker(long.Parse(f[1]), new Fio(f[3], f[4], f[5]), f[6]),
                            OuId = long.Parse(f[2]),
                            JobId = f[7].Length == 0 ? (long?)null : long.Parse(f[7]),
                            JobTitle = f[8],
                            JobGroup = (JobGroupType)Enum.Parse(typeof(JobGroupType), f[9]),
                            BirthDate = DateTime.Parse(f[10], CultureInfo.InvariantCulture),
                            Sex = (Sex)Enum.Parse(typeof(Sex), f[11]),
                            IsNew = f[12] == "new",
                            Dismissed = f[12] == "dismissed"
                        });
                        break;
                    case "dict":
                        data.Dictionaries.Add(new KeyValuePair<string, string>(f[1], f[2]));
                        break;
                    case "kindergroup":
                        data.KinderGroups.Add(new KeyValuePair<long, string>(long.Parse(f[1]), f[2]));
                        break;
                    case "kladr":
                        data.Kladr.Add(f.Skip(1).ToArray());
                        break;
                    case "markhistory":
                        data.MarkHistory.Add(new KeyValuePair<long, Contracts.DTO.DtoMarkHistory>(long.Parse(f[1]),
                            new Contracts.DTO.DtoMarkHistory((ClassType)byte.Parse(f[2]), f[3], f[4], f[5], f[6], f[7], f[8], f[9], f[10])));
                        break;
                    case "egesubject":
                    case "test":
                    case "testparticipant":
                    case "cabinet":
                    case "schoolbus":
                    case "schoolpreparation":
                    case "schoolrepair":
                    case "egestatistic":
                        data.ReadTestsAndOuLine(f);
                        break;
                    case "oustatus":
                        data.OuStatuses.Add(new DtoOuStatus
                        {
                            Id = long.Parse(f[1]), OuId = long.Parse(f[2]),
                            ChangeDate = DateTime.Parse(f[3], CultureInfo.InvariantCulture), Status = f[4], Comment = f[5]
                        });
                        break;
                    case "vacancy":
                        data.Vacancies.Add(new DtoVacancy(long.Parse(f[1]), double.Parse(f[6], CultureInfo.InvariantCulture),
                            double.Parse(f[5], CultureInfo.InvariantCulture), f[7], double.Parse(f[9], CultureInfo.InvariantCulture),
                            long.Parse(f[2]), int.Parse(f[8]), f[4],
                            new Period(DateTime.Parse(f[3], CultureInfo.InvariantCulture),
                                f[10].Length == 0 ? (DateTime?)null : DateTime.Parse(f[10], CultureInfo.InvariantCulture))));
                        break;
                    case "filial":
                        data.FilialOu[long.Parse(f[1])] = long.Parse(f[2]);
                        break;
                    case "oufolder":
                        data.OuFolders.Add(new OuPropertyFolderEx
                        {
                            Key = Parse<OuPropertyFolder>(f[1]), Text = f[3],
                            Parent = f[2].Length == 0 ? (OuPropertyFolder?)null : Parse<OuPropertyFolder>(f[2])
                        });
                        break;
                    case "ouproperty":
                        data.OuPropertyTypes.Add(new OuPropertyTypeEx
                        {
                            Key = Parse<OuPropertyType>(f[1]), Folder = Parse<OuPropertyFolder>(f[2]),
                            DataType = Parse<OuPropertyTypeDataType>(f[3]), Text = f[4], OrderBy = data.OuPropertyTypes.Count
                        });
                        break;
                    case "ouvalue":
                        data.OuProperties.Add(new PropertyRecord
                        {
                            Id = long.Parse(f[1]), OwnerId = long.Parse(f[2]), StudyYearId = long.Parse(f[3]),
                            Type = (long)Parse<OuPropertyType>(f[4]), Data = f[5]
                        });
                        break;
                    case "muofolder":
                        data.MuoFolders.Add(new MuoPropertyFolderEx
                        {
                            Key = Parse<MuoPropertyFolder>(f[1]), Text = f[3],
                            Parent = f[2].Length == 0 ? (MuoPropertyFolder?)null : Parse<MuoPropertyFolder>(f[2])
                        });
                        break;
                    case "muoproperty":
                        data.MuoPropertyTypes.Add(new MuoPropertyTypeEx
                        {
                            Key = Parse<MuoPropertyType>(f[1]), ParentFolder = Parse<MuoPropertyFolder>(f[2]),
                            DataType = Parse<MuoPropertyTypeDataType>(f[3]), Text = f[4]
                        });
                        break;
                    case "muovalue":
                        data.MuoProperties.Add(new PropertyRecord
                        {
                            Id = long.Parse(f[1]), OwnerId = long.Parse(f[2]), StudyYearId = long.Parse(f[3]),
                            Type = (long)Parse<MuoPropertyType>(f[4]), Data = f[5]
                        });
                        break;
                    case "enum":
                        if (!data.EnumTexts.ContainsKey(f[1]))
                            data.EnumTexts[f[1]] = new List<KeyValuePair<string, string>>();
                        data.EnumTexts[f[1]].Add(new KeyValuePair<string, string>(f[2], string.Join(";", f.Skip(3))));
                        break;
                    case "subject":
                        data.Subjects.Add(new DtoSubject(long.Parse(f[1]), f[2], (GroupSubject)Enum.Parse(typeof(GroupSubject), f[3])));
                        break;
                    case "studentgroup":
                        data.StudentGroups.Add(new StudentGroupRecord
                        {
                            Id = long.Parse(f[1]), SchoolClassId = long.Parse(f[2]), Name = f[3], IsDefault = f[4] == "1", StudentIds = Ids(f[5])
                        });
                        break;
                    case "studyplan":
                        data.StudyPlans.Add(new StudyPlanRecord
                        {
                            Plan = new DtoStudyPlanForClass(long.Parse(f[1]))
                            {
                                ClassType = (ClassType)byte.Parse(f[4]), Text = f[5], MaxHours = double.Parse(f[7], CultureInfo.InvariantCulture),
                                MaxOuHours = double.Parse(f[8], CultureInfo.InvariantCulture), Hours = new List<DtoSubjectHours>()
                            },
                            OuId = long.Parse(f[2]), StudyYearId = long.Parse(f[3]), IsFiveDay = f[6] == "1", ClassIds = Ids(f[9]),
                            FederalPlanId = long.Parse(f[10])
                        });
                        break;
                    case "federalplan":
                        var federal = new FederalPlanRecord {Plan = new DtoFederalStudyPlan(long.Parse(f[1]), f[3]), ClassType = (ClassType)byte.Parse(f[2])};
                        foreach (var h in f[4].Split(','))
                        {
                            var parts = h.Split(':');
                            federal.Hours.Add(new DtoSubjectHours(0, federal.ClassType, (GroupSubject)Enum.Parse(typeof(GroupSubject), parts[0]),
                                double.Parse(parts[1], CultureInfo.InvariantCulture), double.Parse(parts[2], CultureInfo.InvariantCulture), 0));
                        }
                        data.FederalPlans.Add(federal);
                        break;
                    case "subjecthours":
                        var plan = data.StudyPlans.Single(p => p.Plan.Id == long.Parse(f[2])).Plan;
                        plan.Hours.Add(new DtoSubjectHours(long.Parse(f[1]), plan.ClassType, (GroupSubject)Enum.Parse(typeof(GroupSubject), f[3]),
                            double.Parse(f[4], CultureInfo.InvariantCulture), double.Parse(f[5], CultureInfo.InvariantCulture),
                            double.Parse(f[6], CultureInfo.InvariantCulture)) {Lessons = new List<DtoLessonInStudyPlan>()});
                        break;
                    case "lesson":
                        var hours = data.StudyPlans.SelectMany(p => p.Plan.Hours).Single(h => h.Id == long.Parse(f[2]));
                        hours.Lessons.Add(new DtoLessonInStudyPlan(long.Parse(f[1]), hours, data.Subjects.Single(x => x.Id == long.Parse(f[3])),
                            data.Workers.Single(w => w.Worker.Id == long.Parse(f[4])).Worker,
                            Ids(f[6]).Select(id => new DtoStudentGroup(id, data.StudentGroups.Single(g => g.Id == id).SchoolClassId, null, 0)).ToList(),
                            (LessonType)Enum.Parse(typeof(LessonType), f[5]), false, null, true));
                        break;
                    case "externlesson":
                        var externHours = data.StudyPlans.SelectMany(p => p.Plan.Hours).Single(h => h.Id == long.Parse(f[2]));
                        externHours.Lessons.Add(new DtoExternLesson
                        {
                            Id = long.Parse(f[1]), SubjectHours = externHours, Subject = data.Subjects.Single(x => x.Id == long.Parse(f[3])),
                            Teacher = data.Workers.Single(w => w.Worker.Id == long.Parse(f[4])).Worker, LessonType = LessonType.Extern,
                            ClassType = externHours.ClassType.Value, Tariff = true,
                            Students = Ids(f[5]).Select(id => data.Students.Single(x => x.Student.Id == id))
                                .Select(x => new Contracts.DTO.SchoolClass.DtoStudentInLesson(x.Student.Id, "экстернат", Services.SchoolClassService.ToFio(x.Student.Fio))).ToList()
                        });
                        break;
                    case "classcomplect":
                    case "ukp":
                        (f[0] == "ukp" ? data.Ukps : data.ClassComplects).Add(new ClassComplectRecord
                        {
                            Id = long.Parse(f[1]), OuId = long.Parse(f[2]), Name = f[3], ClassIds = Ids(f[4])
                        });
                        break;
                    case "profilegroup":
                        data.ProfileGroups.Add(new ProfileGroupRecord
                        {
                            Group = new DtoProfileGroup(long.Parse(f[1]), (ClassType)byte.Parse(f[3]), f[4], f[5]),
                            OuId = long.Parse(f[2]), StudentIds = Ids(f[6])
                        });
                        break;
                    case "extern":
                        data.Externs[long.Parse(f[1])] = (ClassType)byte.Parse(f[2]);
                        break;
                    case "marktype":
                        data.MarkTypes.Add(new DtoMarkType {Id = long.Parse(f[1]), LessonId = long.Parse(f[2]), ShortText = f[3], Description = f[4],
                            StandardMarkType = StandardMarkType.NotStandard});
                        break;
                    case "mark":
                        long key;
                        data.Marks.Add(new MarkRecord
                        {
                            LessonId = long.Parse(f[1]), StudentId = long.Parse(f[2]), Value = (MarkValue)byte.Parse(f[4]),
                            Key = long.TryParse(f[3], out key) ? key : (long)(StandardMarkType)Enum.Parse(typeof(StandardMarkType), f[3])
                        });
                        break;
                    case "workerstazh":
                        data.Workers.Single(w => w.Worker.Id == long.Parse(f[1])).Stazh.Add(new DtoWorkerStazh(f[2],
                            int.Parse(f[3]), int.Parse(f[4]), int.Parse(f[5]), DateTime.Parse(f[6], CultureInfo.InvariantCulture)));
                        break;
                    case "diagram":
                        // The diagram's XML is the rest of the line.
                        data.Diagrams.Add(new DtoXmlDiagram {Name = f[1], Description = f[2], Xml = string.Join(";", f.Skip(3))});
                        break;
                    case "appserver":
                        data.AppServers.Add(new DtoAppServerForMigration
                        {
                            Id = long.Parse(f[1]), Code = f[2], Name = f[3], ParentId = long.Parse(f[4]),
                            NeedExtract = f[5] == "1", ChildAppServers = new List<string>()
                        });
                        break;
                    case "message":
                        var message = f[3] == "StudentInformationMessage"
                            ? new StudentInformationMessage(f[5], f[6], long.Parse(f[7]), f[8], null)
                            : f[3] == "TestMarksMessage" ? data.TestMarksMessage(f)
                            : new SimpleMessage(f[5], f[6]);
                        data.MigrationMessages.Add(new KeyValuePair<long, DtoMigrationMessage>(long.Parse(f[2]),
                            new DtoMigrationMessage {Id = long.Parse(f[1]), Title = f[4], Type = message.GetType().FullName, Message = message}));
                        break;
                    case "deviation":
                        // An OU's extracted data file keeps these lines without the pupils of other OUs.
                        foreach (var record in data.Students.Where(r => r.Student.Id == long.Parse(f[1])))
                            record.Deviation = new Contracts.DTO.StudentCard.DtoDeviation(new InvalidType(f[2]), new HealthDeviationType(f[3]),
                                f[5].Length == 0 ? (DevelopmentDeviationType?)null : Parse<DevelopmentDeviationType>(f[5]), new BehaviorDeviationType(f[4]));
                        break;
                    case "messagexml":
                        // The rest of the line is the XML of the message's property named.
                        var xmlMessage = data.MigrationMessages.Single(m => m.Value.Id == long.Parse(f[1])).Value.Message;
                        xmlMessage.GetType().GetProperty(f[2]).SetValue(xmlMessage, string.Join(";", f.Skip(3)), null);
                        break;
                    case "job":
                        data.Jobs.Add(new DtoJob {Id = long.Parse(f[1]), Position = f[2], JobGroup = (JobGroupType)Enum.Parse(typeof(JobGroupType), f[3])});
                        break;
                    default:
                        throw new InvalidDataException(path + ": unknown line '" + line + "'");
                }
            }
            foreach (var ou in data.Ous)
                data.SetOuStatus(ou.Id);
            data.ChangeMuo(data.Muos[0].Id);
            return data;
        }

        public IEnumerable<string> Strings(string typeName)
        {
            return Dictionaries.Where(d => d.Key == typeName).Select(d => d.Value);
        }

        public string EnumText(string typeName, string member)
        {
            List<KeyValuePair<string, string>> texts;
            var text = EnumTexts.TryGetValue(typeName, out texts) ? texts.FirstOrDefault(x => x.Key == member).Value : null;
            return text == null ? member : text.Split(';')[0];
        }

        public IList<DtoOu> OusOfMuo(long muoId)
        {
            return Ous.Where(ou => OuMuo[ou.Id] == muoId).ToList();
        }

        /// <summary>
        /// The OU switches to the first OU of the new MUO, the one the OU list then shows.
        /// </summary>
        public void ChangeMuo(long muoId)
        {
            MuoId = Muos.Single(m => m.Id == muoId).Id;
            var ous = OusOfMuo(muoId);
            if (ous.Count > 0)
                OuId = ous[0].Id;
        }

        public void ChangeOu(long ouId)
        {
            OuId = Ous.Single(ou => ou.Id == ouId).Id;
            MuoId = OuMuo[ouId];
        }

        /// <summary>
        /// The study year that the server's clock falls in; before the first one, the first.
        /// </summary>
        public DtoStudyYear StudyYear
        {
            get
            {
                var now = Now;
                return StudyYears.Where(y => y.BeginDate <= now).OrderBy(y => y.BeginDate).LastOrDefault() ?? StudyYears[0];
            }
        }
    
        /// <summary>
        /// An OU's status is its latest dated status; it is open while that one is "Открыто" (or
        /// while it has none).
        /// </summary>
        public void SetOuStatus(long ouId)
        {
            var ou = Ous.Single(o => o.Id == ouId);
            var last = OuStatuses.Where(s => s.OuId == ouId).OrderBy(s => s.ChangeDate).LastOrDefault();
            ou.Status = last == null ? null : last.Status;
            ou.IsActive = last == null || last.Status == Contracts.DTO.OuStatuses.Opened;
        }


        private static T Parse<T>(string name)
        {
            return (T)Enum.Parse(typeof(T), name);
        }

        /// <summary>
        /// The study year before the current one, by its number; the first has none.
        /// </summary>
        public DtoStudyYear PreviousStudyYear
        {
            get { return StudyYears.SingleOrDefault(y => y.Number == StudyYear.Number - 1); }
        }

        /// <summary>
        /// An owner's values of the current study year become those of the year before: the
        /// current ones go, last year's are copied in.
        /// </summary>
        public void CopyPropertiesFromLastYear(List<PropertyRecord> properties, long ownerId)
        {
            var previous = PreviousStudyYear;
            if (previous == null)
                return;
            long current = StudyYear.Id;
            properties.RemoveAll(p => p.OwnerId == ownerId && p.StudyYearId == current);
            foreach (var old in properties.Where(p => p.OwnerId == ownerId && p.StudyYearId == previous.Id).ToList())
                properties.Add(new PropertyRecord
                {
                    Id = NextId(properties, p => p.Id), OwnerId = ownerId, StudyYearId = current, Type = old.Type, Data = old.Data
                });
        }

        /// <summary>
        /// Stores a value: the record of its id, or a new one of the current study year (id 0);
        /// returns its id.
        /// </summary>
        public long SaveProperty(List<PropertyRecord> properties, long id, long ownerId, long type, string data)
        {
            var record = properties.SingleOrDefault(p => p.Id == id && id != 0);
            if (record == null)
            {
                record = new PropertyRecord {Id = NextId(properties, p => p.Id), OwnerId = ownerId, StudyYearId = StudyYear.Id, Type = type};
                properties.Add(record);
            }
            record.Data = data;
            return record.Id;
        }

        /// <summary>The next free id of a list of records.</summary>
        public static long NextId<T>(IEnumerable<T> items, Func<T, long> id)
        {
            return items.Select(id).DefaultIfEmpty(0).Max() + 1;
        }

        public long NewId()
        {
            lock (this)
                return ++lastId;
        }

        private long lastId = 100000;

        /// <summary>
        /// Gives each row of a saved card's lists that has no id yet (0 or less) an id of its own, as a server does.
        /// </summary>
        public void GiveIds(object card)
        {
            foreach (var property in card.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0))
                foreach (var row in (property.GetValue(card, null) as IEnumerable<DtoIdentified> ?? new DtoIdentified[0]).Where(r => r.Id <= 0))
                    row.Id = NewId();
        }

        public SchoolClassRecord SchoolClass(long id)
        {
            return SchoolClasses.Single(c => c.SchoolClass.Id == id);
        }

        public IEnumerable<StudentRecord> ClassStudents(long schoolClassId)
        {
            return Students.Where(s => s.SchoolClassId == schoolClassId);
        }

        /// <summary>
        /// The pupils of a group: the whole class for the default group.
        /// </summary>
        public IEnumerable<StudentRecord> GroupStudents(StudentGroupRecord group)
        {
            return ClassStudents(group.SchoolClassId).Where(s => group.IsDefault || group.StudentIds.Contains(s.Student.Id));
        }

        public StudentGroupRecord StudentGroup(long id)
        {
            return StudentGroups.Single(g => g.Id == id);
        }

        /// <summary>
        /// Every lesson of every study plan, with the plan it belongs to.
        /// </summary>
        public IEnumerable<KeyValuePair<StudyPlanRecord, DtoLessonInStudyPlan>> AllLessons()
        {
            return StudyPlans.SelectMany(p => p.Plan.Hours.SelectMany(h => h.Lessons)
                .Select(l => new KeyValuePair<StudyPlanRecord, DtoLessonInStudyPlan>(p, l)));
        }

        /// <summary>
        /// The lessons that one of the class's groups takes.
        /// </summary>
        public IEnumerable<DtoLessonInStudyPlan> ClassLessons(long schoolClassId)
        {
            return AllLessons().Select(p => p.Value)
                .Where(l => l.Groups.Any(g => StudentGroups.Any(r => r.Id == g.Id && r.SchoolClassId == schoolClassId)));
        }

        /// <summary>
        /// Records an event of the session in the audit log, under the signed-in user and the
        /// current OU's code (the MUO's when no OU is chosen).
        /// </summary>
        public void Audit(AuditEventType type, string text)
        {
            lock (AuditLog)
            {
                var ou = Ous.FirstOrDefault(o => o.Id == OuId);
                AuditLog.Add(new DtoAuditLog
                {
                    Id = AuditLog.Count == 0 ? 1 : AuditLog.Max(l => l.Id) + 1,
                    EventType = type,
                    AppServerCode = AppServerCode,
                    IxmenexCode = ou != null ? ou.IxmenexCode : AppServerCode,
                    ServerTime = DateTime.Now,
                    ClientTime = Now,
                    UserName = CurrentUser != null ? CurrentUser.Name : string.Empty,
                    ShortText = text,
                    Text = text
                });
            }
        }
    }
}
