/*
 * Order data view pairing a class-type choice and a subject choice, each fed by its own write-only
 * list, with a nullable deadline and a council decision.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;

namespace GUI.Core.Views.Orders.Student.TrialMoveToNextClassOrder
{
    public interface ITrialMoveToNextClassOrderView: IOrderDataView
    {
        IList<ClassTypeEx> ClassTypes { set; }

        ClassTypeEx NewClassType { get; set; }

        DateTime? DeadLine { get; set; }
        DtoCouncilDecision Decision { get; set; }

        IList<DtoSubject> Subjects { set; }
        DtoSubject Subject { get; set; }
    }
}
