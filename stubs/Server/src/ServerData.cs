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
        // Dictionaries: texts of a string dictionary and of an enum's members, by type name.
        public readonly List<KeyValuePair<string, string>> Dictionaries = new List<KeyValuePair<string, string>>();
        public readonly Dictionary<string, string> EnumTexts = new Dictionary<string, string>();
        // KLADR: one street a line, with its region, district, settlement and post index.
        public readonly List<string[]> Kladr = new List<string[]>();
        // The pupils' marks of past years, by pupil id.
        public readonly List<KeyValuePair<long, Contracts.DTO.DtoMarkHistory>> MarkHistory = new List<KeyValuePair<long, Contracts.DTO.DtoMarkHistory>>();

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
            public DateTime? InDate;
        }

        public class WorkerRecord
        {
            public DtoWorker Worker;
            public long OuId;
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
                            SchoolClassId = f[3].Length == 0 ? (long?)null : long.Parse(f[3])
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
                        break;
                    case "kladr":
                        data.Kladr.Add(f.Skip(1).ToArray());
                        break;
                    case "markhistory":
                        data.MarkHistory.Add(new KeyValuePair<long, Contracts.DTO.DtoMarkHistory>(long.Parse(f[1]),
                            new Contracts.DTO.DtoMarkHistory((ClassType)byte.Parse(f[2]), f[3], f[4], f[5], f[6], f[7], f[8], f[9], f[10])));
                        break;
                    default:
                        throw new InvalidDataException(path + ": unknown line '" + line + "'");
                }
            }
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
    }
}
