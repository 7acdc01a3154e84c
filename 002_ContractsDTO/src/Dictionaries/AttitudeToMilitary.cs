/*
 * Text-based dictionary item whose equality looks only at Text. Two static fields hold the texts
 * of two known entries.
 */
using System;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// DTO справочника Отношение к воинской службе
    /// </summary>
    [Serializable, Attributes.RussianNames("Отношение к воинской службе", "Отношение к воинской службе")]
    public class AttitudeToMilitary : BaseDtoDictionaryItem
    {
        /// <summary>
        /// Known entry texts; for example, (AttitudeToMilitary)Pryzivnik builds an item with that
        /// text.
        /// </summary>
        public static string Pryzivnik = "Призывник";
        public static string Voennoobyazanniy = "Военнообязанный";

        public AttitudeToMilitary() : base(string.Empty) { }

        public AttitudeToMilitary(string text) : base(text) { }

        public static implicit operator AttitudeToMilitary(string str)
        {
            return new AttitudeToMilitary(str);
        }

        public override int GetHashCode()
        {
            // Every instance returns the same hash, which stays consistent with the Text-only
            // Equals because equal items always share it.
            return 1;
        }

        public bool Equals(AttitudeToMilitary obj)
        {
            if (obj == null)
            {
                return false;
            }

            // String != compares exact characters, so case matters; two null Texts count as equal.
            if (obj.Text != Text)
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj is AttitudeToMilitary)
            {
                return Equals((AttitudeToMilitary)obj);
            }

            // Arguments that are not AttitudeToMilitary, including null, go to base.Equals.
            return base.Equals(obj);
        }
    }
}
