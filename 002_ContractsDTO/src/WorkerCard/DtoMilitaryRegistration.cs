/*
 * Holds a worker's military registration details as text fields plus an attitude-to-military
 * value. Equality is by value over those fields.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoMilitaryRegistration
    {
        public String Category { get; set; }
		
		public String Rank { get; set; }
		
		public String Profile { get; set; }
		
		public String VusCode { get; set; }
		
		public String HealthCategory { get; set; }
		
		public String Voenkomat { get; set; }
		
		public String Registered { get; set; }

		public AttitudeToMilitary AttitudeToMilitary { get; set; }
		
		public String Unregistered { get; set; }

        public bool IsMaster { get; set; }

        /// <summary>
        /// IsMaster is not compared. The strings use ordinal == and AttitudeToMilitary uses
        /// object.Equals.
        /// </summary>
        public bool Equals(DtoMilitaryRegistration obj)
        {
            if (obj == null) return false;

            return
                Object.Equals(obj.AttitudeToMilitary, AttitudeToMilitary) &&
                obj.Category == Category &&
                obj.HealthCategory == HealthCategory &&
                obj.Profile == Profile &&
                obj.Rank == Rank &&
                obj.Registered == Registered &&
                obj.Unregistered == Unregistered &&
                obj.Voenkomat == Voenkomat &&
                obj.VusCode == VusCode;
        }

        public override int GetHashCode()
        {
            // A constant reads no fields, so it stays consistent with Equals whichever fields
            // differ.
            return 1;
        }

        public override bool Equals(object obj)
        {
            // Any other type, including null, falls back to object's reference equality, which
            // returns false for null.
            if (obj is DtoMilitaryRegistration) return Equals(((DtoMilitaryRegistration)obj));

            return base.Equals(obj);
        }
    }
}
