/*
 * Serializable record of one student in a lesson. It holds the student id, the target group name
 * and the student's full name.
 */
namespace Contracts.DTO.SchoolClass {
    using System;
    using Components;

    [Serializable]
    public class DtoStudentInLesson : DtoIdentified {
        public DtoStudentInLesson() {
        }

        /// <summary>
        /// Sets Id directly instead of going through a base constructor, so the student id becomes
        /// the record's identity.
        /// </summary>
        public DtoStudentInLesson(long studentId, string groupName, Fio studentFio) {
            Id = studentId;
            GroupName = groupName;
            StudentFio = studentFio;
        }

        #region [ Properties ]
        /// <summary> 
        /// Таргетная группа
        /// </summary>
        public string GroupName { get; set; }
        /// <summary>
        /// ФИО обучащегося
        /// </summary>
        public Fio StudentFio { get; set; }
        #endregion
    }
}
