/*
 * Returns the embedded report template stream for a report type, looking its manifest resource
 * name up in an injected table. An unknown report type raises ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Client.Services;
using Contracts.DTO.Dictionaries;
using NineRays.Reporting;

namespace GUI.Core.Services {
    [RegisterKey("REGISTER_KEY_PLACEHOLDER")]
    public class ReportViewService : IReportViewService {
        public ObjectFactory ObjectFactory { private get; set; }

        public Dictionary<ReportType, string> ReportTypeToBaseOrderView { private get; set; }

        public Dictionary<ReportType, string> ReportTypeToReportTemplateName { private get; set; }

        public Stream GetTemplate(ReportType reportType) {
            if (!ReportTypeToReportTemplateName.ContainsKey(reportType))
                throw new ArgumentException(string.Format("Unknown ReportType: '{0}'", reportType), "reportType");

            // The stream comes from this assembly; a name with no matching resource yields null,
            // not an exception.
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(ReportTypeToReportTemplateName[reportType]);
        }
    }
}
