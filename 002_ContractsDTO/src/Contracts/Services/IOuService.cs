/*
 * Declares Ou-level data: passport and folder-based properties per study year, subjects,
 * vacancies, cabinet security, school buses, school preparation, Ukp units, Ege statistics,
 * statuses and app server grouping. It extends IServerService, so implementers also supply
 * OnStart. Several lists are saved through Update methods that take the edited list together with
 * a separate list of deleted items. Single property values can also be read as int or double by
 * Ou, property type and study year.
 */
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.OuPassport;
using Contracts.DTO.SchoolBus;
using Contracts.DTO.SchoolPreparation;
using Contracts.DTO.LessonsPad;

namespace Contracts.Services
{
    public interface IOuService : IServerService
    {
        DtoPropertyFolder GetRootPropertyFolder();
        IList<DtoOuProperty> GetPropertiesForFolder(long ouId, OuPropertyFolder folder, long studyYearId);
        void SaveProperties(IList<DtoOuProperty> dtoOuProperties);

        DtoOuPassport GetPassport(long ouId);

        long SavePassport(DtoOuPassport p);

        IList<DtoUkp> GetUkps();

        IList<DtoSubject> GetUsedSubjects();

        IList<DtoLessonBySubject> GetLessonsForSubject(long subjectId);
        IList<DtoSubject> GetSubjectsForGroup(GroupSubject group);
        void AddNewSubject(string subjectName, string shortName, GroupSubject group);
        void DeleteSubject(DtoSubject subject);

        IList<DtoVacancy> GetVacanctList(long ouId);

        void UpdateVacancyList(IList<DtoVacancy> list, List<DtoVacancy> deleted);

        /// <summary>
        /// This overload adds a switch for closed vacancies and an optional date; the overload
        /// above takes only the Ou id.
        /// </summary>
        IList<DtoVacancy> GetVacanctList(long ouId, bool includeClosedVacancy, System.DateTime? dateTime);

        DtoOu GetCurrent();

        IList<DtoOu> GetCurrentForReportView();

        IList<DtoCabinetSecurity> GetCabinetSecurityList(long ouId);

        void UpdateCabinetSecurityList(IList<DtoCabinetSecurity> list, 
                                       IList<DtoCabinetSecurity> deleted);

        IList<DtoSchoolBus> GetSchoolBusList(long ouId);

        void UpdateSchoolBusList(IList<DtoSchoolBus> list, IList<DtoSchoolBus> deleted);

        DtoSchoolPreparation GetSchoolPreparation(long ouId, long studyYearId);

        void SaveSchoolPreparation(DtoSchoolPreparation dto);

        void UpdateSchoolPreparationList(IList<DtoSchoolPreparation> list,
                                         List<DtoSchoolPreparation> deleted);

        void RemoveUkp(long ukpId);

        long SaveNewOu(DtoNewOu ou);

        DtoOu GetOwner();

        long GetAppServerCodeByOu(long ouId);

        void SaveUkp(DtoUkp dto);

        IList<DtoOu> GetCurrentRegionOus();

        IList<OuPropertyTypeEx> GetPropertyTypesForFolder(OuPropertyFolder key);

        /// <summary>
        /// Reads one property value directly, without loading a folder of properties; the double
        /// form follows below.
        /// </summary>
        int GetPropertyAsInt(
          long ouId, OuPropertyType propType, long studyYearId);

        double GetPropertyAsDouble(
          long ouId, OuPropertyType propType, long studyYearId);

        long GetCountOfStudentsInOu(long ouId, System.DateTime date);

        /// <summary>
        /// Returns a string rather than void, the same shape as AddClassToClassComplect in
        /// ISchoolClassService.
        /// </summary>
        string AddClassToUkp(long schoolClassId, long ukpId);

        /// <summary>
        /// Grouping works on app server ids. Candidates are fetched by ids and checked as a list.
        /// GroupOuServers joins the ids under one master id, and UnGroupOuServers takes a single
        /// id.
        /// </summary>
        IList<DtoAppServerForGrouping> GetAppServersForGrouping(IList<long> appServerIds);
        IList<DtoAppServerForGrouping> CheckAppServersForGrouping(IList<DtoAppServerForGrouping> list);
        void GroupOuServers(IList<long> appServerIds, long masterAppServerId);
        IList<DtoOu> GetGroupOus();
        void UnGroupOuServers(long appServerId);

        void CopyProperties();
        void TempMethod_CopyProperties();

        IList<DtoEgeStatistic> GetEgeStatistic();

        void SaveEgeStatistic(IList<DtoEgeStatistic> dto);

        IList<DtoOuStatus> GetStatuses(long ouId);

        /// <summary>
        /// Сохранение статусов и типов учреждений
        /// </summary>
        /// <param name="statuses">Статусы и типы</param>
        /// <param name="ouId">Идентификатор учреждения</param>
        void SaveOuStatuses(IList<DtoOuStatus> statuses, long ouId);

        string GetParentAppServerNameForOu(long ouId);
    }
}
