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

        public IList<T> GetStringsOrdered<T>() where T : BaseDtoDictionaryItem
        {
            return GetStrings<T>().OrderBy(item => item.Text).ToList();
        }

        /// <summary>
        /// The EGE subjects of the data file, their exam codes as ids.
        /// </summary>
        public IList<DtoEgeSubject> GetEgeSubjectList()
        {
            return ServerData.Copy(Data.EgeSubjects);
        }

        /// <summary>
        /// The items of a string dictionary: the data file's "dict" lines of its type's name.
        /// </summary>
        public IList<T> GetStrings<T>() where T : BaseDtoDictionaryItem
        {
            return Data.Strings(typeof(T).Name).Select(text => (T)NewItem(typeof(T), text)).ToList();
        }

        /// <summary>An item of a string dictionary, made by its text or empty and given it.</summary>
        private static BaseDtoDictionaryItem NewItem(Type type, string text)
        {
            var item = (BaseDtoDictionaryItem)(type.GetConstructor(new[] {typeof(string)}) != null
                ? Activator.CreateInstance(type, text)
                : Activator.CreateInstance(type, true));
            item.Text = text;
            return item;
        }

        /// <summary>
        /// An enum dictionary: the OU and MUO property types of the data file, the data file's
        /// "enum" lines of the enum's name, or else every member under its name.
        /// </summary>
        public EnumDict<TKey, TValue> GetEnum<TKey, TValue>() where TValue : BaseDtoEnumDictionaryItem<TKey>
        {
            if (typeof(TValue) == typeof(OuPropertyTypeEx))
                return new EnumDict<TKey, TValue>(ServerData.Copy(Data.OuPropertyTypes).Cast<TValue>());
            if (typeof(TValue) == typeof(MuoPropertyTypeEx))
                return new EnumDict<TKey, TValue>(ServerData.Copy(Data.MuoPropertyTypes).Cast<TValue>());
            List<KeyValuePair<string, string>> texts;
            var result = new EnumDict<TKey, TValue>();
            if (!Data.EnumTexts.TryGetValue(typeof(TKey).Name, out texts))
                texts = Enum.GetNames(typeof(TKey)).Select(name => new KeyValuePair<string, string>(name, name)).ToList();
            foreach (var text in texts)
                {
                    var fields = text.Value.Split(';');
                    var item = (TValue)FormatterServices.GetUninitializedObject(typeof(TValue));
                    item.Key = (TKey)Enum.Parse(typeof(TKey), text.Key);
                    item.Text = fields[0];
                    foreach (var field in fields.Skip(1))
                        SetField(item, field.Substring(0, field.IndexOf('=')), field.Substring(field.IndexOf('=') + 1));
                    result.Add(item);
                }
            return result;
        }

        /// <summary>
        /// A further field of an "enum" line, "Name=value": text, an enum value, or an item of the
        /// enum dictionary of that key.
        /// </summary>
        private void SetField(object item, string name, string value)
        {
            var property = item.GetType().GetProperty(name);
            var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            object result = value;
            if (type.IsEnum)
                result = Enum.Parse(type, value);
            else if (type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(BaseDtoEnumDictionaryItem<>))
            {
                var key = Enum.Parse(type.BaseType.GetGenericArguments()[0], value);
                var items = (System.Collections.IEnumerable)GetType().GetMethod("GetEnum")
                    .MakeGenericMethod(key.GetType(), type).Invoke(this, null);
                result = items.Cast<object>().Single(i => Equals(type.GetProperty("Key").GetValue(i), key));
            }
            property.SetValue(item, result);
        }

        /// <summary>The subclasses of an OU class: the OuSubclass items whose OuClass is it.</summary>
        public EnumDict<OuSubclass, OuSubclassEx> GetSubclassList(OuClass ouClass)
        {
            return new EnumDict<OuSubclass, OuSubclassEx>(GetEnum<OuSubclass, OuSubclassEx>().Where(s => s.OuClass != null && s.OuClass.Key == ouClass));
        }

        /// <summary>
        /// The items of a string dictionary named by its type (a type of Contracts.DTO.Dictionaries).
        /// </summary>
        public IList<BaseDtoDictionaryItem> GetStrings(string dictionaryTypeName)
        {
            var type = typeof(BaseDtoDictionaryItem).Assembly.GetType("Contracts.DTO.Dictionaries." + dictionaryTypeName);
            return Data.Strings(dictionaryTypeName).Select(text => NewItem(type, text)).ToList();
        }

        /// <summary>
        /// The subjects of the area, or all of them.
        /// </summary>
        public IList<DtoSubject> GetSubjectList(GroupSubject? groupSubject)
        {
            return Data.Subjects.Where(s => groupSubject == null || s.GroupSubject == groupSubject).OrderBy(s => s.Subject).ToList();
        }

        public IList<DtoFederalStudyPlan> GetFederalPlansByClassType(ClassType? type)
        {
            return Data.FederalPlans.Where(f => f.ClassType == type).Select(f => f.Plan).ToList();
        }

        public IList<DtoStudyYear> GetAllStudyYears(bool ascendingOrder)
        {
            var years = Data.StudyYears.OrderBy(y => y.Number);
            return (ascendingOrder ? years : years.Reverse()).ToList();
        }

        // Members nothing calls yet.
        /// <summary>
        /// The posts of the data file's "job" lines.
        /// </summary>
        public IList<DtoJob> GetJobs()
        {
            return ServerData.Copy(Data.Jobs);
        }
        /// <summary>
        /// The places a pupil may leave for: the data file has no link of place to reason, so every place.
        /// </summary>
        public EnumDict<LeavingPlaceType, LeavingPlaceTypeEx> GetLeavingPlaceList(LeavingReasonType reason)
        {
            return GetEnum<LeavingPlaceType, LeavingPlaceTypeEx>();
        }
        public MuoPropertyFolderEx GetRootMuoFolder() { throw new NotSupportedException(); }
        public IList<MuoPropertyFolderEx> GetChildrenFolders(MuoPropertyFolder folder) { throw new NotSupportedException(); }
        public OuPropertyFolderEx GetRootOuFolder() { throw new NotSupportedException(); }
        public IList<OuPropertyFolderEx> GetChildrenFolders(OuPropertyFolder ouPropertyFolder) { throw new NotSupportedException(); }
        public IList<DtoEnumDict> GetUntyped(Type type) { throw new NotSupportedException(); }

        /// <summary>
        /// The awards of a kind: the data file's strings "WorkerAwardSubType.kind".
        /// </summary>
        public IList<WorkerAwardSubType> GetAwardSubList(WorkerAwardType awardType)
        {
            return Data.Strings(typeof(WorkerAwardSubType).Name + "." + awardType).Select(text => new WorkerAwardSubType { Text = text }).ToList();
        }
    }
}
