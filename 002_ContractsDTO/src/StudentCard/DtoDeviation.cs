/*
 * Serializable set of a student's deviation categories: invalid, health, optional development and
 * behaviour types, plus an IsClassMaster flag. It can be filled field by field, passed all four
 * types at once, or copied from an XmlDeviation.
 */
using System;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.MigrationMessages.Xml;

namespace Contracts.DTO.StudentCard
{
    [Serializable]
    public class DtoDeviation
    {

        public DtoDeviation()
        {
       
        }

        public DtoDeviation(InvalidType invalidType, HealthDeviationType healthDeviationType, 
            DevelopmentDeviationType? developmentDeviationType, BehaviorDeviationType behaviorDeviationType)
        {
            InvalidType = invalidType;
            HealthDeviationType = healthDeviationType;
            DevelopmentDeviationType = developmentDeviationType;
            BehaviorDeviationType = behaviorDeviationType;
        }

        /// <summary>
        /// Copies the four values from the XML form and leaves IsClassMaster false; a null argument
        /// throws NullReferenceException.
        /// </summary>
        public DtoDeviation(XmlDeviation xmlDeviation)
        {
            InvalidType = xmlDeviation.Invalid;
            HealthDeviationType = xmlDeviation.Health;
            DevelopmentDeviationType = xmlDeviation.Development;
            BehaviorDeviationType = xmlDeviation.Behavior;
        }

        public HealthDeviationType HealthDeviationType { get; set; }

        public InvalidType InvalidType { get; set; }

        public BehaviorDeviationType BehaviorDeviationType { get; set; }

        public DevelopmentDeviationType? DevelopmentDeviationType { get; set; }
        
        /// <summary>
        /// No constructor sets this flag. With no Equals override, instances compare by reference
        /// even when all their values match.
        /// </summary>
        public bool IsClassMaster { get; set; }

    }
}
