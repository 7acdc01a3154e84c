/*
 * Achievement editor validated through ICanBeValidated. It holds a nullable action date, a
 * subject, and three enum choices (action type, result and level), each paired with a set-only
 * list of allowed values. It also has a set-only ReadOnly switch.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.Achievment
{
    public interface IEditAchievementView : ICanBeValidated
    {
        bool ReadOnly { set; }

        DateTime? ActionDate { get; set; }

        string Subject { get; set; }

        ActionType SelectedActionType { get; set; }

        IList<ActionType> ActionTypeList { set; }

        AchievementResultType SelectedAchievementResultType { get; set; }

        IList<AchievementResultType> AchievementResultTypeList { set; }

        AchievementLevelType SelectedAchievementLevelType { get; set; }

        IList<AchievementLevelType> AchievementLevelTypeList { set; }
    }
}
