// Stand-in for the application server: TestService. The tests (GIA/EGE) of the data file, their
// participants (pupils of the current OU) and marks, the import of marks and the EGE export.
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.MigrationMessages.Xml;
using Contracts.DTO.Test;
using Contracts.Services;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System;

namespace Server.Services
{
    public class TestService : ServiceBase, ITestService
    {
        /// <summary>
        /// Every test; only those the given server made can be changed there.
        /// </summary>
        public IList<DtoTest> GetAll(long appServId)
        {
            return Data.Tests.Select(t => ToDto(t, appServId)).ToList();
        }

        public long Save(DtoTest dtoTest)
        {
            var test = ServerData.Copy(dtoTest);
            var record = Data.Tests.FirstOrDefault(t => t.Test.Id == test.Id && test.Id != 0);
            if (record == null)
            {
                test.Id = Data.NewId(Data.Tests, t => t.Test.Id);
                Data.Tests.Add(new ServerData.TestRecord {Test = test, AppServerId = Data.AppServerId});
                return test.Id;
            }
            if (record.AppServerId != Data.AppServerId)
                throw new InvalidOperationException("Тестирование создано на другом сервере и не может быть изменено");
            record.Test = test;
            // A subject taken off the test takes its participants with it.
            Data.TestParticipants.RemoveAll(p => p.TestId == test.Id && test.Subjects.All(s => s.Id != p.SubjectId));
            return test.Id;
        }

        public void Delete(long testId)
        {
            Data.Tests.RemoveAll(t => t.Test.Id == testId);
            Data.TestParticipants.RemoveAll(p => p.TestId == testId);
        }

        public DtoTest Get(long testId)
        {
            return ToDto(Data.Tests.Single(t => t.Test.Id == testId), Data.AppServerId);
        }

        /// <summary>
        /// The list takes the place of the current OU's participants in the subject; those who stay
        /// keep their marks.
        /// </summary>
        public void SaveParticipants(DtoTestParticipants dtoTest)
        {
            var ids = dtoTest.Participants.Select(p => p.StudentInClassId).ToList();
            Data.TestParticipants.RemoveAll(p => p.TestId == dtoTest.Id && p.SubjectId == dtoTest.Subject.Id
                                                 && OuOf(p.StudentId) == Data.OuId && !ids.Contains(p.StudentId));
            foreach (var id in ids.Where(id => Participant(dtoTest.Id, dtoTest.Subject.Id, id) == null))
                Data.TestParticipants.Add(new ServerData.TestParticipantRecord {TestId = dtoTest.Id, SubjectId = dtoTest.Subject.Id, StudentId = id});
        }

        /// <summary>
        /// The pupils of the current OU in this study year's classes of the type's grades.
        /// </summary>
        public IList<DtoTestParticipant> GetParticipants(TestParticipantsType type)
        {
            var classTypes = type.ClassTypes().ToList();
            var classes = Data.SchoolClasses.Where(c => c.OuId == Data.OuId && c.StudyYearId == Data.StudyYear.Id
                                                        && classTypes.Contains(c.SchoolClass.ClassType)).Select(c => c.SchoolClass.Id).ToList();
            return Data.Students.Where(s => s.SchoolClassId.HasValue && classes.Contains(s.SchoolClassId.Value))
                .Select(s => ToParticipant(s.Student.Id)).OrderBy(p => p.Class).ThenBy(p => p.Fio.LongFio).ToList();
        }

        /// <summary>
        /// The OU chooses its own participants and enters their marks, in any test it sees.
        /// </summary>
        public DtoTestParticipants GetTestParticipants(long testId, long subjectId)
        {
            var test = Get(testId);
            return new DtoTestParticipants
            {
                Id = testId, Code = test.Code, Text = test.Text, ShortText = test.ShortText, Editable = true,
                Subject = test.Subjects.Single(s => s.Id == subjectId), ParticipantsType = test.ParticipantsType.Key,
                Participants = Participants(testId, subjectId).Select(p => ToParticipant(p.StudentId)).ToList()
            };
        }

