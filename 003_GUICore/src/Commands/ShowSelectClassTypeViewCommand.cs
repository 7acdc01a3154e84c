/*
 * Shows SelectClassTypeView as a modal dialog with a null argument and a fixed caption. The class
 * carries no privilege attribute, and the dialog result returned by ShowModal is not used here.
 */
using Client.Services;
using Contracts.Attributes;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views.SchoolClass;
using GUI.Core.Views.SelectClassType;
using Spring.Context;
using Spring.Context.Support;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    public class ShowSelectClassTypeViewCommand : BaseCommand
    {
        private IViewService viewService;

        public IViewService ViewService {
            set { viewService = value; }
        }

        protected override void ReallyRun()
        {
            viewService.ShowModal
                ("SelectClassTypeView", null, "Выбор параллели");
        }
    }
}
