/*
 * Keeps the bytes of the opened file and the server's reading of them between the Open and Accept
 * presses. Open reads the file, asks the replication service to describe it and fills the view.
 * Choosing an order narrows the student list to that order's number. Accept hands the same bytes,
 * tagged with the sender from that description, to the service, then clears them so a second press
 * only warns.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Replication;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using VelneLin;

namespace GUI.Core.Views.Migration
{
    /// <summary>
    /// Opens an update file, shows what the server reads in it (GetReplicaInfo) and puts it into
    /// the server's queue of received updates when accepted.
    /// </summary>
    public class AcceptMigrationViewPresenter : Document
    {
        private readonly IAcceptMigrationView view;
        private byte[] data;
        private DtoReplicaInfo info;

        public IReplicationService ReplicationService { private get; set; }
        public IViewService ViewService { private get; set; }

        public AcceptMigrationViewPresenter(IAcceptMigrationView view)
        {
            this.view = view;
            view.OpenPressed += Open;
            view.AcceptPressed += Accept;
            // Filters the students of the last opened file by the chosen order's number: order 12
            // shows only students whose OrderNumber is 12.
            view.OrderSelected += order => view.StudentData = info.Students.Where(s => s.OrderNumber == order.Number).ToList();
            view.Close += () => ViewService.CloseActiveDocument();
        }

        public override string Title
        {
            get { return "Приём обновления"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The styles go to the view before any data list, because each list is wrapped with
            // the style the view holds at that moment.
            view.OrderGridStyle = new ClassDisplayStyle("Number:caption=Номер", "Date:caption=Дата", "Info:caption=Приказ");
            view.StudentGridStyle = new ClassDisplayStyle("OrderNumber:caption=Приказ", "Fio:caption=ФИО");
        }

        private void Open()
        {
            string fileName = view.SelectFile();
            if (string.IsNullOrEmpty(fileName))
                return;
            try
            {
                data = File.ReadAllBytes(fileName);
                info = ReplicationService.GetReplicaInfo(data);
            }
            catch (IxmenexException e)
            {
                // Only this exception type is handled here. With data cleared, Accept refuses
                // until a file opens successfully.
                data = null;
                view.ShowMessageBox(e.Message, "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            view.MigrationInfo = string.Format("Обновление {0} от {1} для {2}, создано {3}", info.Generation, info.Sender, info.Receiver, info.CreateDate);
            view.OrderData = info.Orders;
            view.StudentData = info.Students;
        }

        private void Accept()
        {
            if (data == null)
            {
                view.ShowMessageBox("Откройте файл обновления", "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ReplicationService.EnqueueReplica(info.Sender, data);
            // Cleared after queuing, so pressing Accept again warns instead of queuing the same
            // file twice.
            data = null;
            view.ShowMessageBox("Обновление принято в очередь", "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
