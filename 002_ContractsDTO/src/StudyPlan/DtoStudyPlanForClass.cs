/*
 * Holds a study plan attached to a class: its class type, display text, two hour limits,
 * subject-hour entries, a version number and the student groups added to it. The only constructor
 * requires the identifier.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudyPlan;

namespace Contracts.DTO.StudyPlan
{
    [Serializable]
    public class DtoStudyPlanForClass : DtoIdentified
    {
        /// <summary>
        /// Starts as an empty list, so a fresh instance has a usable group list.
        /// </summary>
        private IList<DtoStudentGroup> newGroups = new List<DtoStudentGroup>();
        
        public DtoStudyPlanForClass(long id) : base(id) { }

        public ClassType ClassType { get; set; }

        public string Text { get; set; }

        public double MaxHours { get; set; }

        public double MaxOuHours { get; set; }

        public IList<DtoSubjectHours> Hours { get; set; }

        public long Version { get; set; }

        public IList<DtoStudentGroup> NewGroups
        {
            get
            {
                return newGroups;
            }
            set
            {
                newGroups = value;
            }
        }
    }
}
