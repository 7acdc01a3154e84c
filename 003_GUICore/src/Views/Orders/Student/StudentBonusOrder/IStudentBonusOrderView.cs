/*
 * Order data view with motivation and reason text, plus a bonus-type selection whose choices
 * arrive through the write-only BonusTypes list.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Orders.Student.StudentBonusOrder
{
    public interface IStudentBonusOrderView: IOrderDataView
    {
        string Motivation { get; set; }

        IList<StudentBonusType> BonusTypes { set; }

        StudentBonusType BonusType { get; set; }

        string Reason { get; set; }
    }
}
