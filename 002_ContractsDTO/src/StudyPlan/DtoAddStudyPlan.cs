/*
 * Carries the input for creating a study plan: its name, a five-day flag, the target class type
 * and the federal plan it is based on, by both id and name. It has no logic, since every property
 * reads and writes its private field directly. Callers fill it either through the full constructor
 * or through the parameterless one plus the setters.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.StudyPlan
{
    [Serializable]
    public class DtoAddStudyPlan
    {
        private string name;
        private bool isFiveDay;
        /// <summary>
        /// Nullable so an instance built by the parameterless constructor can have no class type,
        /// while the full constructor always sets one.
        /// </summary>
        private ClassType? classType;
        private long idFederalPlan;
        private string nameFederalPlan;

        /// <summary>
        /// Название федерального учебного плана
        /// </summary>
        public string NameFederalPlan
        {
            get
            {
                return nameFederalPlan;
            }
            set
            {
                nameFederalPlan = value;
            }
        }
        /// <summary>
        /// Название учебного плана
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
        /// Пяти дневное обучение
        /// </summary>
        public bool IsFiveDay
        {
            get
            {
                return isFiveDay;
            }
            set
            {
                isFiveDay = value;
            }
        }
        /// <summary>
        /// Тип класса для которого создается план
        /// </summary>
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
        /// <summary>
        /// Идентификатор федерального учебного плана
        /// </summary>
        public long IdFederalPlan
        {
            get { return idFederalPlan; }
            set { idFederalPlan = value; }
        }

        /// <summary>
        /// Leaves the strings null, the flag false, the id zero and the class type null.
        /// </summary>
        public DtoAddStudyPlan()
        {
        }

        /// <summary>
        /// The classType argument is non-nullable and is stored in the nullable field, so this path
        /// always yields a class type.
        /// </summary>
        public DtoAddStudyPlan(string name, bool isFiveDay, ClassType classType, long idFederalPlan, string nameFederalPlan)
        {
            this.name = name;
            this.isFiveDay = isFiveDay;
            this.classType = classType;
            this.idFederalPlan = idFederalPlan;
            this.nameFederalPlan = nameFederalPlan;
        }
    }
}
