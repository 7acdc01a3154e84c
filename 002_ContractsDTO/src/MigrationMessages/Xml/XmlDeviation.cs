/*
 * Copies a DtoDeviation into serializable deviation fields, and the Empty flag records whether a
 * source deviation was given at all.
 */
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudentCard;

namespace Contracts.DTO.MigrationMessages.Xml
{
    [System.Serializable]
    public class XmlDeviation : XmlClassInfo
    {
        public BehaviorDeviationType Behavior { get; set; }

        public DevelopmentDeviationType? Development { get; set; }

        public HealthDeviationType Health { get; set; }

        public InvalidType Invalid { get; set; }

        public bool Empty { get; set; }

        public XmlDeviation()
        {
            // Starts out empty, and the copying constructor runs this first, so a null source
            // leaves Empty true and every field at its default.
            Empty = true;
        }

        public XmlDeviation(DtoDeviation deviation)
            : this()
        {
            if (deviation != null)
            {
                Behavior = deviation.BehaviorDeviationType;
                Development = deviation.DevelopmentDeviationType;
                Health = deviation.HealthDeviationType;
                Invalid = deviation.InvalidType;
                // Empty is cleared only after the four values are copied, so it is false exactly
                // when a non-null deviation was supplied.
                Empty = false;
            }
        }
    }
}
