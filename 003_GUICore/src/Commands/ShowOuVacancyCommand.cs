/*
 * Opens the OuVacancyView document by name without an argument. It shares the OuPassportView
 * privilege with the passport, school bus and school preparation commands.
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
    [RequireAnyPrivilege(Privilege.OuPassportView, Disable = true)]
    public class ShowOuVacancyCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowDocument("OuVacancyView");
        }
    }
}
