/*
 * A lightweight view of a class study plan. It holds the plan id, a name, a five-day flag and an
 * optional class type, from which a numeric class number is derived.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.StudyPlan
{
    /// <summary>
    /// Учебный план для класса
    /// </summary>
    [Serializable]
    public class DtoStudyPlanForClassPad
    {
        private long studyPlanForClassId;
        private string name;
        private bool isFiveDay;
        /// <summary>
        /// Neither constructor sets this field, so it stays null until the ClassType setter is
        /// used.
        /// </summary>
        private ClassType? classType = null;

        public ClassType? ClassType
        {
            get
            {
                return classType;
            }
            set
            {
                classType = value;
            }
        }

        public int ClassNumber
        {
            get
            {
                // Yields -1 when no class type is set. Otherwise the enum value is cast to byte
                // and widened to int, so a class type whose underlying value is 7 gives 7.
                return classType == null ? -1 : (byte)classType.Value;
            }
        }

        public bool IsFiveDay
        {
            get { return isFiveDay; }
            
            set { isFiveDay = value; }
        }

        public DtoStudyPlanForClassPad(long studyPlanForClassId, string name, bool isFiveDay)
        {
            this.studyPlanForClassId = studyPlanForClassId;
            this.name = name;
            this.isFiveDay = isFiveDay;
        }

        /// <summary>
        /// Идентификатор учебного плана
        /// </summary>
        public long StudyPlanForClassId
        {
            get
            {
                return studyPlanForClassId;
            }
            set
            {
                studyPlanForClassId = value;
            }
        }

        /// <summary>
        /// Название класса
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Leaves every field at its default, including a null class type, so ClassNumber returns
        /// -1.
        /// </summary>
        public DtoStudyPlanForClassPad()
        { }
    }
}
