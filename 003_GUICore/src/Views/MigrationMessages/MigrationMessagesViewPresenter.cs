/*
 * Presenter that loads the migration messages of the current application server, groups them into
 * unread and read branches by message type, and reacts to the view's selection and accept events.
 * On selection it stores the message, fetches the full message, creates a detail view for its type
 * through ObjectFactory using TypeToView, and fills the view's fields. On accept it dispatches on
 * the message's type string, and after a completed accept it clears the detail view and reloads
 * the whole document. Its services and both dictionaries are assigned through properties and must
 * be set before the first load or selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Client;
using Client.Services;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.MigrationMessages;
using Contracts.DTO.MigrationMessages.Xml;
using Contracts.DTO.StudentCard;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using GUI.Core.Services;

namespace GUI.Core.Views.MigrationMessages {
    /// <exclude></exclude>
    public class MigrationMessagesViewPresenter: Document {
        private readonly IMigrationMessagesView view;
        /// <summary>
        /// Message last picked in the tree; accepting does nothing while it is null.
        /// </summary>
        private DtoMigrationMessageLight lastSelectedMessage;
        /// <exclude></exclude>
        public IStudentService StudentService { private get; set; }
        /// <exclude></exclude>
        public IViewService ViewService { private get; set; }
        /// <exclude></exclude>
        public IMigrationMessageService MigrationMessageService { private get; set; }
        /// <exclude></exclude>
        public ObjectFactory ObjectFactory { private get; set; }
        /// <exclude></exclude>
        public IContextService ContextService { private get; set; }
        /// <exclude></exclude>
        public IDictionary<string, string> TypeToTitle { get; set; }
        /// <exclude></exclude>
        public IDictionary<string, string> TypeToView { get; set; }

        /// <exclude></exclude>
        public MigrationMessagesViewPresenter(IMigrationMessagesView view) {
            this.view = view;
            view.MessageSelected += MessageSelected;
            view.AcceptPressed += AcceptPressed;
        }

        private void AcceptPressed() {
            // Only the student information branch can turn this off, when the user cancels the
            // merge dialog; then the view and selection stay as they are. A type matching no case
            // is not sent to the service but still triggers a reload.
            bool reload = true;
            if (lastSelectedMessage != null) {
                switch (lastSelectedMessage.Type) {
                    case "Contracts.DTO.MigrationMessages.StudentInformationMessage":
                        reload = AcceptStudentInformationMessage(lastSelectedMessage);
                        break;
                    case "Contracts.DTO.MigrationMessages.SimpleMessage":
                        MigrationMessageService.AcceptMessage(lastSelectedMessage.Id);
                        break;
                    case "Contracts.DTO.MigrationMessages.TestMarksMessage": {
                        // The service returns test marks for students not registered for testing;
                        // the box is shown even when the list is empty, with only its header line.
                        IList<XmlTestMark> result = MigrationMessageService.AcceptTestMarksMessage(lastSelectedMessage.Id);
                        StringBuilder sb = new StringBuilder("Ученики не записанные на тестирование, но на которых пришли результаты:\r\n");
                        foreach (XmlTestMark xmlTestMark in result) {
                            sb.AppendFormat("ФИО: {0} {1} {2}, документ серия - {3}, документ номер - {4}\n", xmlTestMark.Family, xmlTestMark.Name, xmlTestMark.Surname, xmlTestMark.DocSeria, xmlTestMark.DocNumber);
                        }
                        view.MessageBox(sb.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        break;
                    }
                }
                if (reload) {
                    view.MessageDataView = null;
                    ReloadDocument();
                }
            }
        }

        private bool AcceptStudentInformationMessage(DtoMigrationMessageLight obj) {
            DtoMigrationMessage message = MigrationMessageService.Get(obj.Id);
            // The cast requires the stored payload of this type to be a StudentInformationMessage.
            StudentInformationMessage student = (StudentInformationMessage)message.Message;
            XmlDeviation xmlDeviation = XmlClassInfo.GetData<XmlDeviation>(student.XmlDeviation);
            DtoDeviationMerge deviationMerge = new DtoDeviationMerge();
            deviationMerge.New = new DtoDeviation(xmlDeviation);
            // A non-empty deviation is checked against the student's current one: the merge dialog
            // appears only when a current deviation exists, and closing it with anything but OK
            // returns false without accepting. With no current deviation the new one is sent
            // unchanged; an empty deviation is sent as null.
            if (!xmlDeviation.Empty) {
                deviationMerge.Current = StudentService.GetStudentDeviation(student.StudentId);
                if (deviationMerge.Current != null && ViewService.ShowModal("DeviationMergeView", deviationMerge) != DialogResult.OK) {
                    return false;
                }
            } else {
                deviationMerge.New = null;
            }

            MigrationMessageService.AcceptStudentInformationMessage(obj.Id, deviationMerge.New);
            return true;
        }

        private void MessageSelected(DtoMigrationMessageLight obj) {
            lastSelectedMessage = obj;
            string dataView = string.Empty;
            // A type without an entry in TypeToView leaves dataView empty, so no detail control is
            // created and the view's detail area is cleared.
            if (TypeToView.ContainsKey(obj.Type)) {
                dataView = TypeToView[obj.Type];
            }
            DtoMigrationMessage message = MigrationMessageService.Get(obj.Id);
            IMessageDataView data = null;
            if (!string.IsNullOrEmpty(dataView)) {
                data = ObjectFactory.GetObject<IMessageDataView>(dataView);
                // The detail control's document is loaded with the message payload before it is
                // handed to the view.
                data.Document.LoadDocument(message.Message);
            }
            view.MessageDataView = data;
            view.MessageRead = message.Read;
            // Every payload read here must be a SimpleMessage or derived from it, otherwise the
            // cast throws.
            SimpleMessage mes = (SimpleMessage)message.Message;
            view.Message = mes.Message;
            view.Description = mes.Description;
            // Messages already read cannot be accepted again, and a reader without the edit right
            // accepts none.
            view.AcceptButtonEnable = !message.Read && RemoteHostInfo.Instance.User.HasAnyPrivilege(Contracts.Privilege.MigrationMessageEdit);
        }

        protected override void ReallyLoadDocument(object obj) {
            // The load parameter must be null.
            KAssert.IsNull(obj, "параметр не используется");
            view.Messages = CreateTree(MigrationMessageService.GetAll(ContextService.GetAppServerId()));
            // Users without the MigrationMessageEdit privilege get a read-only view.
            view.ReadOnly = !RemoteHostInfo.Instance.User.HasAnyPrivilege(Contracts.Privilege.MigrationMessageEdit);
        }

        private TreeNode[] CreateTree(IList<DtoMigrationMessageLight> messages) {
            // Messages are split by the Read flag and grouped by their type string in each half.
            IEnumerable<IGrouping<string, DtoMigrationMessageLight>> read = messages.Where(m => m.Read).GroupBy(m => m.Type).Select(t => t);
            IEnumerable<IGrouping<string, DtoMigrationMessageLight>> notread = messages.Where(m => !m.Read).GroupBy(m => m.Type).Select(t => t);
            // Unread root comes first. Example: unread A, A, B and read B, B give roots
            // "Непрочтенные (3)" with groups of 2 and 1, and "Прочтенные (2)" with one group of 2.
            return new[] { CreateNode("Непрочтенные ({0})", notread), CreateNode("Прочтенные ({0})", read) };
        }

        private TreeNode CreateNode(string text, IEnumerable<IGrouping<string, DtoMigrationMessageLight>> groups) {
            TreeNode result = new TreeNode();
            int total = 0;
            foreach (IGrouping<string, DtoMigrationMessageLight> group in groups) {
                // A type without an entry in TypeToTitle is shown by its raw type string.
                string title = TypeToTitle.ContainsKey(group.Key) ? TypeToTitle[group.Key] : group.Key;
                total += group.Count();
                TreeNode node = new TreeNode(string.Format("{0} ({1})", title, group.Count()));
                foreach (DtoMigrationMessageLight message in group) {
                    node.Nodes.Add(new TreeNode {
                        Text = message.Title,
                        Tag = message
                    });
                }
                result.Nodes.Add(node);
            }
            // The root caption is formatted after the loop because the total is only known once
            // all groups are counted.
            result.Text = string.Format(text, total);
            return result;
        }

        /// <summary>
        /// Возвращает заголовок класса.
        /// </summary>
        public override string Title {
            // Fixed title, independent of loaded data.
            get {
                return "Сообщения КИАСУО";
            }
        }
    }
}
