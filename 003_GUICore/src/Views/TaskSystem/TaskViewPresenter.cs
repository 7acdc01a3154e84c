/*
 * Lists the tasks started on the server in a grid, reusing the base grid's add and remove buttons
 * as refresh and stop. Loading and every refresh fetch GetStartedTasks from ClientTaskService and
 * hand the list to the base loader. The stop button is enabled only for users with Privilege.HZ.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Client;
using Contracts.DTO;
using Contracts.Services;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.TaskSystem
{
    public class TaskViewPresenter : BaseGridViewPresenter<DtoTask>
    {
        private IEnumerable statuses;
        public IClientTaskService ClientTaskService { private get; set;}

        public TaskViewPresenter()
        {
            // The percent column is drawn as a progress bar with 100 as its maximum; the status
            // column takes its values from DictionarySourceDelegate.
            Style = new ClassDisplayStyle(
                new FieldDefinition("Id", "ИД", true),
                new FieldDefinition("Status", "Состояние", true, CellStyle.Dictionary, DictionarySourceDelegate),
                new FieldDefinition("Result.Percent", "%", true, CellStyle.Progress, ProgressCellStyle.Percent, 100L),
                new FieldDefinition("UserName", "Запустил", true),
                new FieldDefinition("Result.Results.Count", "Результатов", true)
            );
        }

        public override IBaseGridView<DtoTask> View
        {
            set { 
                // The base setter runs first so the view field is set before buttons are rewired,
                // given tooltips and icons.
                base.View = value;
                view.RemoveRecordToolStripItem.Enabled = RemoteHostInfo.Instance.User.HasAnyPrivilege(new[] {Privilege.HZ});
                view.AddRecordClick += Refresh;
                view.RemoveRecordClick += Abort;
                view.AddRecordToolStripItem.ToolTipText = "Обновить список";
                view.RemoveRecordToolStripItem.ToolTipText = "Остановить задание";
                view.AddRecordToolStripItem.Image = IconService.GetBitmap("BookIcon");
                view.RemoveRecordToolStripItem.Image = IconService.GetBitmap("BookRemoveIcon");
            }
        }

        private void Abort(object sender, EventArgs<ICollection<DtoTask>> e)
        {
            // A stop request is sent only when exactly one task is selected; with zero or several
            // nothing happens.
            if(e.Data.Count == 1)
             ClientTaskService.Stop(e.Data.First().Id);
        }

        private void Refresh(object sender, EventArgs e)
        {
            Refresh();
        }

        private IEnumerable DictionarySourceDelegate()
        {
            // The TaskStatus names are read once and cached for later calls.
            if (statuses == null)
            {
                statuses = Enum.GetNames(typeof(TaskStatus));
            }
            return statuses;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            Refresh();
        }

        private void Refresh()
        {
            base.ReallyLoadDocument(ClientTaskService.GetStartedTasks());
        }

        public override string Title
        {
            get { return "Задачи на сервере"; }
        }
    }
}
