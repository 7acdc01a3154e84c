using System;
using Contracts.DTO.Dictionaries;


namespace Contracts.DTO
{
    [Serializable]
    public class DtoSchoolClass : DtoIdentified
    {
        public DtoSchoolClass()
        {
        }

        public DtoSchoolClass(long schoolClassId, ClassType classType, string letter)
        {
            ClassType = classType;
            Letter = letter;
            Id = schoolClassId;
        }

        /// <summary>
        /// Ключ берется из родительского класса
        /// </summary>
        public long SchoolClassId
        {
            // Alias for Id, so setting either one changes both.
            get { return Id; }
            set { Id = value; }
        }

        /// <summary>
        /// Тип класса (номер)
        /// </summary>
        public ClassType ClassType { get; set; }

        /// <summary>
        /// Профиль обучения
        /// </summary>
        public ClassProfileType ClassProfileType { get; set; }

        /// <summary>
        /// Буква класса
        /// </summary>
        public string Letter { get; set; }

        /// <summary>
        /// Для внутреннего использования, имеет следующий формат: "3 Б"
        /// </summary>
        public string Title
        {
            // A null Letter gives a title with only the number and a trailing space.
            get { return string.Format("{0} {1}", Number, Letter); }
        }

        /// <summary>
        /// Числовое значение класса (3). Можно, например, использовать в рассчете среднего балла
        /// </summary>
        public int Number
        {
            // Number assumes each ClassType value is the grade itself, so the member for grade 3
            // yields 3 and Title shows "3 Б".
            get { return (byte) ClassType; }
        }

        /// <summary>
        /// Type of correction class
        /// </summary>
        public CorrectionClassType? CorrectionType { get; set; }


        /// <summary>
        /// Type of classroom education
        /// </summary>
        public EducationFormType EducationFormType { get; set; }


        public static bool operator !=(DtoSchoolClass dtoSchoolClass1, DtoSchoolClass dtoSchoolClass2)
        {
            // The static object.Equals treats two nulls as equal and one null as unequal, then
            // calls the override.
            return !Equals(dtoSchoolClass1, dtoSchoolClass2);
        }

        public static bool operator ==(DtoSchoolClass dtoSchoolClass1, DtoSchoolClass dtoSchoolClass2)
        {
            return Equals(dtoSchoolClass1, dtoSchoolClass2);
        }

        protected bool Equals(DtoSchoolClass dtoSchoolClass)
        {
            if (dtoSchoolClass == null)
            {
                return false;
            }
            // Profile, correction type and education form are ignored, so classes differing only
            // in those count as equal.
            if (Id != dtoSchoolClass.Id)
            {
                return false;
            }
            if (!Equals(ClassType, dtoSchoolClass.ClassType))
            {
                return false;
            }
            if (!Equals(Letter, dtoSchoolClass.Letter))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check entities on equals
        /// </summary>
        /// <param name="obj">object</param>
        /// <returns>true - if equals</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            // A null or non-DtoSchoolClass argument becomes null here and compares as unequal.
            return Equals(obj as DtoSchoolClass);
        }

        /// <summary>
        /// Hashes exactly the fields compared in Equals (Id, ClassType, Letter), so equal objects
        /// always get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // The long key is truncated to its low 32 bits, so different keys can collide,
                // which is allowed because Equals still compares the full key.
                int result = (int) Id;
                result = 29*result + ClassType.GetHashCode();
                result = 29*result + (Letter != null ? Letter.GetHashCode() : 0);
                return result;
            }
        }
    }
}
