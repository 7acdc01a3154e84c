/*
 * Holds the settings for one menu or toolbar entry: path, command, icon, shortcut and kind.
 * CommandTreeBuilder.CreateTree turns each one into a CommandTree node.
 */
namespace Spring.WinForms.Menu
{
    using System.Drawing;
    using System.Windows.Forms;
    using Commands;

    public class CommandDefinition
    {
        readonly CommandType type;

        /// <summary>
        /// A path alone makes a separator with no command, icon or shortcut.
        /// </summary>
        public CommandDefinition(string path)
            : this(path, null, null, Keys.None, CommandType.Separator) { }

        public CommandDefinition(string path, ICommand command)
            : this(path, command, null) { }

        public CommandDefinition(string path, ICommand command, Keys key, CommandType type)
            : this(path, command, null, key, type) { }

        /// <summary>
        /// The two-argument constructor also lands here with a null icon, giving an Item with no
        /// shortcut.
        /// </summary>
        public CommandDefinition(string path, ICommand command, Bitmap icon)
            : this(path, command, icon, Keys.None, CommandType.Item) { }

        public CommandDefinition(string path, ICommand command, Bitmap icon, Keys key, CommandType type)
        {
            this.type = type;
            Key = key;
            Icon = icon;
            Command = command;
            Path = path;
        }


        /// <summary>
        /// No constructor sets Id; it stays null until assigned, and it is the name the command is
        /// later registered under.
        /// </summary>
        public string Id { get; set; }

        public ICommand Command { get; set; }

        public string Path { get; set; }

        public Bitmap Icon { get; set; }

        public Keys Key { get; set; }

        public CommandType Type
        {
            get { return type; }
        }
    }
}
