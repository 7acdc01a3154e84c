/*
 * Displays a student information message. Awards, achievements, physical data and marks are
 * set-only lists, and each deviation or invalidity value is paired with its option list. Study
 * years and Ous are pushed as arrays, and choices come back through OuSelected and
 * StudyYearSelected.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.MigrationMessages.Xml;
using GUI.Core.Documents;
using VelneLin;

namespace GUI.Core.Views.MigrationMessages
{
    public interface IStudentInformationMessageView : IMessageDataView, IDocumentView
    {
        IList<XmlAward> Awards { set; }

        IList<XmlAchievement> Achievments { set; }

        IList<XmlPhysicalData> PhysicalDatas { set; }

        ClassDisplayStyle MarkStyle { set; }

        IList<MarkWrapper> Marks { set; }

        HealthDeviationType HealthDeviationType { set; }

        IList<HealthDeviationType> HealhDeviationList { set; }

        InvalidType InvalidType { set; }

        IList<InvalidType> InvalidList { set; }

        BehaviorDeviationType BehaviorDeviationType { set; }

        IList<BehaviorDeviationType> BehaviorDeviationList { set; }

        DevelopmentDeviationType? DevelopmentDeviationType { set; }

        IList<DevelopmentDeviationTypeEx> DevelopmentDeviationList { set; }

        /// <summary>
        /// Carries a long and a string for the chosen entry of Ous.
        /// </summary>
        event Action<long, string> OuSelected;

        event Action<long> StudyYearSelected;

        int[] StudyYears { set; }

        string[] Ous { set; }
    }
}
