using System;
using System.Collections.Generic;

namespace Contracts.DTO.Migration
{
    /// <summary>
    /// An application server in the migration list: Progress is the number of days since its
    /// last exchange; a group master stands for the servers in ChildAppServers.
    /// </summary>
    [Serializable]
    public class DtoAppServerForMigration : DtoIdentified
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public int Progress { get; set; }

        public bool NeedExtract { get; set; }

        public bool GroupMaster { get; set; }

        public List<string> ChildAppServers { get; set; }

        public long ParentId { get; set; }
    }
}
