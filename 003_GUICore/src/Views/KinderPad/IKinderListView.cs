/*
 * List view showing DtoNewKinder items and raising ShowKinder with one item.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;

namespace GUI.Core.Views.KinderPad
{
    public interface IKinderListView
    {
        IList<DtoNewKinder> KinderList { set; }
        event Action<DtoNewKinder> ShowKinder;
    }
}
