/*
 * Serializable extern lesson in a study plan. It adds the period type, the class parallel and the
 * list of students to the base lesson.
 */
namespace Contracts.DTO.StudyPlan {
    using System;
    using System.Collections.Generic;
    using Dictionaries;
    using SchoolClass;

    [Serializable]
    public class DtoExternLesson : DtoLessonInStudyPlan {
        #region [ Properties ]
        /// <summary>
        /// Код типа события
        /// </summary>
        public StudyPeriodType StudyPeriodType { get; set; }

        /// <summary>
        /// Код параллели класса
        /// </summary>
        public ClassType ClassType { get; set; }

        public IList<DtoStudentInLesson> Students { get; set; }
        #endregion

        /// <summary>
        /// The group text comes only from the parallel through GetClassText. The Students list is
        /// not used here.
        /// </summary>
        public override string GroupsText {
            get {
                return ClassType.GetClassText();
            }
        }
    }
}
