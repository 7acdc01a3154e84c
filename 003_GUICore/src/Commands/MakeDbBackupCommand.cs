/*
 * Shows "MakeDbBackupView" as a modal window with no argument, titled as a database backup for the
 * support service.
 */
#region

using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    public class MakeDbBackupCommand : BaseCommand
    {
        [IsNotNull]
        public IViewService ViewService { private get; set; }


        protected override void ReallyRun()
        {
            ViewService.ShowModal("MakeDbBackupView", null, "Бэкап БД для Службы поддержки");
        }
    }
}
