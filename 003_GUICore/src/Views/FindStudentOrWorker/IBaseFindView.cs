/*
 * Search form contract: a nullable birth date and three name parts as criteria, FindPressed to
 * search, a set-only result list, and ObjectDoubleClick carrying the chosen DtoIdentified.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Spring.WinForms.Events;

namespace GUI.Core.Views.FindStudentOrWorker
{
    public interface IBaseFindView
    {
        DateTime? BirthDate { get; set; }

        string Family { get; set; }

        string Name { get; set; }

        string Patronymic { get; set; }

        event EventHandler FindPressed;

        IList<DtoIdentified> Data { set; }

        event EventHandler<EventArgs<DtoIdentified>> ObjectDoubleClick;
    }
}