        public DtoTestMarks GetTestMarks(long testId, long subjectId)
        {
            var test = Get(testId);
            return new DtoTestMarks
            {
                Id = testId, Code = test.Code, Text = test.Text, ShortText = test.ShortText, Editable = true,
                Subject = test.Subjects.Single(s => s.Id == subjectId),
                Marks = Participants(testId, subjectId).Select(p =>
                    {
                        var participant = ToParticipant(p.StudentId);
                        return new DtoTestParticipantMark
                        {
                            Id = p.StudentId, Fio = participant.Fio, Class = participant.Class, DocumentSeria = p.DocumentSeria,
                            DocumentNumber = p.DocumentNumber, Mark5 = p.Mark5, Mark100 = p.Mark100
                        };
                    }).ToList()
            };
        }

        public void SaveMarks(DtoTestMarks dtoTest)
        {
            foreach (var mark in dtoTest.Marks)
            {
                var record = Participant(dtoTest.Id, dtoTest.Subject.Id, mark.Id);
                record.Mark5 = mark.Mark5;
                record.Mark100 = mark.Mark100;
                record.DocumentSeria = mark.DocumentSeria;
                record.DocumentNumber = mark.DocumentNumber;
            }
        }

        /// <summary>
        /// Each row's marks go to the participant of the current OU with its name; a row that names
        /// no participant, or holds a mark out of its scale or no number, is handed back with why.
        /// </summary>
        public IDictionary<XmlTestMark, string> ImportMarks(long testId, long subjectId, DataTable dataTable)
        {
            var errors = new Dictionary<XmlTestMark, string>();
            var found = new List<KeyValuePair<ServerData.TestParticipantRecord, XmlTestMark>>();
            foreach (DataRow row in dataTable.Rows)
            {
                XmlTestMark mark;
                try
                {
                    mark = new XmlTestMark(row);
                }
                catch (FormatException)
                {
                    errors[new XmlTestMark
                    {
                        Family = row[ImportMarksColumnNames.Family].ToString(), Name = row[ImportMarksColumnNames.Name].ToString(),
                        Surname = row[ImportMarksColumnNames.Surname].ToString()
                    }] = "Оценка не число";
                    continue;
                }
                var fio = new Fio(mark.Family, mark.Name, mark.Surname);
                var participant = Participants(testId, subjectId).FirstOrDefault(p => Equals(ToParticipant(p.StudentId).Fio, fio));
                if (participant == null)
                    errors[mark] = "Участник не найден";
                else if (mark.Mark5 < 0 || mark.Mark5 > 5 || mark.Mark100 < 0 || mark.Mark100 > 100)
                    errors[mark] = "Оценка вне шкалы";
                else
                    found.Add(new KeyValuePair<ServerData.TestParticipantRecord, XmlTestMark>(participant, mark));
            }
            // Nothing is imported while a row is wrong, so the corrected table can be imported again.
            if (errors.Count == 0)
                foreach (var pair in found)
                {
                    pair.Key.Mark5 = pair.Value.Mark5;
                    pair.Key.Mark100 = pair.Value.Mark100;
                    pair.Key.DocumentSeria = pair.Value.DocSeria;
                    pair.Key.DocumentNumber = pair.Value.DocNumber;
                }
            return errors;
        }

