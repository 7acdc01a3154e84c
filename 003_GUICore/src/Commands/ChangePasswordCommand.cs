/*
 * Shows "ChangePasswordView" as a modal window, with no argument and the title "Смена пароля". The
 * injected view service is kept in a write-only field.
 */
#region

using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    public class ChangePasswordCommand : BaseCommand
    {
        private IViewService viewService;


        [IsNotNull]
        public IViewService ViewService
        {
            set { viewService = value; }
        }


        protected override void ReallyRun()
        {
            viewService.ShowModal("ChangePasswordView", null, "Смена пароля");
        }
    }
}
