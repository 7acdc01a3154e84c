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
using Contracts.Services;

namespace Server
{
    public class ServerData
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
        // Dictionaries: texts of a string dictionary and of an enum's members, by type name.
        public readonly List<KeyValuePair<string, string>> Dictionaries = new List<KeyValuePair<string, string>>();
        public readonly Dictionary<string, string> EnumTexts = new Dictionary<string, string>();
        // KLADR: one street a line, with its region, district, settlement and post index.
        public readonly List<string[]> Kladr = new List<string[]>();
        // The OU and MUO screens: OU statuses, vacancies, the filials' OU (filial id -> its OU id)
        // and their documents.
        public readonly List<DtoOuStatus> OuStatuses = new List<DtoOuStatus>();
        public readonly List<DtoVacancy> Vacancies = new List<DtoVacancy>();
        public readonly Dictionary<long, long> FilialOu = new Dictionary<long, long>();
        public readonly Dictionary<long, DtoOuDocument> FilialDocuments = new Dictionary<long, DtoOuDocument>();
        // The OU and MUO properties: their folders, their types and their values by study year;
        // the further fields of an "enum" line ("Name=value"), by enum and member.
        public readonly List<OuPropertyFolderEx> OuFolders = new List<OuPropertyFolderEx>();
        public readonly List<OuPropertyTypeEx> OuPropertyTypes = new List<OuPropertyTypeEx>();
        public readonly List<PropertyRecord> OuProperties = new List<PropertyRecord>();
        public readonly List<MuoPropertyFolderEx> MuoFolders = new List<MuoPropertyFolderEx>();
        public readonly List<MuoPropertyTypeEx> MuoPropertyTypes = new List<MuoPropertyTypeEx>();
        public readonly List<PropertyRecord> MuoProperties = new List<PropertyRecord>();
        public readonly Dictionary<string, string[]> EnumFields = new Dictionary<string, string[]>();
        public readonly Dictionary<long, Contracts.DTO.Muo.DtoMuoPassport> MuoPassports = new Dictionary<long, Contracts.DTO.Muo.DtoMuoPassport>();
        public readonly Dictionary<long, Contracts.DTO.OuPassport.DtoOuPassport> OuPassports = new Dictionary<long, Contracts.DTO.OuPassport.DtoOuPassport>();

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
        }

        public class WorkerRecord
        {
            public DtoWorker Worker;
            public long OuId;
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
        /// Each line is a kind and its fields separated by ';'; empty lines and lines starting with
        /// '#' are skipped. The session starts in the first MUO and its first OU.
        /// </summary>
        public static ServerData Load(string path)
        {
            var data = new ServerData();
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
                            OuId = long.Parse(f[2])
                        });
                        break;
                    case "dict":
                        data.Dictionaries.Add(new KeyValuePair<string, string>(f[1], f[2]));
                        break;
                    case "enum":
                        data.EnumTexts[f[1] + "." + f[2]] = f[3];
                        data.EnumFields[f[1] + "." + f[2]] = f.Skip(4).ToArray();
                        break;
                    case "kindergroup":
                        data.KinderGroups.Add(new KeyValuePair<long, string>(long.Parse(f[1]), f[2]));
                        break;
                    case "kladr":
                        data.Kladr.Add(f.Skip(1).ToArray());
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
            string text;
            return EnumTexts.TryGetValue(typeName + "." + member, out text) ? text : member;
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

        /// <summary>
        /// A deep copy, as remoting hands a serialized object over: the embedded sign-in then
        /// gives the client no objects of the data to change before it saves them.
        /// </summary>
        public static T Copy<T>(T value)
        {
            using (var stream = new MemoryStream())
            {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(stream, value);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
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
    }
}
