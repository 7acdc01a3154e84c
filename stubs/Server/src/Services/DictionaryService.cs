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
        /// Every member of the enum, with its text from the data file's "enum" lines (else its name)
        /// and the further fields of its line; the OU and MUO property types are the data file's.
        /// </summary>
        public EnumDict<TKey, TValue> GetEnum<TKey, TValue>() where TValue : BaseDtoEnumDictionaryItem<TKey>
        {
            if (typeof(TValue) == typeof(OuPropertyTypeEx))
                return new EnumDict<TKey, TValue>(ServerData.Copy(Data.OuPropertyTypes).Cast<TValue>());
            if (typeof(TValue) == typeof(MuoPropertyTypeEx))
                return new EnumDict<TKey, TValue>(ServerData.Copy(Data.MuoPropertyTypes).Cast<TValue>());
            var result = new EnumDict<TKey, TValue>();
            foreach (TKey key in Enum.GetValues(typeof(TKey)))
            {
                var item = (TValue)FormatterServices.GetUninitializedObject(typeof(TValue));
                item.Key = key;
                item.Text = Data.EnumText(typeof(TKey).Name, key.ToString());
                string[] fields;
                if (Data.EnumFields.TryGetValue(typeof(TKey).Name + "." + key, out fields))
                    foreach (var field in fields)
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

        /// <summary>The subclasses of an OU class: the OuSubclass members whose line names it.</summary>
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
            return Data.Strings(dictionaryTypeName).Select(text =>
                {
                    var item = (BaseDtoDictionaryItem)Activator.CreateInstance(type);
                    item.Text = text;
                    return item;
                }).ToList();
        }

        // Members nothing calls yet.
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
    }
}