        /// <summary>
        /// The files of the EGE base for the participants of the graduates' tests in the current
        /// MUO's OUs: one line a participant, one a participant's exam on each day of its subject,
        /// one an OU. Fields are separated by ';'.
        /// </summary>
        public DtoEgeExportData MakeEgeData(DtoEgeExamDay[] days)
        {
            var ous = Data.OusOfMuo(Data.MuoId).Select(ou => ou.Id).ToList();
            var tests = Data.Tests.Where(t => t.Test.ParticipantsType.Key == TestParticipantsType.GraduateFullSchool).Select(t => t.Test.Id).ToList();
            var exams = Data.TestParticipants.Where(p => tests.Contains(p.TestId) && ous.Contains(OuOf(p.StudentId))).ToList();

            var participants = new StringBuilder("Код участника;Фамилия;Имя;Отчество;Серия документа;Номер документа;Дата рождения;Класс;Код ОУ\r\n");
            foreach (var exam in exams.GroupBy(p => p.StudentId).Select(g => g.First()))
            {
                var student = Data.Students.Single(s => s.Student.Id == exam.StudentId);
                var fio = ToParticipant(exam.StudentId);
                participants.AppendFormat("{0};{1};{2};{3};{4};{5};{6:dd.MM.yyyy};{7};{8}\r\n", student.Student.Id, fio.Fio.Family,
                    fio.Fio.Name, fio.Fio.Surname, exam.DocumentSeria, exam.DocumentNumber, student.Student.BirthDate, fio.Class,
                    Data.Ous.Single(ou => ou.Id == student.OuId).IxmenexCode);
            }
            var participantsExams = new StringBuilder("Код участника;Код экзамена;Код предмета\r\n");
            foreach (var exam in exams)
                foreach (var day in days.Where(d => d.EgeSubjectCode == exam.SubjectId))
                    participantsExams.AppendFormat("{0};{1};{2}\r\n", exam.StudentId, day.Code, day.EgeSubjectCode);
            var schools = new StringBuilder("Код ОУ;Наименование;Краткое наименование\r\n");
            foreach (var ou in Data.Ous.Where(ou => exams.Any(p => OuOf(p.StudentId) == ou.Id)))
                schools.AppendFormat("{0};{1};{2}\r\n", ou.IxmenexCode, ou.Name, ou.ShortName);
            return new DtoEgeExportData
            {
                ParticipantsCsv = participants.ToString(), ParticipantsExamsCsv = participantsExams.ToString(), SchoolsCsv = schools.ToString()
            };
        }

        private static DtoTest ToDto(ServerData.TestRecord record, long appServId)
        {
            var test = ServerData.Copy(record.Test);
            test.Editable = record.AppServerId == appServId;
            test.ParticipantsType = Data.ParticipantsType(test.ParticipantsType.Key);
            return test;
        }

        private static long OuOf(long studentId)
        {
            return Data.Students.Single(s => s.Student.Id == studentId).OuId;
        }

        private static ServerData.TestParticipantRecord Participant(long testId, long subjectId, long studentId)
        {
            return Data.TestParticipants.FirstOrDefault(p => p.TestId == testId && p.SubjectId == subjectId && p.StudentId == studentId);
        }

        /// <summary>
        /// The subject's participants among the pupils of the current OU.
        /// </summary>
        private static IEnumerable<ServerData.TestParticipantRecord> Participants(long testId, long subjectId)
        {
            return Data.TestParticipants.Where(p => p.TestId == testId && p.SubjectId == subjectId && OuOf(p.StudentId) == Data.OuId);
        }

        /// <summary>
        /// A pupil as a participant: the stand-in keeps one class a pupil, so the pupil's id stands
        /// for its place in the class.
        /// </summary>
        private static DtoTestParticipant ToParticipant(long studentId)
        {
            var student = Data.Students.Single(s => s.Student.Id == studentId);
            var names = (student.Student.Fio ?? "").Split(new[] {' '}, 3, StringSplitOptions.RemoveEmptyEntries);
            var schoolClass = Data.SchoolClasses.FirstOrDefault(c => c.SchoolClass.Id == student.SchoolClassId);
            return new DtoTestParticipant
            {
                StudentInClassId = studentId,
                Fio = new Fio(names.ElementAtOrDefault(0), names.ElementAtOrDefault(1), names.ElementAtOrDefault(2)),
                Class = schoolClass != null ? schoolClass.SchoolClass.Title : ""
            };
        }

        // Members nothing calls yet.
        /// <summary>The reports' test choice: the tests of the data file.</summary>
        public IList<DtoTest> GetAllForReport(long appServId)
        {
            return GetAll(appServId);
        }
        public bool CheckParticipants(long testId, long subjId) { throw new NotSupportedException(); }
    }
}
