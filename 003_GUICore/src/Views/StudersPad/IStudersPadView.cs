/*
 * Takes an int per StudentType and raises ShowStudentListByType with the type the user picked.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.StudersPad;
using Spring.WinForms.Events;

namespace GUI.Core.Views.StudersPad
{
    public interface IStudersPadView
    {
        IDictionary<StudentType, int> Students { set; }
        event EventHandler<EventArgs<StudentType>> ShowStudentListByType;
    }
}
