/*
 * Shows the pad registered as KinderPadView through the injected view service, opening it with
 * ShowPad rather than ShowDocument. The class carries RequireAnyPrivilege listing
 * PadOuHierarchyView, PadStudentClassView and PadStudentYearView.
 */
using Client.Services;
using Contracts.Attributes;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views.SchoolClass.Lesson;
using Spring.Context;
using Spring.Context.Support;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.PadOuHierarchyView
                         , Privilege.PadStudentClassView
                         , Privilege.PadStudentYearView
                         , Disable = true)]
    public class ShowKinderPadCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowPad("KinderPadView");
        }
    }
}
