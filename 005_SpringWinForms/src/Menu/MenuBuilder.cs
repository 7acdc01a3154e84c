using System;
using System.Globalization;
using System.Windows.Forms;
using Spring.Context;
using Spring.Context.Support;

namespace Spring.WinForms.Menu
{
    /// <summary>
    /// Turns a CommandTree into a MenuStrip. Each top-level child becomes a menu item and deeper
    /// groups become drop-downs.
    /// </summary>
    public static class MenuBuilder
    {
        private const string MenuResourceLocation = "/Menu";

        public static MenuStrip CreateMenu(CommandTree tree)
        {
            MenuStrip menu = new MenuStrip();
            foreach (string leftRootItemName in tree)
            {
                ToolStripItem newItem = GetNewItem(tree, leftRootItemName);

                menu.Items.Add(newItem);

            }
            return menu;
        }


        /// <summary>
        /// Создать дерево меню для item
        /// На вход приходит текущее дерево tree, имя item, parent - полный путь текущего дерева в целом дереве 
        /// </summary>
        /// <param name="item">item для которого создается подменю</param>
        /// <param name="currentTree">текущее дерево</param>
        /// <param name="parent">родительский путь = полный путь для currentTree</param>
        private static void CreateMenu(ToolStripDropDownItem item, CommandTree currentTree, string parent)
        {

            foreach (string name in currentTree)
            {
                // The full path is passed down so resource keys and deeper levels stay unique,
                // e.g. parent "File" and name "Open" give "File/Open".
                ToolStripItem subItem = GetNewItem(currentTree, string.Format("{0}/{1}", parent, name));

                item.DropDownItems.Add(subItem);
            }
        }

        private static ToolStripItem GetNewItem(CommandTree currentTree, string text)
        {
            // Takes the last segment as the lookup key; "File/Open" gives "Open" and a bare "File"
            // gives "File".
            int i = text.TrimEnd('/').LastIndexOf('/');
            i = i == -1 ? 0 : i + 1;
            string name = text.Substring(i);

            IMessageSource context = ContextRegistry.GetContext();
            // Label resource key is "Menu_" plus the path with slashes as underscores, e.g.
            // "Menu_File_Open"; the segment name is the fallback when no message exists.
            string text2 = context.GetMessage(string.Format("{0}_{1}", MenuResourceLocation.TrimStart('/'), text.Replace('/', '_')), name, CultureInfo.CurrentCulture);

            CommandTree ct = currentTree[name];

            ToolStripItem newItem;

            switch (ct.Type)
            {
                case CommandType.Item:
                    newItem = new ToolStripMenuItem(text2, ct.Icon, null, ct.HotKey);
                    // Mono's constructor drops the keys; set them again.
                    ((ToolStripMenuItem)newItem).ShortcutKeys = ct.HotKey;

                    // "под-меню"; этот item инициирует какую-либо команду, только если нету подменю
                    if (!ct.HaveChilds)
                    {
                        new CommandObserver(ct.Command, newItem);
                        // Registers under ct.Id, which may be null if the definition set no Id.
                        App.Instance.Commands.Register(ct.Id, ct.Command);
                    }

                    // Runs for leaves too, where the loop is empty.
                    CreateMenu((ToolStripDropDownItem)newItem, ct, text);
                    break;
                case CommandType.Separator:
                    newItem = new ToolStripSeparator();
                    break;
                case CommandType.Combobox:

                    newItem = new ToolStripComboBox();
                    if (!ct.HaveChilds)
                    {
                        new ComboboxCommandObserver(ct.Command, (ToolStripComboBox)newItem);
                        App.Instance.Commands.Register(ct.Id, ct.Command);
                    }

                    // ToolStripComboBox is not a ToolStripDropDownItem, so no sub-menu is built
                    // unless the item can hold drop-down items.
                    if (newItem is ToolStripDropDownItem)
                        CreateMenu((ToolStripDropDownItem)newItem, ct, text);
                    break;
                default:
                    throw new NotSupportedException("Not supported CommandType!");
            }

            return newItem;
        }
    }
}
