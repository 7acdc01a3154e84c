/*
 * Contract for a worker's military registration data, kept as free-text fields plus one attitude
 * value chosen from a set-only list.
 */
using System.Collections;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Worker.MilitaryRegistration
{
    public interface IMilitaryRegistrationView
    {
        string Category { get; set; }
        string Rank { get; set; }
        string Profile { get; set; }
        string VusCode { get; set; }
        string HealthCategory { get; set; }
        string Voenkomat { get; set; }
        string Registered { get; set; }
        /// <summary>
        /// The selected value, which must come from AttitudeToMilitaryList.
        /// </summary>
        AttitudeToMilitary AttitudeToMilitary  { get; set; }
        IList<AttitudeToMilitary> AttitudeToMilitaryList { set; }
        string Unregistered { get; set; }
    }
}
