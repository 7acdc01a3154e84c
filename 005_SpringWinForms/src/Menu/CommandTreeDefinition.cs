/*
 * Pairs a path with a ready-made CommandTree, so CommandTreeBuilder can graft the subtree into the
 * main tree at that path.
 */
namespace Spring.WinForms.Menu
{
    public class CommandTreeDefinition
    {
        readonly string path;
        readonly CommandTree tree;

        public CommandTreeDefinition(string path, CommandTree tree)
        {
            this.path = path;
            this.tree = tree;
        }

        public string Path
        {
            get { return path; }
        }

        public CommandTree Tree
        {
            get { return tree; }
        }
    }
}
