/*
 * Shows the StudyPlanPadView pad through the injected view service. The class is marked as needing
 * StudyPlanView.
 */
using Client.Services;
using Contracts.Attributes;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using Spring.Context;
using Spring.Context.Support;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.StudyPlanView, Disable = true)]
    public class ShowStudyPlanPadCommand : BaseCommand
    {
        private IViewService viewService;
        private IDictionaryService dictServise;
        private Client.Services.IconService iconService;
        /// <summary>
        /// This is the only injected property in this class with a public getter, so other code can
        /// read back the dictionary service set on the command.
        /// </summary>
        public IDictionaryService DictServise
        {
            get { return dictServise; }
            set { dictServise = value; }
        }

        public IViewService ViewService
        {
            set { viewService = value; }
        }

        /// <summary>
        /// It is typed as the concrete Client.Services.IconService class, fully qualified, rather
        /// than an interface.
        /// </summary>
        public Client.Services.IconService IconService
        {
            set { iconService = value; }
        }

        protected override void ReallyRun()
        {
            viewService.ShowPad("StudyPlanPadView");
        }
    }
}
