/*
 * Shows the WorkersPadView pad by name through a view service held in a private field. The
 * write-only setter must fill that field before running, and the class is marked as needing
 * WorkerView.
 */
using Client.Services;
using Contracts.Attributes;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views;
using GUI.Core.Views.WorkersPad;
using Spring.Context;
using Spring.Context.Support;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.WorkerView, Disable = true)]
    public class ShowWorkersPadCommand : BaseCommand
    {
        private IViewService viewService;
        public IViewService ViewService
        {
            set { viewService = value; }
        }

        protected override void ReallyRun()
        {
            viewService.ShowPad("WorkersPadView");
        }
    }
}
