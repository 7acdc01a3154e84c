/*
 * Maps each of the thirteen ClassType values, _0 through _12, to a pair of OuPropertyType values:
 * a required Prihod property and an optional Column6 property. The table is built on the first
 * read of All and kept in a static field, so every later read returns that same dictionary.
 * Callers look up a class and read the two properties from the entry. Only _0 has no Column6
 * property; its value is null.
 */
namespace Contracts.DTO.Dictionaries {
    using System.Collections.Generic;

    /// <summary>
    /// One entry of the mapping. Instances are created only inside All, one per class value.
    /// </summary>
    public class ClassType2OshT4Helper {
        /// <summary>
        /// Cache behind All. It stays null until All is first read and is never reset afterwards.
        /// </summary>
        private static IDictionary<ClassType, ClassType2OshT4Helper> all;

        /// <summary>
        /// Получить все маппинг
        /// </summary>
        public static IDictionary<ClassType, ClassType2OshT4Helper> All {
            get {
                // The ?? builds and stores the dictionary only when the field is still null.
                // Reading a class that is not among the keys through the indexer throws
                // KeyNotFoundException, while TryGetValue returns false. Because the cached
                // dictionary is shared, any change a caller makes through IDictionary is seen by
                // every later caller.
                return all ?? (all = new Dictionary<ClassType, ClassType2OshT4Helper> {
                    {ClassType._0, new ClassType2OshT4Helper {
                        Osh1T4PrihodPropertyType = OuPropertyType.Osh1T4Prihod0,
                        Osh1T4Column6PropertyType = null,
                    }},
                    {ClassType._1, new ClassType2OshT4Helper {
                        Osh1T4PrihodPropertyType = OuPropertyType.Osh1T4Prihod1,
                        Osh1T4Column6PropertyType = OuPropertyType.Osh1T4Column6Class1,
                    }},
                    {ClassType._2, new ClassType2OshT4Helper {
                        Osh1T4PrihodPropertyType = OuPropertyType.Osh1T4Prihod2,
                        Osh1T4Column6PropertyType = OuPropertyType.Osh1T4Column6Class2,
                    }},
                    {ClassType._3, new ClassType2OshT4Helper {
                        Osh1T4PrihodPropertyType = OuPropertyType.Osh1T4Prihod3,
                        Osh1T4Column6PropertyType = OuPropertyType.Osh1T4Column6Class3,
                    }},
                    {ClassType._4, new ClassType2OshT4Helper {
                        Osh1T4PrihodPropertyType = OuPropertyType.Osh1T4Prihod4,
                        Osh1T4Column6PropertyType = OuPropertyType.Osh1T4Column6Class4,
                    }},
                    {ClassType._5, new ClassType2OshT4Helper {
                        Osh1T4PrihodPropertyType = OuPropertyType.Osh1T4Prihod5,
                        Osh1T4Column6PropertyType = OuPropertyType.Osh1T4Column6Class5,
                    }},
                    {ClassType._6, new ClassType2OshT4Helper {
                        Osh1T4PrihodPropertyType = OuPropertyType.Osh1T4Prihod6,
                        Osh1T4Column6PropertyType = OuPropertyType.Osh1T4Column6Class6,
                    }},
                    {ClassType._7, new ClassType2OshT4Helper {
                        Osh1T4PrihodPropertyType = OuPropertyType.Osh1T4Prihod7,
                        Osh1T4Column6PropertyType = OuPropertyType.Osh1T4Column6Class7,
                    }},
                    {ClassType._8, new ClassType2OshT4Helper {
                        Osh1T4PrihodPropertyType = OuPropertyType.Osh1T4Prihod8,
                        Osh1T4Column6PropertyType = OuPropertyType.Osh1T4Column6Class8,
                    }},
                    {ClassType._9, new ClassType2OshT4Helper {
                        Osh1T4PrihodPropertyType = OuPropertyType.Osh1T4Prihod9,
                        Osh1T4Column6PropertyType = OuPropertyType.Osh1T4Column6Class9,
                    }},
                    {ClassType._10, new ClassType2OshT4Helper {
                        Osh1T4PrihodPropertyType = OuPropertyType.Osh1T4Prihod10,
                        Osh1T4Column6PropertyType = OuPropertyType.Osh1T4Column6Class10,
                    }},
                    {ClassType._11, new ClassType2OshT4Helper {
                        Osh1T4PrihodPropertyType = OuPropertyType.Osh1T4Prihod11,
                        Osh1T4Column6PropertyType = OuPropertyType.Osh1T4Column6Class11,
                    }},
                    {ClassType._12, new ClassType2OshT4Helper {
                        Osh1T4PrihodPropertyType = OuPropertyType.Osh1T4Prihod12,
                        Osh1T4Column6PropertyType = OuPropertyType.Osh1T4Column6Class12,
                    }},
                });
            }
        }

        #region [ Properties ]
        /// <summary>.
        /// Свойство раздела I. Прирост обучающихся по классам 
        /// </summary>
        public OuPropertyType Osh1T4PrihodPropertyType { get; set; }
        /// <summary>.
        /// Свойство раздела III. Выбытие обучающихся по классам
        /// </summary>
        public OuPropertyType? Osh1T4Column6PropertyType { get; set; }
        #endregion
    }
}
