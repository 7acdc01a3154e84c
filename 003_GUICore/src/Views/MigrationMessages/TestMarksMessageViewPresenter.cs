/*
 * Displays a test-marks migration message. On load it fetches the referenced test through
 * TestService and shows the test's code and texts. It also shows the name of the subject the
 * message points to, and the marks parsed from the message's XML. TestService must be set before
 * the document is loaded.
 */
using System.Linq;
using Contracts.DTO.MigrationMessages;
using Contracts.DTO.MigrationMessages.Xml;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;

namespace GUI.Core.Views.MigrationMessages
{
    public class TestMarksMessageViewPresenter : Document
    {
        private readonly ITestMarksMessageView view;
        private TestMarksMessage message;

        public ITestService TestService { private get; set; }

        public TestMarksMessageViewPresenter(ITestMarksMessageView view)
        {
            this.view = view;
        }


        protected override void ReallyLoadDocument(object obj)
        {
            KAssert.IsNotNull(obj);
            KAssert.IsNotNull(obj as TestMarksMessage);
            message = (TestMarksMessage)obj;
            var test = TestService.Get(message.TestId);
            view.Code = test.Code;
            view.ShortText = test.ShortText;
            view.Text = test.Text;
            // First throws if the test has no subject with the message's SubjectId.
            view.Subject = test.Subjects.First(t => t.Id == message.SubjectId).Text;
            // A null Marks list is shown as an empty list.
            view.Marks = XmlClassInfo.GetData<XmlTestMarkInfo>(message.XmlMarks).Marks ?? new System.Collections.Generic.List<XmlTestMark>();
        }

        public override string Title
        {
            get
            {
                return "Результаты тестирования";
            }
        }
    }
}
