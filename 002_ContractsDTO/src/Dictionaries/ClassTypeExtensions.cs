/*
 * Extension methods on the ClassType enum for display text, range checks and stepping to the next
 * value. The file also defines ClassTypeEx, an enum-keyed dictionary item with extra display
 * fields.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Расширения для <see cref="ClassType"/>
    /// </summary>
    [Serializable]
    public static class ClassTypeExtensions
    {
        public static string GetText(this ClassType type)
        {
            // Returns the enum's numeric value as decimal text, not the member name.
            return ((byte)type).ToString();
        }

        public static string GetClassText(this ClassType type)
        {
            // _0 has its own text; every other value becomes its number followed by "-й класс".
            if (type == ClassType._0) return "подготовительный класс";

            return type.GetText() + "-й класс";
        }

        public static bool Is012(this ClassType type)
        {
            // These range checks follow the numeric order of the enum values, and both bounds are
            // inclusive.
            return type >= ClassType._0 && type <= ClassType._12;
        }

        public static bool Is14(this ClassType type)
        {
            return type >= ClassType._1 && type <= ClassType._4;
        }

        public static bool Is59(this ClassType type)
        {
            return type >= ClassType._5 && type <= ClassType._9;
        }

        public static bool Is1012(this ClassType type)
        {
            return type >= ClassType._10 && type <= ClassType._12;
        }

        public static bool Is512(this ClassType type)
        {
            return type >= ClassType._5 && type <= ClassType._12;
        }

        public static ClassType GetNextClassType(this ClassType type)
        {
            // _12 maps to itself so stepping stops there; any other value steps to the numeric
            // value one higher.
            if(type == ClassType._12)
                return type;

            return (ClassType) ((byte)type + 1);
        }
    }

    /// <summary>
    /// DTO для справочника "Тип класа"
    /// </summary>
    [Serializable]
    [RussianNames("Тип класса", "Тип класса")]
    public class ClassTypeEx : BaseDtoEnumDictionaryItem<ClassType>
    {
        public ClassTypeEx() { }
        /// <summary>
        /// Passes the key and text to the base item. ShortText, Plural and IsFinal are plain
        /// settable values with no logic.
        /// </summary>
        public ClassTypeEx(ClassType key, string text) : base(key, text) { }

        public string ShortText { get; set; }

        public virtual string Plural { get; set; }

        public virtual bool IsFinal { get; set; }
    }
}
