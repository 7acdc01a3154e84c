/*
 * Stores commands as a tree addressed by slash-separated paths. Every node has a dictionary of
 * named children and holds a command, a separator type, or only children as a group. Add and
 * AddSeparator find or create a group for each path segment but the last. They then insert the new
 * node under the last segment, or merge it into the group already there. Enumerating a node yields
 * its child names, which MenuBuilder and ToolbarBuilder follow with the indexer, so item order is
 * the dictionary's key order. Enabled and Visible push a value to every command leaf.
 */
namespace Spring.WinForms.Menu
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Commands;

    public class CommandTree : IEnumerable<string>
    {
        readonly ICommand command;
        readonly Dictionary<string, CommandTree> childs = new Dictionary<string, CommandTree>();
        readonly Image icon;
        readonly Keys hotKeys;
        readonly string name;
        readonly CommandType type;

        public string Id { get; set; }

        public CommandType Type
        {
            get { return type; }
        }

        public CommandTree(CommandType type)
        {
            this.type = type;
        }

        public CommandTree(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Every node made through these two constructors has a non-null command, and it becomes an
        /// Item unless a type is given.
        /// </summary>
        private CommandTree(string id, ICommand command, Image icon, Keys hotKeys) : this(id, command, icon, hotKeys, CommandType.Item) { }

        private CommandTree(string id, ICommand command, Image icon, Keys hotKeys, CommandType type)
        {
            Id = id;
            if (command == null) throw new ArgumentException("command");
            this.command = command;
            this.icon = icon;
            this.hotKeys = hotKeys;
            this.type = type;
        }


        public string Name
        {
            get { return name; }
        }

        public ICommand Command
        {
            get { return command; }
        }



        public void Add(string id, string path, ICommand command, Image icon, Keys hotKeys)
        {
            AddNewTree(path, new CommandTree(id, command, icon, hotKeys));
        }

        public void Add(string path, CommandTree commandTree)
        {
            AddNewTree(path, commandTree);
        }



        private delegate void OnCommand(ICommand command);

        static string getPathLastPart(string path)
        {
            string[] pathParts = Split(path);
            return pathParts[pathParts.Length - 1];
        }
        /// <summary>
        /// Outer slashes are dropped first, so "/File/Open/" and "File/Open" both give [File,
        /// Open].
        /// </summary>
        static string[] Split(string path)
        {
            string trimEnding = path.TrimEnd('/');
            string trimAll = trimEnding.TrimStart('/');
            string[] pathParts = trimAll.Split('/');
            return pathParts;
        }

        /// <summary>
        /// Returns the parent node for the path's last segment: for "File/Open" it descends into
        /// child File and stops once only "Open" is left. A missing group gives null, or a new
        /// group named after the segment when makeIfNeed is true.
        /// </summary>
        private CommandTree GetOrMakeTree(string path, bool makeIfNeed)
        {
            string[] pathParts = Split(path);
            if (pathParts.Length == 1) return this;

            if (!childs.ContainsKey(pathParts[0]))
            {
                if (makeIfNeed)
                    childs.Add(pathParts[0], new CommandTree(pathParts[0]));
                else
                    return null;
            }

            return childs[pathParts[0]].GetOrMakeTree(string.Join("/", pathParts, 1, pathParts.Length - 1), makeIfNeed);
        }

        private void AddNewTree(string path, CommandTree commandTree)
        {
            CommandTree dest = GetOrMakeTree(path, true);
            string key = getPathLastPart(path);

            if (dest.childs.ContainsKey(key))
            {
                CommandTree src = dest.childs[key];
                // The node already in place is the one that receives the children.
                MergeTree(src, commandTree);
            }
            else
            {
                dest.childs.Add(key, commandTree);
            }
        }

        /// <summary>
        /// Both sides must be groups, so a second Add at "File/Open" fails the first check.
        /// Otherwise src's children are added to dest by reference, recursing wherever a key exists
        /// on both sides.
        /// </summary>
        private void MergeTree(CommandTree dest, CommandTree src)
        {

            if (!dest.HaveChilds)
                throw new ArgumentException(string.Format("Can not add to command another command or tree"));

            if (!src.HaveChilds)
                throw new ArgumentException(string.Format("Can not add command to existing path"));

            foreach (string key in src)
            {
                if (dest.childs.ContainsKey(key))
                {
                    MergeTree(dest.childs[key], src.childs[key]);
                }
                else
                {
                    dest.childs.Add(key, src.childs[key]);
                }

            }
        }

        public bool HaveChilds
        {
            get { return childs != null && childs.Count > 0; }
        }

        public Keys HotKey
        {
            get { return hotKeys; }
        }

        public Image Icon
        {
            get { return icon; }
        }

        /// <summary>
        /// Applies the callback to leaves only. Leaves without a command (separators, empty
        /// groups) are skipped.
        /// </summary>
        private void forEachCommand(OnCommand onCommand)
        {
            if (HaveChilds)
                foreach (KeyValuePair<string, CommandTree> commandTree in childs)
                {
                    commandTree.Value.forEachCommand(onCommand);
                }
            else
                if (onCommand != null && command != null) onCommand(command);
        }

        /// <summary>
        /// Setting false on a group disables every command beneath it, at any depth.
        /// </summary>
        public bool Enabled { set { forEachCommand(delegate(ICommand command) { command.Enabled = value; }); } }

        public bool Visible { set { forEachCommand(delegate(ICommand command) { command.Visible = value; }); } }



        /// <summary>
        /// Returns null at any missing step instead of throwing; for example, Get("File/Open")
        /// finds group File, then its child Open.
        /// </summary>
        public CommandTree Get(string path)
        {
            CommandTree tree = GetOrMakeTree(path, false);
            if (tree == null) return null;

            string treeId = getPathLastPart(path);

            if (!tree.childs.ContainsKey(treeId)) return null;

            return tree.childs[treeId];
        }

        /// <summary>
        /// Searches depth-first by Name, this node first. Name is set only by the string
        /// constructor, which also makes the groups created along paths.
        /// </summary>
        public CommandTree GetConfig(string name)
        {
            if (Name == name) return this;
            foreach (KeyValuePair<string, CommandTree> child in childs)
            {
                CommandTree result = child.Value.GetConfig(name);
                if (result != null)
                    return result;
            }
            return null;
        }


        #region Implementation of IEnumerable<string>

        IEnumerator<string> IEnumerable<string>.GetEnumerator()
        {
            return childs.Keys.GetEnumerator();
        }

        #endregion
        #region Implementation of IEnumerable
        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable<string>)this).GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Reaches direct children only, by one segment; a missing key throws KeyNotFoundException.
        /// </summary>
        public CommandTree this[string path]
        {
            get { return childs[path]; }
        }

        public void AddSeparator(string path)
        {
            AddNewTree(path, new CommandTree(CommandType.Separator));
        }
        
        /// <summary>
        /// Separators must go through AddSeparator, since the private constructor rejects a null
        /// command.
        /// </summary>
        public void Add(string id, string path, ICommand command, Bitmap icon, Keys key, CommandType type)
        {
            AddNewTree(path, new CommandTree(id, command, icon, key, type));
        }
    }
}
