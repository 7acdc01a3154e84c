// Stand-in for the application server: the data of the tests (GIA/EGE) and of the OU's school
// bus, cabinet equipment, school preparation and EGE statistic, read from the data file's lines
// egesubject, test, testparticipant, cabinet, schoolbus, schoolpreparation, schoolrepair and
// egestatistic.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Contracts.DTO;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolBus;
using Contracts.DTO.SchoolPreparation;
using Contracts.DTO.Test;

namespace Server
{
    public partial class ServerData
    {
        public readonly List<DtoEgeSubject> EgeSubjects = new List<DtoEgeSubject>();
        public readonly List<TestRecord> Tests = new List<TestRecord>();
        public readonly List<TestParticipantRecord> TestParticipants = new List<TestParticipantRecord>();
        public readonly List<DtoCabinetSecurity> CabinetSecurities = new List<DtoCabinetSecurity>();
        public readonly List<SchoolBusRecord> SchoolBuses = new List<SchoolBusRecord>();
        public readonly List<DtoSchoolPreparation> SchoolPreparations = new List<DtoSchoolPreparation>();
        public readonly List<EgeStatisticRecord> EgeStatistics = new List<EgeStatisticRecord>();

        /// <summary>
        /// A test belongs to the application server that made it: only there can it be changed.
        /// </summary>
        public class TestRecord
        {
            public DtoTest Test;
            public long AppServerId;
        }

        /// <summary>
        /// A pupil taking a test in a subject, with the marks (0: none yet) and the document the
        /// marks were given for.
        /// </summary>
        public class TestParticipantRecord
        {
            public long TestId;
            public long SubjectId;
            public long StudentId;
            public int Mark5;
            public int Mark100;
            public string DocumentSeria;
            public string DocumentNumber;
        }

        public class SchoolBusRecord
        {
            public DtoSchoolBus Bus;
            public long OuId;
        }

        public class EgeStatisticRecord
        {
            public DtoEgeStatistic Statistic;
            public long OuId;
        }

        /// <summary>
        /// A copy, so that what a client holds (in the embedded mode the same objects) changes the
        /// data only when it is saved, as over remoting.
        /// </summary>
        public static T Copy<T>(T obj)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, obj);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        public long NewId<T>(IEnumerable<T> items, Func<T, long> id)
        {
            return items.Select(id).DefaultIfEmpty(0).Max() + 1;
        }

        private static DateTime? Date(string text)
        {
            return text.Length == 0 ? (DateTime?)null : DateTime.Parse(text, CultureInfo.InvariantCulture);
        }

