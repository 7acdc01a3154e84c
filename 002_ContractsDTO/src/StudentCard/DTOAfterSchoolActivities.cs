using System;

namespace Contracts.DTO.StudentCard
{
    /// <summary>
    /// инфо о том чем занимался ребенок после окончания класса
    /// </summary>
    [Serializable]
    public class DtoAfterSchoolActivities : IEquatable<DtoAfterSchoolActivities>
    {
        /// <summary>
        /// Признак того, что ребенок закончил классы
        /// </summary>
        public bool IsAfterBasicSchool { get; set; }

        /// <summary>
        /// Признак того, что ребенок закончил классы
        /// </summary>
        public bool IsAfterFullSchool { get; set; }

        /// <summary>
        /// Признак того, что ребенок закончил коррекционную школу
        /// </summary>
        public bool IsAfterCorrectionSchool { get; set; }

        /// <summary>
        /// информация о том, чем занимался ребенок и где учился после окончания классов
        /// </summary>
        public DtoAfterSchool AfterBasicSchoolActivity { get; set; }

        /// <summary>
        /// информация о том, чем занимался ребенок и где учился после окончания классов
        /// </summary>
        public DtoAfterSchool AfterFullSchoolActivity { get; set; }

        /// <summary>
        /// информация о том, чем занимался ребенок и где учился после окончания классов
        /// </summary>
        public DtoAfterSchool AfterCorrectionSchoolActivity { get; set; }

        /// <summary>
        /// Является ли ученик старостой
        /// </summary>
        public bool IsClassMaster { get; set; }

        /// <summary>
        /// Признак того, что ученик закончил VIII класс
        /// </summary>
        public bool IsGraduatedVIII { get; set; }

        /// <summary>
        /// Признак того, что ребенок закончил классы
        /// </summary>
        public bool IsGraduated { get { return IsAfterBasicSchool || IsAfterFullSchool || IsAfterCorrectionSchool; } }

        #region Методы для работы с интерфейсом IEquatable

        /// <summary>
        /// Возвращает или задает значение, показывающее является ли текущий объект равным другому объекту того же типа.
        /// </summary>
        /// <param name="dtoAfterSchoolActivities"> Объект, с которым нужно сравнить текущий объект. </param>
        /// <returns>
        /// Значение true, если текущий объект равен параметру other, в противном случае — значение false.
        /// </returns>
        public bool Equals(DtoAfterSchoolActivities dtoAfterSchoolActivities)
        {
            // A null argument is never equal, so Equals(object) with a null or a different type
            // also yields false.
            if (dtoAfterSchoolActivities == null)
                return false;
            // Only the three completion flags and the three activity records are compared.
            // IsClassMaster and IsGraduatedVIII are not compared, so two objects differing only
            // there count as equal.
            if (!Equals(IsAfterBasicSchool, dtoAfterSchoolActivities.IsAfterBasicSchool))
                return false;
            if (!Equals(IsAfterFullSchool, dtoAfterSchoolActivities.IsAfterFullSchool))
                return false;
            if (!Equals(IsAfterCorrectionSchool, dtoAfterSchoolActivities.IsAfterCorrectionSchool))
                return false;
            // The static object.Equals treats two null activities as equal and otherwise defers to
            // the DtoAfterSchool equality.
            if (!Equals(AfterBasicSchoolActivity, dtoAfterSchoolActivities.AfterBasicSchoolActivity))
                return false;
            if (!Equals(AfterFullSchoolActivity, dtoAfterSchoolActivities.AfterFullSchoolActivity))
                return false;
            if (!Equals(AfterCorrectionSchoolActivity, dtoAfterSchoolActivities.AfterCorrectionSchoolActivity))
                return false;
            return true;
        }

        /// <summary>
        /// Определяет, является ли заданный объект областью, равной текущей.
        /// </summary>
        /// <param name="obj"> Объект, который требуется сравнить с текущим объектом. </param>
        /// <returns>
        /// Значение true, если указанный объект равен текущему объекту; в противном случае — значение false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The same instance short-circuits to true before the type cast; any other type casts
            // to null and yields false.
            if (ReferenceEquals(this, obj))
                return true;
            return Equals(obj as DtoAfterSchoolActivities);
        }

        /// <summary>
        /// Служит хэш-функцией для указанного типа. 
        /// </summary>
        /// <returns>
        /// Хэш-код для текущего <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash mixes exactly the six members compared in Equals, so equal objects get
            // equal hashes. Adding a member to one method means adding it to the other.
            var result = IsAfterBasicSchool.GetHashCode();
            // The multiplier 29 makes the order of fields matter: true/false and false/true hash
            // differently. Overflow in the int arithmetic wraps silently and is harmless.
            result = 29 * result + IsAfterFullSchool.GetHashCode();
            result = 29 * result + IsAfterCorrectionSchool.GetHashCode();
            // A null activity contributes 0, matching Equals, where two nulls are equal.
            result = 29 * result + (AfterBasicSchoolActivity != null ? AfterBasicSchoolActivity.GetHashCode() : 0);
            result = 29 * result + (AfterFullSchoolActivity != null ? AfterFullSchoolActivity.GetHashCode() : 0);
            result = 29 * result + (AfterCorrectionSchoolActivity != null ? AfterCorrectionSchoolActivity.GetHashCode() : 0);
            return result;
        }

        #endregion
    }
}
