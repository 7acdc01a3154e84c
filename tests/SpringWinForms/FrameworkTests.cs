/*
 * Builds one shared WinForms application from an inline Spring XML config, then checks it through
 * its real form, menus and docking panels. The config holds two counting commands, a command tree
 * and three workspaces, read through the wf: namespace parser. App() builds the context,
 * initializes App.Instance, lays out and shows the main form once, and caches the result so every
 * test in the class works on the same form, commands and workspaces. Because that state is shared,
 * tests compare counters against their value before acting, and tests that open views close them
 * again before they end.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Spring.Context.Support;
using Spring.Objects.Factory.Xml;
using Spring.WinForms;
using Spring.WinForms.Commands;
using Spring.WinForms.Config;
using Spring.WinForms.Forms;
using Spring.WinForms.Views;
using Spring.WinForms.Workspaces;
using Spring.WinForms.Workspaces.Weifenluo;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Tests.SpringWinForms
{
    /// <summary>
    /// Counts how often the base command actually reached its body, so a test can tell a run from a
    /// refused one.
    /// </summary>
    public class CountingCommand : BaseCommand
    {
        public int Runs;

        protected override void ReallyRun()
        {
            Runs++;
        }
    }

    /// <summary>
    /// Bare view whose closing can be refused. The layout test expects its full type name to be the
    /// id saved for it.
    /// </summary>
    public class Pad : WorkspaceManagedControl
    {
        public bool RefuseClose;

        public override void OnClosing(ViewCancelableOperationEventArgs e)
        {
            // Taken from the flag, so a test can make a first Close fail and a later one succeed
            // on the same view.
            e.Cancel = RefuseClose;
        }
    }

    /// <summary>
    /// The application as the program's config builds it: a wf: command tree and application read
    /// through the framework's namespace parsers. App.Instance is one per process, so every test
    /// that needs it is in this collection.
    /// </summary>
    [CollectionDefinition("Spring context", DisableParallelization = true)]
    public class SpringContextCollection
    {
    }

    [Collection("Spring context")]
    public class FrameworkTests
    {
        /// <summary>
        /// Both commands are the same type. File gets Run with a Control+R shortcut, then a path
        /// with no cmd, then Other. RunCommand also appears on a toolbar. The application finds the
        /// tree by its name, and the workspace keys are the ones the tests look up.
        /// </summary>
        private const string Config = @"
<objects xmlns='http://www.springframework.net' xmlns:wf='http://www.springframework.net/winforms'>
  <object id='RunCommand' type='Tests.SpringWinForms.CountingCommand, Tests'/>
  <object id='OtherCommand' type='Tests.SpringWinForms.CountingCommand, Tests'/>
  <wf:commandTree name='Commands'>
    <wf:command path='/Menu/File/Run' cmd='RunCommand' keys='Control | R'/>
    <wf:command path='/Menu/File/Sep'/>
    <wf:command path='/Menu/File/Other' cmd='OtherCommand'/>
    <wf:command path='/Toolbar/Main/Run' cmd='RunCommand'/>
  </wf:commandTree>
  <wf:application command-tree-root='Commands'>
    <wf:workspaces>
      <wf:workspace key='Modal' type='Spring.WinForms.Workspaces.ModalWorkspace, Spring.WinForms'/>
      <wf:workspace key='DocumentWorkspace' type='Spring.WinForms.Workspaces.Weifenluo.DocumentWorkspace, Spring.WinForms'/>
      <wf:workspace key='ToolboxWorkspace' type='Spring.WinForms.Workspaces.Weifenluo.ToolboxWorkspace, Spring.WinForms'/>
    </wf:workspaces>
  </wf:application>
</objects>";

        /// <summary>
        /// Null until the first App() call, then reused by every test.
        /// </summary>
        private static IApplication app;

        private static IApplication App()
        {
            if (app != null) return app;
            // Registered before the XML is loaded into a context, so the wf: elements in Config
            // have a parser.
            NamespaceParserRegistry.RegisterParser(typeof(WinFormsConfigParser));
            var doc = new XmlDocument();
            doc.LoadXml(Config);
            // Drops any context registered earlier in the process, so this config's context can
            // take the default name.
            ContextRegistry.Clear();
            ContextRegistry.RegisterContext(new XmlApplicationContext(XmlApplicationContext.DefaultName, null, doc.DocumentElement));
            Spring.WinForms.App.InitializeInstance(); // another test class may have made the application from its config
            app = Spring.WinForms.App.Instance;
            // Gives the main form a normal 800 by 600 window at the origin before it is shown.
            // Clicks and docking in the tests then act on a live form.
            app.InitializeLayout("Test", FormWindowState.Normal, new Rectangle(0, 0, 800, 600));
            ((Form)app.Form).Show();
            return app;
        }

        /// <summary>
        /// Looks up a top-level menu by its text, then an item in its drop-down by text. Single
        /// throws if no match or more than one exists, so duplicated entries would fail here.
        /// </summary>
        private static ToolStripMenuItem MenuItem(string top, string item)
        {
            var menu = ((Form)App().Form).MainMenuStrip;
            var file = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == top);
            return file.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == item);
        }

        [Fact]
        public void MenuItemFromConfiguredCommandTreeRunsItsCommand()
        {
            var item = MenuItem("File", "Run");
            var command = (CountingCommand)App().Commands["RunCommand"];
            // The command instance is shared with other tests, so the click is checked as one more
            // than this starting count.
            int before = command.Runs;

            item.PerformClick();

            Assert.Equal(before + 1, command.Runs);
            Assert.Equal(Keys.Control | Keys.R, item.ShortcutKeys);
            var file = (ToolStripMenuItem)item.OwnerItem;
            // Index 1 is the Sep path, which has no cmd. It is expected to become a separator
            // between Run at 0 and Other at 2.
            Assert.IsType<ToolStripSeparator>(file.DropDownItems[1]);
        }

        [Fact]
        public void CommandThatMayNotRunIsDisabledAndIgnoresClicks()
        {
            var item = MenuItem("File", "Other");
            var command = (CountingCommand)App().Commands["OtherCommand"];

            // Once disabled, neither the menu click nor a direct Run may reach ReallyRun.
            // OtherCommand runs in no other test, so its count stays at 0.
            command.Enabled = false;
            item.PerformClick();
            command.Run();

            Assert.False(item.Enabled);
            Assert.Equal(0, command.Runs);
            // Re-enabling it shows that the menu item follows the command's Enabled flag. It also
            // leaves the shared command enabled for later tests.
            command.Enabled = true;
            Assert.True(item.Enabled);
        }

        [Fact]
        public void DocumentWorkspaceShowsAndClosesView()
        {
            IWorkspace workspace = App().Workspaces["DocumentWorkspace"];
            // Starts by refusing, so the first Close must fail and raise no ViewClosed.
            var view = new Pad { RefuseClose = true };
            Control closed = null;
            EventHandler<ViewOperationEventArgs> onClosed = (s, e) => closed = e.View;
            workspace.ViewClosed += onClosed;
            try
            {
                workspace.Show(view, "Document", null);

                Assert.Contains(view, workspace.Views);
                Assert.Same(view, workspace.ActiveView);
                // The workspace wraps the view in a DockContent as its parent. The title passed to
                // Show becomes that content's text.
                var content = (DockContent)view.Parent;
                Assert.Equal(DockState.Document, content.DockState);
                Assert.Equal("Document", content.Text);

                // The view refuses: it stays.
                Assert.False(workspace.Close(view));
                Assert.Contains(view, workspace.Views);
                Assert.Null(closed);

                view.RefuseClose = false;
                Assert.True(workspace.Close(view));
                Assert.Empty(workspace.Views);
                Assert.Same(view, closed);
                // An accepted close also removes the DockContent from the main form's dock panel,
                // not just from Views.
                Assert.DoesNotContain(content, ((MainForm)App().Form).DockPanel.Contents);
            }
            finally
            {
                // Unhooked, so the handler does not keep running on the shared workspace in later
                // tests.
                workspace.ViewClosed -= onClosed;
            }
        }

        [Fact]
        public void ActiveViewFollowsTheTabShown()
        {
            IWorkspace workspace = App().Workspaces["DocumentWorkspace"];
            var first = new Pad();
            var second = new Pad();
            // One view has an icon and one has null, so both forms of Show are used.
            workspace.Show(first, "First", new Bitmap(16, 16));
            workspace.Show(second, "Second", null);
            Control activated = null;
            EventHandler<ViewOperationEventArgs> onActive = (s, e) => activated = e.View;
            // Subscribed after both views are shown, so activated can only come from the tab
            // switch below.
            workspace.ActiveViewChanged += onActive;
            try
            {
                Assert.Same(second, workspace.ActiveView);

                // What a click on the first tab does.
                var content = (DockContent)first.Parent;
                content.Pane.ActiveContent = content;

                Assert.Same(first, workspace.ActiveView);
                Assert.Same(first, activated);
            }
            finally
            {
                workspace.ActiveViewChanged -= onActive;
                // Closing both views leaves DocumentWorkspace empty for the other tests.
                workspace.Close(first);
                workspace.Close(second);
            }
        }

        [Fact]
        public void LayoutRoundTripsThroughStream()
        {
            var toolbox = (ToolboxWorkspace)App().Workspaces["ToolboxWorkspace"];
            var pad = new Pad();
            // The view is shown and then moved to DockRight, so the restored content can be
            // checked for that same dock state.
            toolbox.Show(pad, "Pad", null);
            ((DockContent)pad.Parent).DockState = DockState.DockRight;

            FormWindowState state;
            Rectangle bounds;
            var stream = new MemoryStream();
            // Writes the dock layout into the stream and also returns the window state and bounds,
            // which this test does not check.
            App().GetLayout(stream, out state, out bounds);
            // Closed before the restore, so any view found afterwards must come from the restore.
            Assert.True(toolbox.Close(pad));
            Assert.Empty(toolbox.Views);

            // Rewound, because GetLayout left the position at the end of what it wrote.
            stream.Position = 0;
            string asked = null;
            var restored = new Pad();
            // The callback gets the id saved for each docked content and returns the view and
            // title to put back. The test expects the id to be Pad's full type name, and the new
            // view to be docked in its saved state.
            App().Form.InitializeLayout(stream, id =>
                                                {
                                                    asked = id;
                                                    return new ViewInfo { View = restored, Title = "Pad again" };
                                                });

            Assert.Equal(typeof(Pad).FullName, asked);
            Assert.Equal(new[] { (Control)restored }, toolbox.Views);
            var content = (DockContent)restored.Parent;
            Assert.Equal(DockState.DockRight, content.DockState);
            Assert.Equal("Pad again", content.Text);
            // Closes the restored view so ToolboxWorkspace is left empty.
            Assert.True(toolbox.Close(restored));
        }
    }
}
