/*
 * Holds one vacation-type text as a dictionary entry and exposes fixed groups of such entries. The
 * static arrays are filled through the implicit string conversion, so each element is a new
 * instance wrapping that literal text.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Тип отпуска", "Тип отпуска")]
    public class VacationType : BaseDtoDictionaryItem
    {
        /// <summary>
        /// Built once when the type is first used. Each getter below returns this same array
        /// instance, not a fresh copy.
        /// </summary>
        private static readonly VacationType[] decretVacations = {"По беременности и родам"};
        private static readonly VacationType[] decretAndChildCareVacations = {"По беременности и родам", "По уходу за ребенком"};
        private static readonly VacationType[] sabbaticalAndWithoutPaymentVacations = {"Творческий", "Без сохранения заработной платы"};

        public VacationType() : base(string.Empty)
        {
        }

        public VacationType(string text) : base(text)
        {
        }

        public static implicit operator VacationType(string str)
        {
            return new VacationType(str);
        }

        public static VacationType[] DecretVacations
        {
            get { return decretVacations; }
        }

        public static VacationType[] DecretAndChildCareVacations
        {
            get { return decretAndChildCareVacations; }
        }

        public static VacationType[] SabbaticalAndWithoutPaymentVacations
        {
            get { return sabbaticalAndWithoutPaymentVacations; }
        }

        /// <summary>
        /// Unlike the arrays above, these two return plain strings. The implicit conversion can
        /// turn one into an instance when one is needed.
        /// </summary>
        public static string AnnualVacation
        {
            get { return "Ежегодный"; }
        }
        public static string AdditionalVacation
        {
            get { return "Дополнительный"; }
        }
    }
}
