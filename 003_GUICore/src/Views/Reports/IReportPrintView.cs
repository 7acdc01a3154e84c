/*
 * Document view that is handed a report DTO and a template stream, both write-only.
 */
using System.IO;
using Contracts.DTO.Reports;
using GUI.Core.Documents;

namespace GUI.Core.Views.Reports
{
    public interface IReportPrintView : IDocumentView
    {
        DtoReport DtoReport { set; }

        Stream Template { set; }
    }
}
