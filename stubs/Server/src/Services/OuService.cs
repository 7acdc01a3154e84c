// Stand-in for the application server: the OUs of the data file and the session's current OU.
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.OuPassport;
using Contracts.DTO.SchoolBus;
using Contracts.DTO.SchoolPreparation;
using Contracts.DTO.LessonsPad;
using Contracts.Services;

namespace Server.Services
{
    public class OuService : ServiceBase, IOuService
    {
        public DtoOu GetCurrent()
        {
            return Data.Ous.Single(ou => ou.Id == Data.OuId);
        }

        /// <summary>
        /// The stand-in groups no OU servers: the group is the current OU alone.
        /// </summary>
        public IList<DtoOu> GetGroupOus()
        {
            return new List<DtoOu> {GetCurrent()};
        }

        /// <summary>
        /// The OUs of the current MUO.
        /// </summary>
        public IList<DtoOu> GetCurrentRegionOus()
        {
            return Data.OusOfMuo(Data.MuoId);
        }

        // Members nothing calls yet.
        public void OnStart() { throw new NotSupportedException(); }
        public DtoPropertyFolder GetRootPropertyFolder() { throw new NotSupportedException(); }
        public IList<DtoOuProperty> GetPropertiesForFolder(long ouId, OuPropertyFolder folder, long studyYearId) { throw new NotSupportedException(); }
        public void SaveProperties(IList<DtoOuProperty> dtoOuProperties) { throw new NotSupportedException(); }
        public DtoOuPassport GetPassport(long ouId) { throw new NotSupportedException(); }
        public long SavePassport(DtoOuPassport p) { throw new NotSupportedException(); }
        /// <summary>
        /// The UKPs of the session's OU with the classes each holds.
        /// </summary>
        public IList<DtoUkp> GetUkps()
        {
            return Data.Ukps.Where(u => u.OuId == Data.OuId).Select(u => new DtoUkp(u.Id, u.Name)
                {
                    Classes = u.ClassIds.Select(id => Data.SchoolClass(id).SchoolClass).ToList()
                }).ToList();
        }
        /// <summary>
        /// The subjects of the dictionary, by name: each can be given lessons.
        /// </summary>
        public IList<DtoSubject> GetUsedSubjects() { return Data.Subjects.OrderBy(x => x.Subject).ToList(); }

        /// <summary>
        /// The lessons of the subject in the OU's study plans of the current year.
        /// </summary>
        public IList<DtoLessonBySubject> GetLessonsForSubject(long subjectId)
        {
            return Data.AllLessons().Where(p => p.Key.OuId == Data.OuId && p.Key.StudyYearId == Data.StudyYear.Id && p.Value.Subject.Id == subjectId)
                .Select(p =>
                    {
                        var groups = p.Value.Groups.Select(g => Data.StudentGroup(g.Id)).ToList();
                        var lesson = new Contracts.DTO.WorkerCard.DtoLesson
                            {
                                Subject = p.Value.Subject.Subject, HoursFederal = p.Value.SubjectHours.HoursFederal,
                                HoursRegional = p.Value.SubjectHours.HoursRegional, HoursSchool = p.Value.SubjectHours.HoursOu,
                                TotalStudents = groups.Sum(g => Data.GroupStudents(g).Count())
                            };
                        foreach (var group in groups)
                            lesson.StudentsByGroups[SchoolClassService.ToGroup(group).GroupName] = Data.GroupStudents(group).Count();
                        return new DtoLessonBySubject
                            {
                                LessonId = p.Value.Id, Subject = p.Value.Subject, Lesson = lesson, Teacher = p.Value.Teacher,
                                LessonType = p.Value.LessonType, DeepStudy = p.Value.AdvancedLearning
                            };
                    }).ToList();
        }

        public IList<DtoSubject> GetSubjectsForGroup(GroupSubject group) { return Data.Subjects.Where(x => x.GroupSubject == group).ToList(); }

        public void AddNewSubject(string subjectName, string shortName, GroupSubject group)
        {
            if (Data.Subjects.Any(x => x.Subject == subjectName))
                throw new Contracts.Exceptions.IxmenexException(string.Format("Предмет '{0}' уже есть", subjectName));
            Data.Subjects.Add(new DtoSubject(Data.NewId(), subjectName, group) {ShortText = shortName});
        }

