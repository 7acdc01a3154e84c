using System;
using Contracts.DTO.Components;

namespace Contracts.DTO.StudyPlan
{
    /// <summary>
    /// Федеральный учебный план
    /// </summary>
    [Serializable]
    public class DtoFederalStudyPlan : DtoIdentified
    {
        private string planName;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="id"> Идентификатор </param>
        /// <param name="planName"> Название </param>
        public DtoFederalStudyPlan(long id, string planName) : base(id)
        {
            this.planName = planName;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public DtoFederalStudyPlan()
        { }

        /// <summary>
        /// Название федерального учебного плана
        /// </summary>
        public string PlanName
        {
            get { return planName; }
            set { planName = value; }
        }

        /// <summary>
        /// Возвращает строку в виде Название
        /// </summary>
        /// <returns> Строку вида Название </returns>
        public override string ToString()
        {
            // ToString returns only the name, so a list bound to these objects shows plan names. A
            // null name yields null.
            return planName;
        }
    }
}
