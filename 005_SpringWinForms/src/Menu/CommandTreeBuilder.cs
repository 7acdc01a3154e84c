/*
 * Fills the tree passed to the constructor from configured definitions and returns that same
 * instance. All Commands are added first, in array order, then all Trees, so a subtree placed at
 * an existing group path is merged into it.
 */
namespace Spring.WinForms.Menu
{
    public class CommandTreeBuilder
    {
        readonly CommandTree tree;

        public CommandTreeBuilder(CommandTree tree)
        {
            this.tree = tree;
            // Empty arrays let CreateTree run when nothing is configured.
            Commands = new CommandDefinition[0];
            Trees = new CommandTreeDefinition[0];
        }

        public CommandDefinition[] Commands { get; set; }
        public CommandTreeDefinition[] Trees { get; set; }

        public CommandTree CreateTree()
        {

            foreach (CommandDefinition commandDefinition in Commands)
            {
                var c = commandDefinition.Type;
                switch (c)
                {
                    case CommandType.Separator:
                        // Separators use only the path; any command on the definition is ignored.
                        tree.AddSeparator(commandDefinition.Path);
                        break;

                    default:
                        tree.Add(commandDefinition.Id, commandDefinition.Path, commandDefinition.Command,
                                 commandDefinition.Icon, commandDefinition.Key, commandDefinition.Type);
                        break;
                }
            }

            foreach (CommandTreeDefinition commandTreeDefinition in Trees)
            {
                tree.Add(commandTreeDefinition.Path, commandTreeDefinition.Tree);
            }

            return tree;
        }
    }
}
