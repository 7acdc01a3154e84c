/*
 * Award form validated via ICanBeValidated: a nullable date, name, giver and reason, plus a
 * set-only CreateByOrder flag.
 */
using System;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.Award
{
    public interface IAddAwardView : ICanBeValidated
    {
        DateTime? AwardDate { get; set; }

        string AwardName { get; set; }

        string GivenBy { get; set; }

        string Reason { get; set; }

        bool CreateByOrder { set; }
    }
}
