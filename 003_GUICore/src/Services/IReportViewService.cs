/*
 * Service that returns a template stream for a ReportType.
 */
using System.IO;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Services
{
	public interface IReportViewService
	{
		Stream GetTemplate(ReportType reportType);
	}
}
