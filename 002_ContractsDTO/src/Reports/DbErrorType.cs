/*
 * Serializable data error kinds with implicit values starting at 0, so StudentNoBirthDate is 0 and
 * OrderOtherError is 16. Inserting a member would shift every later number.
 */
using System;

namespace Contracts.DTO.Reports
{
    [Serializable]
    public enum DbErrorType
    {
        // Учащийся
        StudentNoBirthDate,

        // ОУ
        OuNoProperty,

        // Учащийся
        StudentNoParallel,

        // ОУ
        OuNoCLassOrSubclass,

        // ОУ
        OuOtherError,

        // Класс
        SchoolClassNoSmenaType,

        // Класс
        SchoolClassOtherError,

        // Класс
        SchoolClassNoEducationForm,

        // ОУ
        OuNoStudyPlan,

        // ОУ
        NotEveningButHasConsultancy,

        // Класс
        SchoolClassDayEducationFormInEveningOu,

        // ОУ
        EveningOuNoEveningClass,

        /// <summary>
        /// Value 12, the only error kind about study years.
        /// </summary>
        StudyYearNoPrevious,

        // Учащийся
        StudentWrongGraduateDocument,

        // Учащийся
        StudentNoGraduateDocument,

        /// <summary>
        /// Order errors take the last two values, 15 and 16.
        /// </summary>
        OrderNoLeavingData,

        OrderOtherError
    }
}
