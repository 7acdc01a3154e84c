/*
 * Opens the SchoolClassView document for the SchoolClassId set on this command.
 */
using Client.Services;
using Contracts.Attributes;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views.SchoolClass;
using Spring.Context;
using Spring.Context.Support;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.SchoolClassView, Privilege.DegreeLessonView, Disable = true)]
    public class ShowSchoolClassViewCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }
        /// <summary>
        /// It is virtual with a private getter, so the id comes from an outside setter or a
        /// subclass; it is read when the command runs, and an unset id is passed as 0.
        /// </summary>
        public virtual long SchoolClassId { private get; set; }
        
        protected override void ReallyRun()
        {
            ViewService.ShowDocument("SchoolClassView", SchoolClassId);
        }
    }
}
