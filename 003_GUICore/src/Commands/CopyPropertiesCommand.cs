/*
 * Asks the user to confirm copying characteristics from the previous study year into the current
 * one. After confirmation it has the service that matches the application's server type do the
 * copy. The attribute lets users holding either OuWrite or MuoWrite run it.
 */
#region

using Contracts;
using Contracts.Attributes;
using Contracts.Services;
using GUI.Core.Services;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    [RequireAnyPrivilegeAttribute(Privilege.OuWrite, Privilege.MuoWrite)]
    public class CopyPropertiesCommand : BaseCommand
    {
        [IsNotNull]
        public IContextService ContextService { private get; set; }

        [IsNotNull]
        public IOuService OuService { private get; set; }

        [IsNotNull]
        public IMuoService MuoService { private get; set; }


        protected override void ReallyRun()
        {
            var message = string.Format("Скопировать характеристики из предыдущего({0}) года в текущий ?\r\n" +
                                        "Если вы уже что-то делали с ними в текущем году - изменения БУДУТ ПОТЕРЯНЫ",
                                        ContextService.StudyYear.YearText);
            // Button2, the Cancel button, is the default, so pressing Enter dismisses the warning
            // without copying; only OK goes on.
            if (System.Windows.Forms.MessageBox.Show(message, "КИАСУО",
                                                     System.Windows.Forms.MessageBoxButtons.OKCancel,
                                                     System.Windows.Forms.MessageBoxIcon.Exclamation,
                                                     System.Windows.Forms.MessageBoxDefaultButton.Button2) ==
                System.Windows.Forms.DialogResult.OK)
            {
                // An OU server uses the OU service and an MUO server uses the MUO service; any
                // other server type does nothing after confirmation.
                if (ContextService.ServerType == ApplicationServerType.Ou)
                {
                    OuService.TempMethod_CopyProperties();
                }
                else if (ContextService.ServerType == ApplicationServerType.Muo)
                {
                    MuoService.TempMethod_CopyProperties();
                }
            }
        }
    }
}
