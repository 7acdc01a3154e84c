/*
 * Runs the migration window. The constructor wires each view event to a handler, and
 * ReallyLoadDocument fills the app server list, the extract flag and the update queue. Handlers
 * call ReplicationService to create, extract or accept updates, then reload the lists that are
 * affected. The open, extract, create and accept handlers return silently unless the user holds
 * AccessGui. prevQueue keeps the last queue shown, so RefreshUpdateQueueInfo hands the view a new
 * list only when it differs; it is first set in ReallyLoadDocument, which has to run before any
 * queue refresh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Migration;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views.GroupOu;
using Contracts.Exceptions;

namespace GUI.Core.Views.Migration
{
	public class MigrationViewPresenter : Document
	{
		public IContextService ContextService { private get; set; }

		public IViewService ViewService { private get; set; }

		public IReplicationService ReplicationService { private get; set; }
		
		public IOuService OuService { private get; set; }

		private readonly IMigrationView view;

		private IList<UpdateQueueItem> prevQueue;

		public MigrationViewPresenter(IMigrationView view)
		{
			this.view = view;
			view.AcceptPressed += OnAcceptPressed;
			view.CreatePressed += OnCreatePressed;
			view.ExtractPressed += OnExtractPressed;
			view.OpenPressed += OnOpenPressed;
			view.AppServSelected += AppServSelected;
			view.NeedUpdateQueueRefresh += RefreshUpdateQueueInfo;
			view.MigrationRecordDoubleClick += MigrationRecordDoubleClick;
			view.AppServerDoubleClick += AppServerDoubleClick;
			view.GroupOuPressed += ViewOnGroupOuPressed;
			view.UnGroupOuPressed += ViewOnUnGroupOuPressed;
			view.NeedToolTip += NeedToolTip;
		}

		/// <summary>
		/// The confirm dialog lists the group's child servers and gets a timer value of 15. The
		/// servers are ungrouped and the document reloaded only when it returns OK.
		/// </summary>
		private void ViewOnUnGroupOuPressed(DtoAppServerForMigration obj)
		{
			DtoGroupConfirm confirm = new DtoGroupConfirm()
				{
					GroupMaster = obj.Name,
					ServerList = string.Join(Environment.NewLine, obj.ChildAppServers.ToArray()),
					Title = "Разгруппировка ОУ"
				};
			if (ViewService.ShowModalWithTimer(new CreateGroupOuConfirmView(), confirm, 15) == DialogResult.OK)
			{
				OuService.UnGroupOuServers(obj.Id);
				ReloadDocument();
			}
		}

		/// <summary>
		/// Gives an empty string for a plain server that needs no extract. For a group master named
		/// A with children B and C and no extract needed, the text is "Группа A:" followed by B and
		/// C on separate lines. When NeedExtract is set, the warning and a blank line go in front.
		/// </summary>
		private static string NeedToolTip(DtoAppServerForMigration arg)
		{
			string result;
			if (!arg.GroupMaster)
			{
				result = arg.NeedExtract ? "Внимание, требуется выгрузка !!!" : string.Empty;
			} else
			{
				result = string.Format("{1}Группа {2}:{0}{3}", Environment.NewLine, string.Format(arg.NeedExtract ? "Внимание, требуется выгрузка !!!{0}{0}" : string.Empty, Environment.NewLine), arg.Name, string.Join(Environment.NewLine, arg.ChildAppServers.ToArray()));
			}
			return result;
		}

		/// <summary>
		/// The selected ids go to the create-group dialog, and the document reloads only on OK.
		/// </summary>
		private void ViewOnGroupOuPressed(IList<long> obj)
		{
			if (ViewService.ShowModal(new CreateGroupOuView(), obj) == DialogResult.OK)
			{
				ReloadDocument();
			}
		}

		/// <summary>
		/// A double click on a server that is not a group master does nothing.
		/// </summary>
		private void AppServerDoubleClick(DtoAppServerForMigration obj)
		{
			if (obj.GroupMaster)
			{
				view.ShowMessageBox(string.Join(Environment.NewLine, obj.ChildAppServers.ToArray()),
				                    string.Format("Группа {0}", obj.Name), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void AppServSelected(DtoAppServerForMigration appServer)
		{
			// A null selection is ignored; otherwise the migration list is reloaded and
			// ExtractOnly follows NeedExtract.
			if (appServer != null)
			{
				RefreshMigrationInfo(appServer.Id);
				view.ExtractOnly = appServer.NeedExtract;
			}
		}

		private void RefreshMigrationInfo(long appServerId)
		{
			view.Migrations = ReplicationService.GetMigrationList(appServerId);
		}

		private void RefreshUpdateQueueInfo()
		{
			IList<UpdateQueueItem> migration = ReplicationService.GetLastQueuedMigrationsList(20);
			// Errors is rewritten for display. Multi-line errors become one trimmed line, and
			// items with no errors but a received time get a success message carrying that time.
			foreach (UpdateQueueItem item in migration)
			{
				if (!string.IsNullOrEmpty(item.Errors))
				{
					item.Errors = item.Errors.Replace(Environment.NewLine, " ").Trim();
				} else if (item.RecievedTime != null)
				{
					item.Errors = "Успешно принято " + item.RecievedTime;
				}
			}
			// When the counts match and no pair of elements differs under !=, the view is left
			// alone and prevQueue is kept.
			var listChanged = prevQueue.Count != migration.Count;
			if (!listChanged)
			{
				for (int i = 0; i < prevQueue.Count; i++)
				{
					listChanged = prevQueue[i] != migration[i];
					if (listChanged)
					{
						break;
					}
				}
			}
			if (listChanged)
			{
				view.UpdateQueue = migration;
				DtoAppServerForMigration appServer = view.SelectedAppServer;
				// When the first queue entry was sent by the selected server and has been
				// received, that server's migration list is reloaded too.
				if (appServer != null && migration.Count > 0 && migration[0].Sender == appServer.Code)
				{
					if (migration[0].RecievedTime != null)
					{
						RefreshMigrationInfo(appServer.Id);
					}
				}
				// The next refresh compares against this list.
				prevQueue = migration;
			}
		}

		private void OnOpenPressed()
		{
			if (!RemoteHostInfo.Instance.User.HasAnyPrivilege(ManageIxmenexRole.AccessGui))
			{
				return;
			}
			ViewService.ShowDocument("AcceptMigrationView");
		}

		private void OnExtractPressed()
		{
			if (!RemoteHostInfo.Instance.User.HasAnyPrivilege(ManageIxmenexRole.AccessGui))
			{
				return;
			}
			DtoAppServerForMigration appServer = view.SelectedAppServer;
			// Only a server whose parent is the current app server may be extracted.
			if (appServer.ParentId != this.ContextService.GetAppServerId())
			{
				view.ShowMessageBox("Попытка выгрузить базу, не являющуюся частью вашей базы",
						"КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			string mess = string.Format("Существующая школьная база '{0}' перестанет работать. Продолжить?", appServer.Name);
			if (view.ShowMessageBox(mess, "КИАСУО") == DialogResult.OK)
			{
				// Once the progress dialog closes, both the migration list and the app server list
				// are reloaded.
				ViewService.ShowModal("ExtractProgressView", appServer.Id);
				RefreshMigrationInfo(appServer.Id);
				view.AppServers = ReplicationService.GetMigrationAppServerList();
			}
		}

		private void MigrationRecordDoubleClick(DtoMigrationRecord obj)
		{
			if (obj != null)
			{
				try
				{
					// Key carries GeneratedFor, which is used in the suggested file name, and
					// Value holds the bytes written out. A FileNotFoundException anywhere in this
					// block is reported as a missing update file.
					var migration = ReplicationService.GetGeneratedContent(obj.Id);
					string fileName = view.SelectFileForSave(GenerateFilename(migration.Key.GeneratedFor));
					// An empty name from the save dialog means nothing is written and no message
					// is shown.
					if (!string.IsNullOrEmpty(fileName))
					{
						var data = migration.Value;
						using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
						{
							stream.Write(data, 0, data.Length);
						}
						string mess = string.Format("Обновление сохранено в файл '{0}'", fileName);
						view.ShowMessageBox(mess, "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				catch (FileNotFoundException )
				{
					view.ShowMessageBox("Файл обновления не найден, можете сгенерировать новый", 
						"КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		private void OnCreatePressed()
		{
			if (!RemoteHostInfo.Instance.User.HasAnyPrivilege(ManageIxmenexRole.AccessGui))
			{
				return;
			}
			DtoAppServerForMigration appServer = view.SelectedAppServer;
			string mess = string.Format("Нажмите ОК для создания обновления для '{0}'", appServer.Name);
			if (view.ShowMessageBox(mess, "КИАСУО") == DialogResult.OK)
			{
				string file = view.SelectFileForSave(GenerateFilename(appServer.Code));
				if (!string.IsNullOrEmpty(file))
				{
					try
					{
						// Only IxmenexException is caught. It shows the message and returns before
						// the refresh and the confirmation.
						byte[] data = ReplicationService.GenerateUpdate(appServer.Id);
						using (var stream = new FileStream(file, FileMode.Create, FileAccess.Write))
						{
							stream.Write(data, 0, data.Length);
						}
					}
					catch (IxmenexException ex)
					{
						view.ShowMessageBox(ex.Message, "Ошибка");
						return;
					}
					RefreshMigrationInfo(appServer.Id);
					mess = string.Format("Обновление сохранено в файл '{0}'", file);
					view.ShowMessageBox(mess, "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		/// <summary>
		/// Joins the local server's code, the target code and the context time formatted as
		/// yyyy_MM_dd_HH_mm.
		/// </summary>
		private string GenerateFilename(string appServerCode)
		{
			var now = ContextService.Now;
			string sNow = now.ToString("yyyy_MM_dd_HH_mm");
			return string.Format("от_{0}_для_{1}_{2}",
			                     ReplicationService.GetApplicationServerCode(this.ContextService.GetAppServerId()),
			                     appServerCode, sNow);
		}

		private void OnAcceptPressed()
		{
			if(!RemoteHostInfo.Instance.User.HasAnyPrivilege(ManageIxmenexRole.AccessGui))
			{
				return;
			}
			string fileName = view.SelectFile();
			if (string.IsNullOrEmpty(fileName))
			{
				return;
			}
			try
			{
				// The file bytes are enqueued with null as the first argument. An IOException
				// while reading is shown as an error, and the queue is refreshed in either case.
				ReplicationService.EnqueueReplica(null, File.ReadAllBytes(fileName));
			} catch (IOException ex)
			{
				string mess = string.Format("Ошибка при открытии файла : {0}", ex.Message);
				view.ShowMessageBox(mess, "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			RefreshUpdateQueueInfo();
		}

		protected override void ReallyLoadDocument(object obj)
		{
			if (!RemoteHostInfo.Instance.User.HasAnyPrivilege(ManageIxmenexRole.AccessGui))
			{
				return;
			}
			// The context menu is only created on an OU server.
			if (ContextService.ServerType == ApplicationServerType.Ou)
			{
				view.CreateContextMenu();
			}
			view.AppServers = ReplicationService.GetMigrationAppServerList();
			view.CanExtract = ReplicationService.CanExtract;
			// Starting from an empty list means the next refresh fills the view whenever the queue
			// has items. If the queue is empty, the counts match and the view is not updated.
			prevQueue = new List<UpdateQueueItem>();
			RefreshUpdateQueueInfo();
		}

		public override string Title
		{
			get { return "Окно миграции"; }
		}
	}
}
