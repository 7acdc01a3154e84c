// Stand-in for the application server: the dictionaries; so far the study years the create
// study year command reads and adds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudyPlan;
using Contracts.DTO.WorkerCard;
using Contracts.QueryDesigner;
using Contracts.Services;

namespace Server.Services
{
    public class DictionaryService : ServiceBase, IDictionaryService
    {
        public int GetLastExistingYearNumber()
        {
            return Data.StudyYears.Max(y => y.Number);
        }

        /// <summary>
        /// The new year runs from the 1st of September to the 31st of August; it stays for the run.
        /// </summary>
        public void CreateNewStudyYear(int newStudyYearNumber)
        {
            Data.StudyYears.Add(new DtoStudyYear(Data.StudyYears.Max(y => y.Id) + 1, newStudyYearNumber,
                new DateTime(newStudyYearNumber, 9, 1), new DateTime(newStudyYearNumber + 1, 8, 31)));
        }

        /// <summary>
        /// The data file's "dict" lines of the type, in their order.
        /// </summary>
        public IList<T> GetStrings<T>() where T : BaseDtoDictionaryItem
        {
            return Data.Strings(typeof(T).Name).Select(text =>
                {
                    var item = (T)Activator.CreateInstance(typeof(T));
                    item.Text = text;
                    return item;
                }).ToList();
        }

        public IList<T> GetStringsOrdered<T>() where T : BaseDtoDictionaryItem
        {
            return GetStrings<T>().OrderBy(item => item.Text).ToList();
        }

        /// <summary>
        /// Every member of the enum, with its text from the data file's "enum" lines (else its name).
        /// </summary>
        public EnumDict<TKey, TValue> GetEnum<TKey, TValue>() where TValue : BaseDtoEnumDictionaryItem<TKey>
        {
            var result = new EnumDict<TKey, TValue>();
            foreach (TKey key in Enum.GetValues(typeof(TKey)))
            {
                var item = (TValue)FormatterServices.GetUninitializedObject(typeof(TValue));
                item.Key = key;
                item.Text = Data.EnumText(typeof(TKey).Name, key.ToString());
                result.Add(item);
            }
            return result;
        }

        // Members nothing calls yet.
        public EnumDict<OuSubclass, OuSubclassEx> GetSubclassList(OuClass ouClass) { throw new NotSupportedException(); }
        public IList<DtoSubject> GetSubjectList(GroupSubject? groupSubject) { throw new NotSupportedException(); }
        public IList<DtoJob> GetJobs() { throw new NotSupportedException(); }
        public IList<DtoFederalStudyPlan> GetFederalPlansByClassType(ClassType? type) { throw new NotSupportedException(); }
        public IList<DtoStudyYear> GetAllStudyYears(bool ascendingOrder) { throw new NotSupportedException(); }
        public EnumDict<LeavingPlaceType, LeavingPlaceTypeEx> GetLeavingPlaceList(LeavingReasonType reason) { throw new NotSupportedException(); }
        public IList<DtoEgeSubject> GetEgeSubjectList() { throw new NotSupportedException(); }
        public MuoPropertyFolderEx GetRootMuoFolder() { throw new NotSupportedException(); }
        public IList<MuoPropertyFolderEx> GetChildrenFolders(MuoPropertyFolder folder) { throw new NotSupportedException(); }
        public OuPropertyFolderEx GetRootOuFolder() { throw new NotSupportedException(); }
        public IList<OuPropertyFolderEx> GetChildrenFolders(OuPropertyFolder ouPropertyFolder) { throw new NotSupportedException(); }
        public IList<DtoEnumDict> GetUntyped(Type type) { throw new NotSupportedException(); }
        public IList<BaseDtoDictionaryItem> GetStrings(string dictionaryTypeName) { throw new NotSupportedException(); }

        /// <summary>
        /// The awards of a kind: the data file's strings "WorkerAwardSubType.kind".
        /// </summary>
        public IList<WorkerAwardSubType> GetAwardSubList(WorkerAwardType awardType)
        {
            return Data.Strings(typeof(WorkerAwardSubType).Name + "." + awardType).Select(text => new WorkerAwardSubType { Text = text }).ToList();
        }
    }
}
