/*
 * Contract that yields scripts for application server ids and names a table's export copy.
 */
using System.Collections.Generic;

namespace DB.Extract
{
    public interface IExtractLogic
    {
        IEnumerable<string> ScriptExp(IEnumerable<long> appServerId);

        string ExportTableName(string table);
    }
}
