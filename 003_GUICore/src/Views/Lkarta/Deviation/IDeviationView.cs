/*
 * Deviation tab with four choices: HealthDeviationType, InvalidType, BehaviorDeviationType and a
 * nullable DevelopmentDeviationType. Each is fed by a set-only list, and only the nullable one
 * uses the Ex list type. HealthDataReadOnly is set-only.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Lkarta.Deviation
{
    public interface IDeviationView
    {
        bool HealthDataReadOnly { set; }

        HealthDeviationType HealthDeviationType { get; set; }

        IList<HealthDeviationType> HealhDeviationList { set; }

        InvalidType InvalidType { get; set; }

        IList<InvalidType> InvalidList { set; }

        BehaviorDeviationType BehaviorDeviationType { get; set; }

        IList<BehaviorDeviationType> BehaviorDeviationList { set; }

        DevelopmentDeviationType? DevelopmentDeviationType { get; set; }

        IList<DevelopmentDeviationTypeEx> DevelopmentDeviationList { set; }
    }
}
