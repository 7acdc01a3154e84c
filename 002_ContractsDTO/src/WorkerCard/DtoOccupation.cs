/*
 * Occupation entry of a worker card that exposes its occupation type's code as Okpdtr.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoOccupation : DtoIdentified
    {
        public bool IsMain { get; set; }
        public OccupationType OccupationType { get; set; }

        /// <summary>
        /// Returns the type's code, or an empty string when the type is null or its code is empty,
        /// so it never returns null.
        /// </summary>
        public string Okpdtr
        {
            get { return (OccupationType != null && !string.IsNullOrEmpty(OccupationType.OKPDTR)) ? OccupationType.OKPDTR : string.Empty; }
        }
    }
}
