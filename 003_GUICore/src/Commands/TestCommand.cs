/*
 * A BaseCommand subclass that accepts injectable view and student services, each held behind a
 * private getter.
 */
using Contracts.Services;
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    public class TestCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }
        public IStudentService StudentService { private get; set; }
        
        protected override void ReallyRun()
        {
        }
    }
}
