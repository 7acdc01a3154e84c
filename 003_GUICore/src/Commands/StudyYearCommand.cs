/*
 * Exposes the current study year's text as the command caption, reading
 * ContextService.StudyYear.YearText each time Text is requested. TimeCommand looks this command up
 * by name and raises its text change after the clock is moved.
 */
using System;
using Contracts.Attributes;
using Contracts.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.NONE, Disable = true)]
    public class StudyYearCommand : BaseCommand
    {
        public IContextService ContextService { private get; set; }

        protected override void ReallyRun()
        {
            throw new NotImplementedException();
        }

        public override string Text
        {
            get
            {
                return ContextService.StudyYear.YearText;
            }
        }
    }
}