        private static double Number(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        public TestParticipantsTypeEx ParticipantsType(TestParticipantsType type)
        {
            return new TestParticipantsTypeEx {Key = type, Text = EnumText(typeof(TestParticipantsType).Name, type.ToString())};
        }

        private void ReadTestsAndOuLine(string[] f)
        {
            switch (f[0])
            {
                case "egesubject":
                    EgeSubjects.Add(new DtoEgeSubject {Id = long.Parse(f[1]), Text = f[2]});
                    break;
                case "test":
                    var test = new DtoTest
                    {
                        Id = long.Parse(f[1]), Code = f[3], Text = f[4], ShortText = f[5],
                        ParticipantsType = new TestParticipantsTypeEx {Key = (TestParticipantsType)Enum.Parse(typeof(TestParticipantsType), f[6])},
                        Period = new Period(Date(f[7]), Date(f[8]))
                    };
                    foreach (var subjectId in f[9].Split(','))
                        test.Subjects.Add(EgeSubjects.Single(s => s.Id == long.Parse(subjectId)));
                    Tests.Add(new TestRecord {Test = test, AppServerId = long.Parse(f[2])});
                    break;
                case "testparticipant":
                    TestParticipants.Add(new TestParticipantRecord
                    {
                        TestId = long.Parse(f[1]), SubjectId = long.Parse(f[2]), StudentId = long.Parse(f[3]),
                        Mark5 = int.Parse(f[4]), Mark100 = int.Parse(f[5]), DocumentSeria = f[6], DocumentNumber = f[7]
                    });
                    break;
                case "cabinet":
                    CabinetSecurities.Add(new DtoCabinetSecurity
                    {
                        Id = long.Parse(f[1]), OuId = long.Parse(f[2]), CabinetSecuritySubject = f[3],
                        CabinetQuantity = int.Parse(f[4]), SpecCabinetQuantity = int.Parse(f[5]), PrintedEquipment = int.Parse(f[6]),
                        DemonstrationEquipment = int.Parse(f[7]), LaborEquipment = int.Parse(f[8]), CorEquipment = int.Parse(f[9]),
                        NeedEquipment = f[10]
                    });
                    break;
                case "schoolbus":
                    SchoolBuses.Add(new SchoolBusRecord {Bus = new DtoSchoolBus {Id = long.Parse(f[1])}, OuId = long.Parse(f[2])});
                    break;
                case "schoolpreparation":
                    SchoolPreparations.Add(new DtoSchoolPreparation
                    {
                        Id = long.Parse(f[1]), OuId = long.Parse(f[2]), StudyYear = StudyYears.Single(y => y.Id == long.Parse(f[3])),
                        DateRecord = Date(f[4]), OgpnTotal = int.Parse(f[5]), OgpnDone = int.Parse(f[6]),
                        RpndTotal = int.Parse(f[7]), RpndDone = int.Parse(f[8]), AcceptComission = f[9] == "1", DateAccept = Date(f[10]),
                        JobList = new List<DtoSchoolPreparationRepair>()
                    });
                    break;
                case "schoolrepair":
                    SchoolPreparations.Single(p => p.Id == long.Parse(f[2])).JobList.Add(new DtoSchoolPreparationRepair
                    {
                        Id = long.Parse(f[1]), SchoolPreparationId = long.Parse(f[2]), SchoolPreparationName = f[3],
                        SchoolPreparationType = f[4], MuoFinance = Number(f[5]), RegionFinance = Number(f[6]),
                        OtherFinance = Number(f[7]), TotalSpent = Number(f[8]), BeginDate = Date(f[9]), EndDate = Date(f[10])
                    });
                    break;
                case "egestatistic":
                    EgeStatistics.Add(new EgeStatisticRecord
                    {
                        Statistic = new DtoEgeStatistic
                        {
                            Id = long.Parse(f[1]), EgeSubjectId = long.Parse(f[3]), Participants = int.Parse(f[4]),
                            Passed = int.Parse(f[5]), Average = f[6]
                        },
                        OuId = long.Parse(f[2])
                    });
                    break;
            }
        }

        /// <summary>
        /// A test marks message (line: ...;test id;subject id;pupil id:mark5:mark100,...): the marks of the
        /// pupils named, with the document of their registration on the test where they have one.
        /// </summary>
        public Contracts.DTO.MigrationMessages.TestMarksMessage TestMarksMessage(string[] f)
        {
            long testId = long.Parse(f[7]), subjectId = long.Parse(f[8]);
            var marks = new List<Contracts.DTO.MigrationMessages.Xml.XmlTestMark>();
            foreach (var p in f[9].Split(',').Select(m => m.Split(':')))
            {
                var fio = Students.Single(s => s.Student.Id == long.Parse(p[0])).Student.Fio.Split(' ');
                var reg = TestParticipants.FirstOrDefault(t => t.TestId == testId && t.SubjectId == subjectId && t.StudentId == long.Parse(p[0]));
                marks.Add(new Contracts.DTO.MigrationMessages.Xml.XmlTestMark
                {
                    Family = fio[0], Name = fio[1], Surname = fio[2], Mark5 = int.Parse(p[1]), Mark100 = int.Parse(p[2]),
                    DocSeria = reg == null ? "" : reg.DocumentSeria, DocNumber = reg == null ? "" : reg.DocumentNumber
                });
            }
            var xml = new Contracts.DTO.MigrationMessages.Xml.XmlTestMarkInfo {Marks = marks}.GetXmlString();
            return new Contracts.DTO.MigrationMessages.TestMarksMessage(f[5], f[6], xml) {TestId = testId, SubjectId = subjectId};
        }
    }
}
