/*
 * Opens a new audit log view as a document with no argument, for users holding the AuditView
 * privilege.
 */
#region

using Contracts;
using Contracts.Attributes;
using GUI.Core.Services;
using GUI.Core.Views.AuditLogView;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.AuditView)]
    public class ShowAuditLogViewCommand : BaseCommand
    {
        [IsNotNull]
        public IViewService ViewService { private get; set; }


        protected override void ReallyRun()
        {
            ViewService.ShowDocument(new AuditLogView(), null);
        }
    }
}
