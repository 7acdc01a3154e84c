/*
 * Shuts the application down by calling Exit on the shared App instance.
 */
#region

using Spring.WinForms;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    public class ExitCommand : BaseCommand
    {
        protected override void ReallyRun()
        {
            App.Instance.Exit();
        }
    }
}
