/*
 * Opens the Rik83DataHelperView document by name. It is the only command here whose ViewService
 * property has a public getter.
 */
using Client.Services;
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    public class ShowRik83DataHelperViewCommand : BaseCommand
    {
        public IViewService ViewService { get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowDocument("Rik83DataHelperView");
        }
    }
}
