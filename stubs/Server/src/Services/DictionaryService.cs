// Stand-in for the application server: the dictionaries; so far the study years the create
// study year command reads and adds.
using System;
using System.Collections.Generic;
using System.Linq;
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
        /// The items of a string dictionary: the data file's "dictionary" lines of its type's name.
        /// </summary>
        public IList<T> GetStrings<T>() where T : BaseDtoDictionaryItem
        {
            List<string> texts;
            return Data.DictionaryStrings.TryGetValue(typeof(T).Name, out texts)
                ? texts.Select(text => (T)Activator.CreateInstance(typeof(T), text)).ToList()
                : new List<T>();
        }

        /// <summary>
        /// An enum dictionary: the OU and MUO property types of the data file, or the data file's
        /// "enum" lines of the enum's name.
        /// </summary>
        public EnumDict<TKey, TValue> GetEnum<TKey, TValue>() where TValue : BaseDtoEnumDictionaryItem<TKey>
        {
            if (typeof(TValue) == typeof(OuPropertyTypeEx))
                return new EnumDict<TKey, TValue>(ServerData.Copy(Data.OuPropertyTypes).Cast<TValue>());
            if (typeof(TValue) == typeof(MuoPropertyTypeEx))
                return new EnumDict<TKey, TValue>(ServerData.Copy(Data.MuoPropertyTypes).Cast<TValue>());
            List<KeyValuePair<string, string>> texts;
            var result = new EnumDict<TKey, TValue>();
            if (Data.EnumTexts.TryGetValue(typeof(TKey).Name, out texts))
                foreach (var text in texts)
                {
                    var item = Activator.CreateInstance<TValue>();
                    item.Key = (TKey)Enum.Parse(typeof(TKey), text.Key);
                    item.Text = text.Value;
                    result.Add(item);
                }
            return result;
        }

        // Members nothing calls yet.
        public IList<T> GetStringsOrdered<T>() where T : BaseDtoDictionaryItem { throw new NotSupportedException(); }
        public EnumDict<OuSubclass, OuSubclassEx> GetSubclassList(OuClass ouClass) { throw new NotSupportedException(); }
        public IList<WorkerAwardSubType> GetAwardSubList(WorkerAwardType awardType) { throw new NotSupportedException(); }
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
    }
}
