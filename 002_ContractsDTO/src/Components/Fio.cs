/*
 * Stores three name parts as mutable strings and formats them two ways: LongFio joins them in full
 * and ShortFio turns the second and third into initials. ToString returns the ShortFio form.
 * Equality and the hash code use all three fields, so two instances holding the same three strings
 * compare equal and hash alike.
 */
using System;

using Contracts.Attributes;

namespace Contracts.DTO.Components
{
    [Serializable]
    [RussianNames("ФИО", "ФИО"), Component()]
    public class Fio : IEquatable<Fio>
    {
        /// <summary>
        /// Equals and GetHashCode read these fields directly, so a subclass overriding the virtual
        /// properties does not change equality.
        /// </summary>
        private string family;
        private string name;
        private string surname;

        [RussianNames("Фамилия")]
        public virtual string Family
        {
            get { return family; }
            set { family = value; }
        }

        [RussianNames("Имя")]
        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        [RussianNames("Отчество")]
        public virtual string Surname
        {
            get { return surname; }
            set { surname = value; }
        }

        public Fio() { }

        /// <summary>
        /// Values are stored without checks, so nulls and empty strings are accepted.
        /// </summary>
        public Fio(string family, string name, string surname)
        {
            this.family = family;
            this.name = name;
            this.surname = surname;
        }

        public string LongFio
        {
            get
            {
                string GetName = "";
                // Surname is added only when Name is non-empty, but Family is always written;
                // string.Format renders a null Family as empty. Example: ("Orlov", "ivan",
                // "petrovich") gives "Orlov ivan petrovich", and an empty Name gives "Orlov " with
                // a trailing space.
                if (!string.IsNullOrEmpty(Name))
                {
                    GetName = Name;
                    if(!string.IsNullOrEmpty(Surname))
                    {
                        GetName =  string.Format("{0} {1}", GetName, Surname);
                    }
                }
                return string.Format("{0} {1}", Family, GetName);
            }
        }


        public string ShortFio
        {
            get
            {
                string result = "";
                if (!string.IsNullOrEmpty(Name))
                {
                    // Each initial is upper-cased and followed by a period. Example: ("Orlov",
                    // "ivan", "petrovich") gives "Orlov I.P."; Surname is skipped when Name is
                    // empty.
                    result = string.Format("{0}.", char.ToUpper(Name[0]));

                    if (!string.IsNullOrEmpty(Surname))
                    {
                        result = string.Format("{0}{1}.", result, char.ToUpper(Surname[0]));
                    }
                }

                return string.Format("{0} {1}" , Family, result);
            }
        }

        #region Equals

        public bool Equals(Fio fio)
        {
            if (fio == null) return false;
            // Calls the static object.Equals, which accepts null on either side and compares
            // strings by exact characters.
            if (!Equals(family, fio.family)) return false;
            if (!Equals(name, fio.name)) return false;
            if (!Equals(surname, fio.surname)) return false;
            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            // The as cast yields null for any object that is not a Fio, and Equals(Fio) then
            // returns false.
            return Equals(obj as Fio);
        }

        public override int GetHashCode()
        {
            // A null part counts as 0. The multiplier 29 makes the order of the parts matter, and
            // equal fields always give equal hashes, as Equals requires.
            int result = family != null ? family.GetHashCode() : 0;
            result = 29 * result + (name != null ? name.GetHashCode() : 0);
            result = 29 * result + (surname != null ? surname.GetHashCode() : 0);
            return result;
        }

        public override string ToString()
        {
            return ShortFio;
        }
        #endregion
    }
}
