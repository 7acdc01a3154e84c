/*
 * Pad view that lists DtoKinderGroup items and raises a double-click event carrying one group.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Kinder;
using Spring.WinForms.Events;

namespace GUI.Core.Views.KinderPad
{
    public interface IKinderPadView
    {
        IList<DtoKinderGroup> GroupList { set; }
        event EventHandler<EventArgs<DtoKinderGroup>> KinderGroupDoubleClick;
    }
}
