/*
 * Grouping dialog. The presenter sets the server list and the master candidates. CheckedChanged
 * arrives with a list, and UpdateGrid redraws from a list. GroupMaster and CheckedServers expose
 * the current choices.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;

namespace GUI.Core.Views.GroupOu
{
    public interface ICreateGroupOuView
    {
        IList<DtoAppServerForGrouping> ServerList { set; }

        event Action<IList<DtoAppServerForGrouping>> CheckedChanged;

        void UpdateGrid(IList<DtoAppServerForGrouping> list);

        IList<DtoAppServerForGrouping> GroupMasterList { set; }

        DtoAppServerForGrouping GroupMaster { get; set; }

        IList<DtoAppServerForGrouping> CheckedServers { get; }
    }
}
