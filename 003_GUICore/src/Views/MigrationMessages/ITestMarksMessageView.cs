/*
 * Shows one test-marks message: code, text, short text, subject and a list of XmlTestMark rows,
 * all set-only.
 */
using System.Collections.Generic;
using Contracts.DTO.MigrationMessages.Xml;
using GUI.Core.Documents;

namespace GUI.Core.Views.MigrationMessages
{
    public interface ITestMarksMessageView : IMessageDataView, IDocumentView
    {
        string Code { set; }

        string Text { set; }

        string ShortText { set; }

        string Subject { set; }

        IList<XmlTestMark> Marks { set; }
    }

}
