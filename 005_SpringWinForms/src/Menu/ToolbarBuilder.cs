/*
 * Builds one ToolStrip per top-level child of a command tree and fills it with buttons, separators
 * and combo boxes from that child's own children. Names and tooltips come from the Spring
 * application context's message source, falling back to the raw tree name when no message exists.
 * Each command entry gets an observer that keeps the control in step, and its command is
 * registered with the application's command list under the node's Id. Toolbars are flat: an item
 * or combo box node with children throws.
 */
namespace Spring.WinForms.Menu
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;
    using Commands;
    using Spring.Context;
    using Spring.Context.Support;

    public static class ToolbarBuilder
    {
        private const string ToolbarResourceLocation = "/Toolbar";

        public static ToolStrip[] CreateToolbars(CommandTree tree)
        {
            var result = new List<ToolStrip>();
            foreach (string name in tree)
            {
                // With a one-segment name, Get returns the direct child, the same node the indexer
                // would give.
                var newToolbar = CreateToolbar(tree.Get(name), name);
                result.Add(newToolbar);
            }
            return result.ToArray();
        }

        private static ToolStrip CreateToolbar(CommandTree tree, string toolBarName)
        {
            var resultToolbar = new ToolStrip();
            IApplicationContext context = ContextRegistry.GetContext();
            // The message key is "Toolbar_" plus the toolbar name, such as "Toolbar_Main"; the
            // result goes into Name, not into visible text.
            resultToolbar.Name = context.GetMessage(string.Format("{0}_{1}", ToolbarResourceLocation.TrimStart('/'), toolBarName), toolBarName, CultureInfo.CurrentCulture);
            foreach (string nameItem in tree)
            {
                ToolStripItem item = GetNewItem(tree, nameItem, toolBarName);
                
                resultToolbar.Items.Add(item);
            }

            return resultToolbar;
        }

        private static ToolStripItem GetNewItem(CommandTree currentTree, string text, string toolbarName)
        {
            CommandTree ct1 = currentTree[text];

            ToolStripItem newItem;
            switch (ct1.Type)
            {

                case CommandType.Item:
                    {

                        newItem = new ToolStripButton(ct1.Icon);
                        IApplicationContext context = ContextRegistry.GetContext();
                        // The tooltip key adds the item name, so toolbar "Main" with item "Save"
                        // gives "Toolbar_Main_Save"; the item name itself is the fallback.
                        newItem.ToolTipText = context.GetMessage(string.Format("{0}_{1}_{2}", ToolbarResourceLocation.TrimStart('/'), toolbarName, text), text, CultureInfo.CurrentCulture);

                        if (!ct1.HaveChilds)
                        {
                            new CommandObserver(ct1.Command, newItem);
                            App.Instance.Commands.Register(ct1.Id, ct1.Command);
                        }
                        else
                        {
                            throw new NotSupportedException("Toolbars can't have child toolbars");
                            
                        }
                    }
                    break;
                case CommandType.Separator:
                    {
                        newItem = new ToolStripSeparator();
                    }
                    break;
                case CommandType.Combobox:
                    {
                        var newCombobox = new ToolStripComboBox();

                        IApplicationContext context = ContextRegistry.GetContext();
                        newCombobox.ToolTipText = context.GetMessage(string.Format("{0}_{1}_{2}", ToolbarResourceLocation.TrimStart('/'), toolbarName, text), text, CultureInfo.CurrentCulture);

                        newItem = newCombobox;
                        // The command must implement IComboboxCommand or this cast throws. It gets
                        // the inner ComboBox and is initialised before the observer copies its
                        // state onto the item.
                        IComboboxCommand ccommand = (IComboboxCommand)ct1.Command;
                        ccommand.Combobox = ((ToolStripComboBox)newItem).ComboBox;
                        ccommand.Init();

                        if (!ct1.HaveChilds)
                        {
                            new ComboboxCommandObserver(ct1.Command, (ToolStripComboBox)newItem);
                            App.Instance.Commands.Register(ct1.Id, ct1.Command);
                        }
                        else
                        {
                            throw new NotSupportedException("Toolbars can't have child toolbars");
                        }
                    }
                    break;
                default:
                    throw new NotSupportedException("Not supported CommandType!");
            }

            return newItem;
        }
    }
}
