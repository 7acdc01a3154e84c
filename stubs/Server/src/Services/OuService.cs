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
        public IList<DtoUkp> GetUkps() { throw new NotSupportedException(); }
        public IList<DtoSubject> GetUsedSubjects() { throw new NotSupportedException(); }
        public IList<DtoLessonBySubject> GetLessonsForSubject(long subjectId) { throw new NotSupportedException(); }
        public IList<DtoSubject> GetSubjectsForGroup(GroupSubject group) { throw new NotSupportedException(); }
        public void AddNewSubject(string subjectName, string shortName, GroupSubject group) { throw new NotSupportedException(); }
        public void DeleteSubject(DtoSubject subject) { throw new NotSupportedException(); }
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
        public void RemoveUkp(long ukpId) { throw new NotSupportedException(); }
        public long SaveNewOu(DtoNewOu ou) { throw new NotSupportedException(); }
        public DtoOu GetOwner() { throw new NotSupportedException(); }
        public long GetAppServerCodeByOu(long ouId) { throw new NotSupportedException(); }
        public void SaveUkp(DtoUkp dto) { throw new NotSupportedException(); }
        public IList<OuPropertyTypeEx> GetPropertyTypesForFolder(OuPropertyFolder key) { throw new NotSupportedException(); }
        public int GetPropertyAsInt(long ouId, OuPropertyType propType, long studyYearId) { throw new NotSupportedException(); }
        public double GetPropertyAsDouble(long ouId, OuPropertyType propType, long studyYearId) { throw new NotSupportedException(); }
        public long GetCountOfStudentsInOu(long ouId, System.DateTime date) { throw new NotSupportedException(); }
        public string AddClassToUkp(long schoolClassId, long ukpId) { throw new NotSupportedException(); }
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
        public void TempMethod_CopyProperties() { throw new NotSupportedException(); }
        public IList<DtoEgeStatistic> GetEgeStatistic() { throw new NotSupportedException(); }
        public void SaveEgeStatistic(IList<DtoEgeStatistic> dto) { throw new NotSupportedException(); }
        public IList<DtoOuStatus> GetStatuses(long ouId) { throw new NotSupportedException(); }
        public void SaveOuStatuses(IList<DtoOuStatus> statuses, long ouId) { throw new NotSupportedException(); }
        public string GetParentAppServerNameForOu(long ouId) { throw new NotSupportedException(); }
    }
}
