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
using Contracts.DTO.StudyPlan;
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

        /// <summary>
        /// The OU's vacancies open at dateTime (all of them with includeClosedVacancy): opened by
        /// then and not closed before it.
        /// </summary>
        public IList<DtoVacancy> GetVacanctList(long ouId, bool includeClosedVacancy, DateTime? dateTime)
        {
            return ServerData.Copy(Data.Vacancies.Where(v => v.OuId == ouId && (includeClosedVacancy ||
                dateTime == null || v.Period == null ||
                (v.Period.BeginDate == null || v.Period.BeginDate <= dateTime) &&
                (v.Period.EndDate == null || v.Period.EndDate >= dateTime))).ToList());
        }

        /// <summary>
        /// New vacancies (id 0) are added to the current OU, the others replace theirs; the deleted
        /// ones go.
        /// </summary>
        public void UpdateVacancyList(IList<DtoVacancy> list, List<DtoVacancy> deleted)
        {
            foreach (var vacancy in deleted.Where(v => v.Id != 0))
                Data.Vacancies.RemoveAll(v => v.Id == vacancy.Id);
            foreach (var vacancy in ServerData.Copy(list))
            {
                if (vacancy.Id == 0)
                {
                    vacancy.Id = ServerData.NextId(Data.Vacancies, v => v.Id);
                    vacancy.OuId = Data.OuId;
                    Data.Vacancies.Add(vacancy);
                }
                else
                    Data.Vacancies[Data.Vacancies.FindIndex(v => v.Id == vacancy.Id)] = vacancy;
            }
        }

        /// <summary>
        /// The new OU belongs to the current MUO and is open; its code is left to the passport.
        /// </summary>
        public long SaveNewOu(DtoNewOu ou)
        {
            var id = ServerData.NextId(Data.Ous, o => o.Id);
            Data.Ous.Add(new DtoOu(id, ou.OuName, ou.OuShortName, null, true));
            Data.OuMuo[id] = Data.MuoId;
            return id;
        }

        public IList<DtoOuStatus> GetStatuses(long ouId)
        {
            return ServerData.Copy(Data.OuStatuses.Where(s => s.OuId == ouId).OrderBy(s => s.ChangeDate).ToList());
        }

        /// <summary>
        /// The list replaces the OU's statuses; the OU's status is then its latest.
        /// </summary>
        public void SaveOuStatuses(IList<DtoOuStatus> statuses, long ouId)
        {
            Data.OuStatuses.RemoveAll(s => s.OuId == ouId);
            foreach (var status in ServerData.Copy(statuses))
            {
                status.OuId = ouId;
                status.Id = ServerData.NextId(Data.OuStatuses, s => s.Id);
                Data.OuStatuses.Add(status);
            }
            Data.SetOuStatus(ouId);
        }

        /// <summary>
        /// The folder tree of the data file's OU folders, from the one without a parent.
        /// </summary>
        public DtoPropertyFolder GetRootPropertyFolder()
        {
            return Folder(Data.OuFolders.Single(f => f.Parent == null));
        }

        private static DtoPropertyFolder Folder(OuPropertyFolderEx folder)
        {
            return new DtoPropertyFolder(folder.Key)
            {
                Text = folder.Text,
                Children = Data.OuFolders.Where(f => f.Parent == folder.Key).Select(Folder).ToList()
            };
        }

        /// <summary>
        /// One property of each type of the folder, holding the OU's value of the study year (or
        /// none, id 0).
        /// </summary>
        public IList<DtoOuProperty> GetPropertiesForFolder(long ouId, OuPropertyFolder folder, long studyYearId)
        {
            var result = new List<DtoOuProperty>();
            foreach (var type in Data.OuPropertyTypes.Where(t => t.Folder == folder).OrderBy(t => t.OrderBy))
            {
                var value = Data.OuProperties.SingleOrDefault(p => p.OwnerId == ouId && p.StudyYearId == studyYearId && p.Type == (long)type.Key);
                result.Add(new DtoOuProperty(folder, type, type.DataType, value == null ? 0 : value.Id, value == null ? null : value.Data) {OuId = ouId});
            }
            return result;
        }

        /// <summary>
        /// The changed properties are stored; a new one belongs to the current study year.
        /// </summary>
        public void SaveProperties(IList<DtoOuProperty> dtoOuProperties)
        {
            foreach (var property in dtoOuProperties.Where(p => p.Changed))
                Data.SaveProperty(Data.OuProperties, property.PropertyId, property.OuId, (long)property.OuPropertyType.Key, property.Data);
        }

        /// <summary>
        /// The current OU's properties of this study year become those of the year before.
        /// </summary>
        public void TempMethod_CopyProperties()
        {
            Data.CopyPropertiesFromLastYear(Data.OuProperties, Data.OuId);
        }

        /// <summary>
        /// The OU's passport; one never saved holds the OU's names and code, empty sections, the
        /// study schedules of its classes of the current study year and, for a filial, its
        /// document.
        /// </summary>
        public DtoOuPassport GetPassport(long ouId)
        {
            DtoOuPassport passport;
            if (!Data.OuPassports.TryGetValue(ouId, out passport))
            {
                var ou = Data.Ous.Single(o => o.Id == ouId);
                passport = new DtoOuPassport(ouId, ou.Name, ou.ShortName, ou.IxmenexCode, 0)
                {
                    Codes = new DtoCodes(),
                    AdditionalInfo = new DtoAdditionalInfo(),
                    OuControl = new DtoOuControl
                    {
                        ControlForms = ((SelfGovernmentType[])Enum.GetValues(typeof(SelfGovernmentType)))
                            .ToDictionary(type => type, type => new DtoOuControlForm(type))
                    },
                    Documents = new List<DtoOuDocument>(),
                    Organizations = new List<DtoOrganizationInOu>(),
                    StudyingSchedule = new DtoStudyingSchedule
                    {
                        ClassStudyingSchedules = Data.SchoolClasses
                            .Where(c => c.OuId == ouId && c.StudyYearId == Data.StudyYear.Id)
                            .Select(c => new DtoSchoolClassStudyingShedule(c.SchoolClass.Id, c.SchoolClass.Title, null, c.SchoolClass.ClassType))
                            .ToList()
                    }
                };
            }
            passport = ServerData.Copy(passport);
            if (Data.FilialOu.ContainsKey(ouId))
                passport.FilialInfo = new MuoService().GetFilialDocument(ouId);
            return passport;
        }

        /// <summary>
        /// Each save is a new version; the OU takes the passport's names and code, a filial its
        /// document.
        /// </summary>
        public long SavePassport(DtoOuPassport p)
        {
            var passport = ServerData.Copy(p);
            passport.Version++;
            Data.OuPassports[passport.OuId] = passport;
            var ou = Data.Ous.Single(o => o.Id == passport.OuId);
            ou.Name = passport.GeneralData.Name;
            ou.ShortName = passport.GeneralData.ShortName;
            ou.IxmenexCode = passport.GeneralData.IxmenexCode;
            if (passport.FilialInfo != null)
                new MuoService().SaveFilialDocument(passport.FilialInfo);
            return passport.OuId;
        }

        // Members nothing calls yet.
        public void OnStart() { throw new NotSupportedException(); }
        /// <summary>
        /// The UKPs of the session's OU with their short name, phone and the classes each holds.
        /// </summary>
        public IList<DtoUkp> GetUkps()
        {
            return Data.Ukps.Where(u => u.OuId == Data.OuId).Select(u => new DtoUkp(u.Id, u.Name)
                {
                    ShortName = u.ShortName, Phone = u.Phone,
                    Classes = u.ClassIds.Select(id => Data.SchoolClass(id).SchoolClass).ToList()
                }).ToList();
        }
        /// <summary>
        /// The subjects of the dictionary, by name, that have lessons in the OU's study plans of the current year.
        /// </summary>
        public IList<DtoSubject> GetUsedSubjects()
        {
            return Data.Subjects.Where(x => YearLessons().Any(p => p.Value.Subject.Id == x.Id)).OrderBy(x => x.Subject).ToList();
        }

        private static IEnumerable<KeyValuePair<ServerData.StudyPlanRecord, DtoLessonInStudyPlan>> YearLessons()
        {
            return Data.AllLessons().Where(p => p.Key.OuId == Data.OuId && p.Key.StudyYearId == Data.StudyYear.Id);
        }

        /// <summary>
        /// The lessons of the subject in the OU's study plans of the current year.
        /// </summary>
        public IList<DtoLessonBySubject> GetLessonsForSubject(long subjectId)
        {
            return YearLessons().Where(p => p.Value.Subject.Id == subjectId)
                .Select(p => new DtoLessonBySubject
                    {
                        LessonId = p.Value.Id, Subject = p.Value.Subject, Lesson = LessonOf(p.Value), Teacher = p.Value.Teacher,
                        LessonType = p.Value.LessonType, DeepStudy = p.Value.AdvancedLearning
                    }).ToList();
        }

        /// <summary>
        /// A lesson as the lists show it: its subject, hours and the pupils of each of its groups.
        /// </summary>
        internal static Contracts.DTO.WorkerCard.DtoLesson LessonOf(Contracts.DTO.StudyPlan.DtoLessonInStudyPlan planLesson)
        {
            var groups = planLesson.Groups.Select(g => Data.StudentGroup(g.Id)).ToList();
            var lesson = new Contracts.DTO.WorkerCard.DtoLesson
                {
                    Subject = planLesson.Subject.Subject, HoursFederal = planLesson.SubjectHours.HoursFederal,
                    HoursRegional = planLesson.SubjectHours.HoursRegional, HoursSchool = planLesson.SubjectHours.HoursOu,
                    TotalStudents = groups.Sum(g => Data.GroupStudents(g).Count())
                };
            foreach (var group in groups)
                lesson.StudentsByGroups[SchoolClassService.ToGroup(group).GroupName] = Data.GroupStudents(group).Count();
            return lesson;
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
        public IList<DtoOu> GetCurrentForReportView() { throw new NotSupportedException(); }
        public IList<DtoCabinetSecurity> GetCabinetSecurityList(long ouId)
        {
            return ServerData.Copy(Data.CabinetSecurities.Where(c => c.OuId == ouId).ToList());
        }

        /// <summary>
        /// The list is the whole grid of the current OU: it takes the place of the OU's rows, new
        /// rows (id 0) get an id, so saving the same grid twice adds nothing; the deleted ones go.
        /// </summary>
        public void UpdateCabinetSecurityList(IList<DtoCabinetSecurity> list, IList<DtoCabinetSecurity> deleted)
        {
            var rows = ServerData.Copy(list.ToList());
            Data.CabinetSecurities.RemoveAll(c => c.OuId == Data.OuId || deleted.Any(d => d.Id != 0 && d.Id == c.Id));
            foreach (var row in rows)
            {
                row.OuId = Data.OuId;
                if (row.Id == 0)
                    row.Id = Data.NewId(Data.CabinetSecurities.Concat(rows), c => c.Id);
                Data.CabinetSecurities.Add(row);
            }
        }

        public IList<DtoSchoolBus> GetSchoolBusList(long ouId)
        {
            return ServerData.Copy(Data.SchoolBuses.Where(b => b.OuId == ouId).Select(b => b.Bus).ToList());
        }

        /// <summary>
        /// As the cabinets: the list takes the place of the current OU's buses; a new bus gets the
        /// next free number.
        /// </summary>
        public void UpdateSchoolBusList(IList<DtoSchoolBus> list, IList<DtoSchoolBus> deleted)
        {
            var buses = ServerData.Copy(list.ToList());
            Data.SchoolBuses.RemoveAll(b => b.OuId == Data.OuId || deleted.Any(d => d.Id != 0 && d.Id == b.Bus.Id));
            foreach (var bus in buses)
            {
                if (bus.Id == 0)
                    bus.Id = Data.NewId(Data.SchoolBuses.Select(b => b.Bus).Concat(buses), b => b.Id);
                Data.SchoolBuses.Add(new ServerData.SchoolBusRecord {Bus = bus, OuId = Data.OuId});
            }
        }

        /// <summary>
        /// The OU's record for the study year; a new, empty one (id 0) when none is saved yet.
        /// </summary>
        public DtoSchoolPreparation GetSchoolPreparation(long ouId, long studyYearId)
        {
            var saved = Data.SchoolPreparations.FirstOrDefault(p => p.OuId == ouId && p.StudyYear.Id == studyYearId);
            return saved != null
                ? ServerData.Copy(saved)
                : new DtoSchoolPreparation
                  {
                      OuId = ouId, StudyYear = Data.StudyYears.Single(y => y.Id == studyYearId),
                      JobList = new List<DtoSchoolPreparationRepair>()
                  };
        }

        /// <summary>
        /// Takes the place of the OU's record for its study year; it and its new repair jobs get ids.
        /// </summary>
        public void SaveSchoolPreparation(DtoSchoolPreparation dto)
        {
            var record = ServerData.Copy(dto);
            var saved = Data.SchoolPreparations.FirstOrDefault(p => p.OuId == record.OuId && p.StudyYear.Id == record.StudyYear.Id);
            record.Id = saved != null ? saved.Id : Data.NewId(Data.SchoolPreparations, p => p.Id);
            Data.SchoolPreparations.Remove(saved);
            var jobs = Data.SchoolPreparations.SelectMany(p => p.JobList).Concat(record.JobList);
            foreach (var job in record.JobList)
            {
                job.SchoolPreparationId = record.Id;
                if (job.Id == 0)
                    job.Id = Data.NewId(jobs, j => j.Id);
            }
            Data.SchoolPreparations.Add(record);
        }
        public void UpdateSchoolPreparationList(IList<DtoSchoolPreparation> list, List<DtoSchoolPreparation> deleted) { throw new NotSupportedException(); }
        public void RemoveUkp(long ukpId) { Data.Ukps.RemoveAll(u => u.Id == ukpId); }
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
            record.ShortName = dto.ShortName;
            record.Phone = dto.Phone;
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
        /// <summary>
        /// The servers below this one that the migration view chose, each checked for grouping.
        /// </summary>
        public IList<DtoAppServerForGrouping> GetAppServersForGrouping(IList<long> appServerIds)
        {
            return CheckAppServersForGrouping(Data.AppServers.Where(s => appServerIds.Contains(s.Id))
                .Select(s => new DtoAppServerForGrouping {Id = s.Id, Code = s.Code, Name = s.Name, AddByUser = true}).ToList());
        }

        /// <summary>
        /// "OK" for a server that can join a group: extracted, below this server, in no group.
        /// </summary>
        public IList<DtoAppServerForGrouping> CheckAppServersForGrouping(IList<DtoAppServerForGrouping> list)
        {
            foreach (var server in list)
            {
                var appServer = Data.AppServers.Single(s => s.Id == server.Id);
                server.Message = appServer.NeedExtract ? "База не выгружена"
                    : appServer.GroupMaster || appServer.ParentId != Data.AppServerId ? "Уже в группе" : "OK";
            }
            return list;
        }

        /// <summary>
        /// The master stands for the group in the migration list; the others go under it.
        /// </summary>
        public void GroupOuServers(IList<long> appServerIds, long masterAppServerId)
        {
            var master = Data.AppServers.Single(s => s.Id == masterAppServerId);
            foreach (var server in Data.AppServers.Where(s => appServerIds.Contains(s.Id) && s.Id != masterAppServerId))
            {
                server.ParentId = master.Id;
                master.ChildAppServers.Add(server.Name);
            }
            master.GroupMaster = true;
        }

        public void UnGroupOuServers(long appServerId)
        {
            var master = Data.AppServers.Single(s => s.Id == appServerId);
            foreach (var server in Data.AppServers.Where(s => s.ParentId == master.Id))
                server.ParentId = master.ParentId;
            master.ChildAppServers.Clear();
            master.GroupMaster = false;
        }
        public void CopyProperties() { throw new NotSupportedException(); }
        /// <summary>
        /// The current OU's statistic, a row for every EGE subject (zeros where none is saved).
        /// </summary>
        public IList<DtoEgeStatistic> GetEgeStatistic()
        {
            return Data.EgeSubjects.Select(subject =>
                {
                    var saved = Data.EgeStatistics.FirstOrDefault(s => s.OuId == Data.OuId && s.Statistic.EgeSubjectId == subject.Id);
                    var row = saved != null ? ServerData.Copy(saved.Statistic) : new DtoEgeStatistic {EgeSubjectId = subject.Id};
                    row.Subject = subject.Text;
                    return row;
                }).ToList();
        }

        public void SaveEgeStatistic(IList<DtoEgeStatistic> dto)
        {
            foreach (var row in ServerData.Copy(dto.ToList()))
            {
                var saved = Data.EgeStatistics.FirstOrDefault(s => s.OuId == Data.OuId && s.Statistic.EgeSubjectId == row.EgeSubjectId);
                row.Id = saved != null ? saved.Statistic.Id : Data.NewId(Data.EgeStatistics, s => s.Statistic.Id);
                Data.EgeStatistics.Remove(saved);
                Data.EgeStatistics.Add(new ServerData.EgeStatisticRecord {Statistic = row, OuId = Data.OuId});
            }
        }
        public string GetParentAppServerNameForOu(long ouId) { throw new NotSupportedException(); }
    }
}
