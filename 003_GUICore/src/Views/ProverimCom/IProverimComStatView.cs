/*
 * Statistics view: the presenter pushes rows and mark-type choices and sets the nullable selected
 * type; StandardMarkTypeChanged reports a nullable type back.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.ProverimCom;

namespace GUI.Core.Views.ProverimCom
{
    public interface IProverimComStatView
    {
        IList<ProverimComStat> Stat { set; }

        IList<StandardMarkTypeEx> StandardMarkTypes { set; }
        StandardMarkType? StandardMarkType { set; }

        event Action<StandardMarkType?> StandardMarkTypeChanged;
    }
}
