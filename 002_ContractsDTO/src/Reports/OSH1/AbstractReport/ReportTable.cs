/*
 * Named, numbered table of report lines; the two-argument constructor sets only the name and
 * number, leaving Lines null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.Reports.OSH1.AbstractReport
{
    [Serializable]
    public class ReportTable
    {
        public virtual List<ReportLine> Lines { get; set; }

        public string TableName { get; set; }
        public string TableNumber { get; set; }

        public ReportTable()
        {
        }

        public ReportTable(string tableName, string tableNumber)
        {
            TableName = tableName;
            TableNumber = tableNumber;
        }
    }
}
