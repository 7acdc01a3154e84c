/*
 * Serializable record of one out-of-class activity with an optional date, an activity type, a
 * group name, a place type and the Id inherited from DtoIdentified. Each property reads and writes
 * its backing field directly, with no checks.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoOutClassActivity : DtoIdentified
    {
        /// <summary>
        /// Nullable, so an activity may have no date; null is stored and returned as is.
        /// </summary>
        private DateTime? date;

        private OutClassActivityType activityType;

        private string groupName;

        private OutClassActivityPlaceType activityPlaceType;

        public DtoOutClassActivity()
        {
            // The parameterless constructor sets Id to -1, while the full constructor stores
            // whatever id the caller passes.
            Id = -1;
        }

        public DtoOutClassActivity(long id, DateTime? date, OutClassActivityType activityType, string groupName, OutClassActivityPlaceType activityPlaceType)
        {
            Id = id;
            this.date = date;
            this.activityType = activityType;
            this.groupName = groupName;
            this.activityPlaceType = activityPlaceType;
        }

        public DateTime? Date
        {
            get { return date; }
            set { date = value; }
        }

        public OutClassActivityType ActivityType
        {
            get { return activityType; }
            set { activityType = value; }
        }

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        public OutClassActivityPlaceType ActivityPlaceType
        {
            get { return activityPlaceType; }
            set { activityPlaceType = value; }
        }
    }
}
