/*
 * Flat, serializable row describing one person's entry in an alphabet book: name, birth data,
 * identifiers, current class, language, admission details, address and leaving details. Every
 * value is stored as a plain string or date, so the object carries display-ready values rather
 * than references to other entities. Properties are pure pass-throughs except OutDate, whose
 * getter filters a special value. It can be built empty and filled through setters, or filled in
 * one call through the full constructor.
 */
using System;
using Contracts.Utils;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoAlphabetBook
    {
        private string fio;
        /// <summary>
        /// Nullable because a birth date may be unknown. By contrast, inDate is a non-nullable
        /// DateTime and defaults to DateTime.MinValue when never set.
        /// </summary>
        private DateTime? birthDate;
        /// <summary>
        /// Sex is kept as free text here, not as the Sex enum used by other classes.
        /// </summary>
        private string sex;
        private string lkNumber;
        private string currentClass;
        private string nativeLanguage;
        private DateTime inDate;
        private string inClass;
        private string inFrom;
        private string address;
        private DateTime? outDate;
        private string outClass;
        private string outPlace;
        private string outOrderName;
        private string outReason;

        public DtoAlphabetBook()
        {
        }

        /// <summary>
        /// The parameters are in alphabetical order, not field order, and most of them are strings.
        /// Swapping two string arguments therefore compiles without error and silently puts values
        /// in the wrong columns, so callers must follow this exact order.
        /// </summary>
        public DtoAlphabetBook(
            string address,
            DateTime? birthDate,
            string currentClass,
            string fio,
            string inClass,
            DateTime inDate,
            string inFrom,
            string lkNumber,
            string nativeLanguage,
            string outClass,
            DateTime? outDate,
            string outOrderName,
            string outPlace,
            string outReason,
            string sex)
        {
            this.address = address;
            this.birthDate = birthDate;
            this.currentClass = currentClass;
            this.fio = fio;
            this.inClass = inClass;
            this.inDate = inDate;
            this.inFrom = inFrom;
            this.lkNumber = lkNumber;
            this.nativeLanguage = nativeLanguage;
            this.outClass = outClass;
            this.outDate = outDate;
            this.outOrderName = outOrderName;
            this.outPlace = outPlace;
            this.outReason = outReason;
            this.sex = sex;
        }

        public string Fio
        {
            get
            {
                return fio;
            }
            set
            {
                fio = value;
            }
        }

        public DateTime? BirthDate
        {
            get
            {
                return birthDate;
            }
            set
            {
                birthDate = value;
            }
        }

        public string Sex
        {
            get
            {
                return sex;
            }
            set
            {
                sex = value;
            }
        }

        public string LkNumber
        {
            get
            {
                return lkNumber;
            }
            set
            {
                lkNumber = value;
            }
        }

        public string CurrentClass
        {
            get
            {
                return currentClass;
            }
            set
            {
                currentClass = value;
            }
        }

        public string NativeLanguage
        {
            get
            {
                return nativeLanguage;
            }
            set
            {
                nativeLanguage = value;
            }
        }

        /// <summary>
        /// Always holds a value. When the row is created with the empty constructor and never
        /// assigned, the date reads as DateTime.MinValue.
        /// </summary>
        public DateTime InDate
        {
            get
            {
                return inDate;
            }
            set
            {
                inDate = value;
            }
        }

        public string InClass
        {
            get
            {
                return inClass;
            }
            set
            {
                inClass = value;
            }
        }

        public string InFrom
        {
            get
            {
                return inFrom;
            }
            set
            {
                inFrom = value;
            }
        }

        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }

        public DateTime? OutDate
        {
            get
            {
                // The stored value is returned unchanged unless IsInfinity reports true for it; in
                // that case callers see null, the same as an unset date. The setter stores any
                // value as given, so this filtering happens only on read.
                return outDate.IsInfinity() ? null : outDate;
            }
            set
            {
                outDate = value;
            }
        }

        public string OutClass
        {
            get
            {
                return outClass;
            }
            set
            {
                outClass = value;
            }
        }

        public string OutPlace
        {
            get
            {
                return outPlace;
            }
            set
            {
                outPlace = value;
            }
        }

        public string OutOrderName
        {
            get
            {
                return outOrderName;
            }
            set
            {
                outOrderName = value;
            }
        }

        public string OutReason
        {
            get
            {
                return outReason;
            }
            set
            {
                outReason = value;
            }
        }
    }
}
