/*
 * Shows the pad registered as StudersPadView; the name must match its registration exactly. The
 * class is marked with RequireAnyPrivilege for PadOuHierarchyView and PadStudentClassView, two of
 * the three privileges the kinder pad lists.
 */
using Client.Services;
using Contracts.Attributes;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using GUI.Core.Services;
using Spring.Context;
using Spring.Context.Support;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.PadOuHierarchyView, Privilege.PadStudentClassView, Disable = true)]
    public class ShowStudentPadCommand : BaseCommand
    {
        private IViewService viewService;
        public IViewService ViewService
        {
            set { viewService = value; }
        }

        protected override void ReallyRun()
        {
            viewService.ShowPad("StudersPadView");
        }
    }
}
