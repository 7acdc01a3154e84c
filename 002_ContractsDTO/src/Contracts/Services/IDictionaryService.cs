/*
 * Declares read access to lookup dictionaries. It offers typed lists limited to
 * BaseDtoDictionaryItem, an untyped list chosen by type name, EnumDict maps keyed by enum values,
 * and lists narrowed by a parent value such as OuClass, WorkerAwardType or LeavingReasonType. Muo
 * and Ou property folder trees are walked by fetching a root, then the children of each folder.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudyPlan;
using Contracts.DTO.WorkerCard;
using Contracts.QueryDesigner;

namespace Contracts.Services
{
    public interface IDictionaryService
    {
        IList<T> GetStrings<T>()
            where T : BaseDtoDictionaryItem;

        IList<T> GetStringsOrdered<T>()
            where T : BaseDtoDictionaryItem;

        IList<BaseDtoDictionaryItem> GetStrings(string dictionaryTypeName);

        EnumDict<TKey, TValue> GetEnum<TKey, TValue>()
            where TValue : BaseDtoEnumDictionaryItem<TKey>;

        EnumDict<OuSubclass, OuSubclassEx> GetSubclassList(OuClass ouClass);

        IList<WorkerAwardSubType> GetAwardSubList(WorkerAwardType awardType);

        IList<DtoSubject> GetSubjectList(GroupSubject? groupSubject);

        IList<DtoJob> GetJobs();

        IList<DtoFederalStudyPlan> GetFederalPlansByClassType(ClassType? type);

        IList<DtoStudyYear> GetAllStudyYears(bool ascendingOrder);

        EnumDict<LeavingPlaceType, LeavingPlaceTypeEx> GetLeavingPlaceList(LeavingReasonType reason);

        IList<DtoEgeSubject> GetEgeSubjectList();

        MuoPropertyFolderEx GetRootMuoFolder();
        IList<MuoPropertyFolderEx> GetChildrenFolders(MuoPropertyFolder folder);
        OuPropertyFolderEx GetRootOuFolder();
        IList<OuPropertyFolderEx> GetChildrenFolders(OuPropertyFolder ouPropertyFolder);

        IList<DtoEnumDict> GetUntyped(Type type);

        /// <summary>
        /// Read together with CreateNewStudyYear, which takes the number of the year to add as a
        /// plain int.
        /// </summary>
        int GetLastExistingYearNumber();
        void CreateNewStudyYear(int newStudyYearNumber);
    }
}
