/*
 * Student record keyed by the inherited Id, with code, LK number, FIO, birth date and sex. It gets
 * value equality and a hash code built from the same six fields.
 */
using System;

namespace Contracts.DTO {
    /// <summary>
    /// Value-equal student record: two instances match only when the IXMENEX code, LK number, FIO,
    /// id, birth date and sex all match.
    /// </summary>
    [Serializable]
    public class DtoStudent : DtoIdentified, IEquatable<DtoStudent> {
        public DtoStudent (string ixmenexCode, string fio) {
            IxmenexCode = ixmenexCode;
            Fio = fio;
        }

        /// <summary>
        /// Chains to the two-argument constructor, then stores the id in the inherited Id that
        /// StudentId also exposes.
        /// </summary>
        public DtoStudent (string lkNUmber, string ixmenexCode, string fio, long studentId, DateTime? birthDate, Dictionaries.Sex? sex)
            : this (ixmenexCode, fio) {
            Id = studentId;
            BirthDate = birthDate;
            Sex = sex;
            LkNumber = lkNUmber;
        }

        public string LkNumber { get; set; }

        /// <summary>
        /// Same value as Id: writing either one changes both.
        /// </summary>
        public long StudentId {
            get { return Id; }
            set {
                Id = value;
            }
        }

        public DtoStudent () { }

        public string IxmenexCode { get; set; }

        public string Fio { get; set; }

        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Only the year is kept, as a string; no birth date gives an empty string rather than
        /// null.
        /// </summary>
        public string BirthYear {
            get {
                return BirthDate == null ? string.Empty : BirthDate.Value.Year.ToString ();
            }
        }

        public Dictionaries.Sex? Sex { get; set; }

        public bool Equals (DtoStudent dtoStudent) {
            // A null argument is never equal; each later check returns false at the first field
            // that differs.
            if ((DtoIdentified)dtoStudent == null) {
                return false;
            }

            if (!Object.Equals (IxmenexCode, dtoStudent.IxmenexCode)) {
                return false;
            }
            if (!Object.Equals (LkNumber, dtoStudent.LkNumber)) {
                return false;
            }
            if (!Object.Equals (Fio, dtoStudent.Fio)) {
                return false;
            }
            if (StudentId != dtoStudent.StudentId) {
                return false;
            }
            if (!Object.Equals (BirthDate, dtoStudent.BirthDate)) {
                return false;
            }
            if (!Object.Equals (Sex, dtoStudent.Sex)) {
                return false;
            }
            return true;
        }


        public override bool Equals (object obj) {
            if (Object.ReferenceEquals (this, obj)) {
                return true;
            }

            // Any object that is not a DtoStudent, including null, becomes null here and so
            // compares unequal.
            return Equals (obj as DtoStudent);
        }

        /// <summary>
        /// Mixes the six fields used by Equals with multiplier 29, taking 0 for nulls, so equal
        /// students hash alike; with only StudentId 5 set the steps give 0, 0, 0, 5, 145, 4205.
        /// </summary>
        public override int GetHashCode () {
            int hash = (IxmenexCode != null ? IxmenexCode.GetHashCode () : 0);
            hash = 29 * hash + (LkNumber != null ? LkNumber.GetHashCode () : 0);
            hash = 29 * hash + (Fio != null ? Fio.GetHashCode () : 0);
            // The cast keeps only the low 32 bits of the id, so ids that differ only above them
            // add the same amount.
            hash = 29 * hash + (int)StudentId;
            hash = 29 * hash + BirthDate.GetHashCode ();
            hash = 29 * hash + Sex.GetHashCode ();
            return hash;
        }
    }
}