        /// <summary>
        /// A subject that lessons are given in stays.
        /// </summary>
        public void DeleteSubject(DtoSubject subject)
        {
            if (Data.AllLessons().Any(p => p.Value.Subject.Id == subject.Id))
                throw new Contracts.Exceptions.IxmenexException(string.Format("Предмет '{0}' нельзя удалить: по нему ведутся занятия", subject.Subject));
            Data.Subjects.RemoveAll(x => x.Id == subject.Id);
        }
        public IList<DtoVacancy> GetVacanctList(long ouId) { throw new NotSupportedException(); }
        public void UpdateVacancyList(IList<DtoVacancy> list, List<DtoVacancy> deleted) { throw new NotSupportedException(); }
        public IList<DtoVacancy> GetVacanctList(long ouId, bool includeClosedVacancy, System.DateTime? dateTime) { throw new NotSupportedException(); }
        public IList<DtoOu> GetCurrentForReportView() { throw new NotSupportedException(); }
        public IList<DtoCabinetSecurity> GetCabinetSecurityList(long ouId) { throw new NotSupportedException(); }
        public void UpdateCabinetSecurityList(IList<DtoCabinetSecurity> list, IList<DtoCabinetSecurity> deleted) { throw new NotSupportedException(); }
        public IList<DtoSchoolBus> GetSchoolBusList(long ouId) { throw new NotSupportedException(); }
        public void UpdateSchoolBusList(IList<DtoSchoolBus> list, IList<DtoSchoolBus> deleted) { throw new NotSupportedException(); }
        public DtoSchoolPreparation GetSchoolPreparation(long ouId, long studyYearId) { throw new NotSupportedException(); }
        public void SaveSchoolPreparation(DtoSchoolPreparation dto) { throw new NotSupportedException(); }
        public void UpdateSchoolPreparationList(IList<DtoSchoolPreparation> list, List<DtoSchoolPreparation> deleted) { throw new NotSupportedException(); }
        public void RemoveUkp(long ukpId) { Data.Ukps.RemoveAll(u => u.Id == ukpId); }
        public long SaveNewOu(DtoNewOu ou) { throw new NotSupportedException(); }
        public DtoOu GetOwner() { throw new NotSupportedException(); }
        public long GetAppServerCodeByOu(long ouId) { throw new NotSupportedException(); }
        /// <summary>
        /// A new UKP (id -1) joins the session's OU.
        /// </summary>
        public void SaveUkp(DtoUkp dto)
        {
            var record = Data.Ukps.SingleOrDefault(u => u.Id == dto.Id);
            if (record == null)
                Data.Ukps.Add(record = new ServerData.ClassComplectRecord {Id = Data.NewId(), OuId = Data.OuId});
            record.Name = dto.Text;
            record.ClassIds = dto.Classes.Select(c => c.Id).ToList();
        }
        public IList<OuPropertyTypeEx> GetPropertyTypesForFolder(OuPropertyFolder key) { throw new NotSupportedException(); }
        public int GetPropertyAsInt(long ouId, OuPropertyType propType, long studyYearId) { throw new NotSupportedException(); }
        public double GetPropertyAsDouble(long ouId, OuPropertyType propType, long studyYearId) { throw new NotSupportedException(); }
        public long GetCountOfStudentsInOu(long ouId, System.DateTime date) { throw new NotSupportedException(); }
        /// <summary>
        /// A class belongs to one UKP at most: one in another is refused with a message.
        /// </summary>
        public string AddClassToUkp(long schoolClassId, long ukpId)
        {
            if (Data.Ukps.Any(u => u.ClassIds.Contains(schoolClassId)))
                return "Класс уже приписан к УКП";
            Data.Ukps.Single(u => u.Id == ukpId).ClassIds.Add(schoolClassId);
            return null;
        }
        public IList<DtoAppServerForGrouping> GetAppServersForGrouping(IList<long> appServerIds) { throw new NotSupportedException(); }
        public IList<DtoAppServerForGrouping> CheckAppServersForGrouping(IList<DtoAppServerForGrouping> list) { throw new NotSupportedException(); }
        public void GroupOuServers(IList<long> appServerIds, long masterAppServerId) { throw new NotSupportedException(); }
        public void UnGroupOuServers(long appServerId) { throw new NotSupportedException(); }
        public void CopyProperties() { throw new NotSupportedException(); }
        public void TempMethod_CopyProperties() { throw new NotSupportedException(); }
        public IList<DtoEgeStatistic> GetEgeStatistic() { throw new NotSupportedException(); }
        public void SaveEgeStatistic(IList<DtoEgeStatistic> dto) { throw new NotSupportedException(); }
        public IList<DtoOuStatus> GetStatuses(long ouId) { throw new NotSupportedException(); }
        public void SaveOuStatuses(IList<DtoOuStatus> statuses, long ouId) { throw new NotSupportedException(); }
        public string GetParentAppServerNameForOu(long ouId) { throw new NotSupportedException(); }
    }
}
