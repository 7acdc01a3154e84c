/*
 * Serializable record of one parent: a full name as Fio, an optional birth date, an optional
 * education type and an optional sex. Equality and hash cover all four fields, and ToString
 * returns the name's LongFio text.
 */
using System;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;


namespace Contracts.DTO.StudentCard
{
    [Serializable]
    public class DtoParent : IEquatable<DtoParent>
    {
        private Fio fio;
        private DateTime? birthDate;
        private EducationType? educationType;
        private Sex? sex;

        public Sex? Sex
        {
            get { return sex; }
            set { sex = value; }
        }


        /// <summary>
        /// The default constructor creates an empty Fio, while the full constructor keeps whatever
        /// fio it is given, including null.
        /// </summary>
        public DtoParent()
        {
            fio = new Fio();
        }

        public DtoParent(Fio fio, DateTime? birthDate, EducationType? educationType, Sex? sex)
        {
            this.fio = fio;
            this.birthDate = birthDate;
            this.educationType = educationType;
            this.sex = sex;
        }

        public Fio Fio
        {
            get { return fio; }
            set {
                fio = value; 
            }
        }

        public DateTime? BirthDate
        {
            get { return birthDate; }
            set { birthDate = value; }
        }

        public EducationType? EducationType
        {
            get { return educationType; }
            set { educationType = value; }
        }

        public bool Equals(DtoParent dtoParent)
        {
            if (dtoParent == null)
            {
                return false;
            }

            // Fio is compared through object.Equals, so the result depends on Fio's own Equals;
            // nullable fields match when both are null.
            if (!Equals(fio, dtoParent.fio))
            {
                return false;
            }

            if (!Equals(birthDate, dtoParent.birthDate))
            {
                return false;
            }

            if (!Equals(educationType, dtoParent.educationType))
            {
                return false;
            }

            if (!Equals(sex, dtoParent.sex))
            {
                return false;
            }
         
            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as DtoParent);
        }

        public override int GetHashCode()
        {
            // A null Fio adds 0 and each null nullable field hashes to 0. A parent with only a Fio
            // of hash f therefore gives 29*29*29*f.
            int result = (fio != null ? fio.GetHashCode() : 0);
            result = 29*result + birthDate.GetHashCode();
            result = 29*result + educationType.GetHashCode();
            result = 29 * result + sex.GetHashCode();
            return result;
        }

        public override string ToString()
        {
            // Guards the LongFio call, so a parent without a name prints as an empty string.
            if (fio == null)
                return string.Empty;

            return fio.LongFio;
        }
    }
}
