/*
 * Dialog for merging deviation and invalidity values. Each of the four categories has a set-only
 * old value, an editable new value and a set-only option list. OK and Cancel come back as events,
 * and the caller sets the DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.MigrationMessages
{
    public interface IDeviationMergeView
    {
        BehaviorDeviationType OldBehaviorDeviationType { set;}

        BehaviorDeviationType NewBehaviorDeviationType { get; set; }

        IList<BehaviorDeviationType> BehaviorDeviationTypeList { set;}

        /// <summary>
        /// Development deviation is nullable on both sides, so either value may be absent, unlike
        /// the other three categories.
        /// </summary>
        DevelopmentDeviationType? OldDevelopmentDeviationType { set;}

        DevelopmentDeviationType? NewDevelopmentDeviationType { get; set; }

        IList<DevelopmentDeviationTypeEx> DevelopmentDeviationTypeList { set;}

        HealthDeviationType OldHealthDeviationType { set; }

        HealthDeviationType NewHealthDeviationType { get; set; }

        IList<HealthDeviationType> HealthDeviationTypeList { set;}

        InvalidType OldInvalidType { set;}

        InvalidType NewInvalidType { get; set; }

        IList<InvalidType> InvalidTypeList { set;}

        DialogResult DialogResult { set; }

        event Action OkPressed;

        event Action CancelPressed;
    }
}
