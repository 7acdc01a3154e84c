using System.Windows.Forms;

namespace Spring.WinForms.Commands
{
    /// <summary>
    /// A command shown as a combobox: the toolbar hands it the combobox and calls Init to fill it
    /// before the selection runs the command.
    /// </summary>
    public interface IComboboxCommand : ICommand
    {
        ComboBox Combobox { get; set; }

        void Init();
    }
}
