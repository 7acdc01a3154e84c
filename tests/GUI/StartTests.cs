/*
 * Starts the application once per test run and shares it across the collection. The config file is
 * loaded lazily and Spring contexts are built from its sections. Sign-in goes through LoginCommand
 * with dialog steps driven by a timer, and then the main window is shown. Static fields cache the
 * config, the port and the root context. Command, Service, ContextService and Active all go
 * through Start, so the first use starts the program, and later uses re-register the cached
 * context if another test replaced the registry. The tests run commands and check the menus, the
 * services and the context state, and restore whatever they change in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Client;
using Contracts.DTO;
using Contracts.Services;
using GUI.Core.Commands;
using GUI.Core.Services;
using GUI.Core.Views.Login;
using GUI.Core.Views.TimeView;
using Spring.Context;
using Spring.Context.Support;
using Spring.WinForms;
using Spring.WinForms.Commands;
using Xunit;

namespace Tests.GUI
{
    /// <summary>
    /// The program as Program.Main starts it from its App.config (GUI.Core.exe.config): sign-in,
    /// the root context, App.Instance and the main window built from the command tree, against the
    /// application server stand-in. Modal dialogs are played by a timer. The area tests start the
    /// program through these helpers too.
    /// </summary>
    [Collection("Spring context")]
    public class StartTests
    {
        private const string UserName = "Администратор";
        private static XmlDocument config;
        /// <summary>
        /// Set by Start before SignIn, which passes it to Login.
        /// </summary>
        private static int port;
        /// <summary>
        /// Null until the first Start; it marks whether the program has been started.
        /// </summary>
        private static IApplicationContext context;

        /// <summary>The config's section element "spring/name".</summary>
        internal static XmlElement Section(string name)
        {
            // The config is loaded on first use only.
            if (config == null)
            {
                config = new XmlDocument();
                config.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GUI.Core.exe.config"));
                // This recursive call finds config already set, so nothing is reloaded; the
                // namespace parsers are registered before any context is built from the config.
                new NamespaceParsersSectionHandler().Create(null, null, Section("parsers"));
            }
            // local-name() matches the element whatever its XML namespace; the result is null when
            // the section is absent.
            return (XmlElement)config.SelectSingleNode("/configuration/spring/*[local-name()='" + name + "']");
        }

        /// <summary>
        /// A context of the config, as its ContextHandler makes it: the objects of its resources
        /// ("config://spring/x"), then its nested contexts; each is registered.
        /// </summary>
        internal static IApplicationContext Context(XmlElement element, IApplicationContext parent)
        {
            XmlElement objects = null;
            // Resources are merged in order: the first section is deep-cloned as the root, and the
            // children of later sections are appended to it. For resources A and B, the result is
            // A's element holding A's children and then B's.
            foreach (XmlElement resource in element.SelectNodes("resource"))
            {
                var section = Section(resource.GetAttribute("uri").Substring("config://spring/".Length));
                if (objects == null) objects = (XmlElement)section.CloneNode(true);
                else foreach (XmlNode node in section.ChildNodes) objects.AppendChild(node.CloneNode(true));
            }
            string name = element.HasAttribute("name") ? element.GetAttribute("name") : XmlApplicationContext.DefaultName;
            var result = new XmlApplicationContext(name, parent, objects);
            // Each context is registered before its nested contexts are built, and they receive it
            // as their parent.
            ContextRegistry.RegisterContext(result);
            // The returned nested contexts are not kept here; the registry holds them.
            foreach (XmlElement nested in element.SelectNodes("context")) Context(nested, result);
            return result;
        }

        /// <summary>Runs an action that opens modal dialogs; each timer tick does the next step on the dialog open last.</summary>
        internal static T WithDialogs<T>(Func<T> run, params Action<Form>[] steps)
        {
            // Steps advance one per tick. If run returns first, the remaining steps never run.
            int step = 0;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
                {
                    // The last open modal form is used, so a dialog opened from another dialog
                    // receives the next step.
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (form != null && step < steps.Length) steps[step++](form);
                };
            timer.Start();
            try
            {
                return run();
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// Depth-first search that returns the first match in pre-order, or null. The parent itself
        /// is not tested. A child of the wrong type, or one that fails match, is searched in turn;
        /// with no match function, any TControl counts.
        /// </summary>
        internal static TControl Find<TControl>(Control parent, Func<TControl, bool> match = null) where TControl : class
        {
            foreach (Control control in parent.Controls)
            {
                var found = control as TControl;
                if (found == null || (match != null && !match(found))) found = Find(control, match);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The sign-in dialog of LoginCommand, filled in and accepted.</summary>
        internal static bool SignIn(bool embedded)
        {
            return WithDialogs(() => new LoginCommand().Login(port, embedded), form =>
                {
                    var view = Find<LoginView>(form);
                    // When embedded, the server field is left as the dialog sets it.
                    if (!embedded) view.Server = "localhost";
                    view.Username = UserName;
                    view.Password = "admin";
                    form.AcceptButton.PerformClick();
                });
        }

        /// <summary>
        /// Program.Main over TCP, once: sign in to the stand-in, then the main window from the
        /// config's root context ("spring/context"), shown. Other tests of the collection may have
        /// replaced the registry's contexts, so ours is registered again.
        /// </summary>
        internal static IApplicationContext Start()
        {
            // On the first call, sign-in comes before the registry is cleared and the root context
            // is built. App.Instance is initialised after that, the view service is hooked to
            // closing, and the layout is set up. The window is shown modelessly so that the tests
            // can go on.
            if (context == null)
            {
                port = Tests.Client.TestServer.Port;
                Assert.True(SignIn(false));
                ContextRegistry.Clear();
                context = Context(Section("context"), null);
                App.InitializeInstance();
                var viewService = (IViewService)context["ViewService"];
                App.Instance.AppClosing += viewService.OnAppClose;
                viewService.InitializeLayout(global::GUI.Core.Program.Title);
                ((Form)App.Instance.Form).Show();
            }
            else if (ContextRegistry.GetContext() != context)
            {
                ContextRegistry.Clear();
                ContextRegistry.RegisterContext(context);
            }
            return context;
        }

        internal static T Command<T>() where T : ICommand
        {
            Start();
            // Commands are keyed by the simple name of their type.
            return (T)App.Instance.Commands[typeof(T).Name];
        }

        internal static IContextService ContextService
        {
            get { return (IContextService)Start()["ContextService"]; }
        }

        /// <summary>The active document's view.</summary>
        internal static Control Active
        {
            get { return (Control)Service<IViewService>("ViewService").ActiveDocumentView; }
        }

        /// <summary>A service (or any object) of the program's context by its id.</summary>
        internal static T Service<T>(string id)
        {
            return (T)Start()[id];
        }

        internal static void Click(Control parent, string text)
        {
            // The button is matched by its exact text anywhere under parent.
            Find<Button>(parent, b => b.Text == text).PerformClick();
        }

        /// <summary>A click at a point of the control, as the mouse gives it: its button pressed, then let go.</summary>
        internal static void ClickAt(Control control, MouseButtons button, int x, int y)
        {
            // One click count and no wheel delta; the protected handlers are invoked by
            // reflection, down and then up, so that the control's own mouse handling runs.
            var args = new MouseEventArgs(button, 1, x, y, 0);
            foreach (var name in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { args });
        }

        /// <summary>The text of a message box (Mono draws it, it is no control).</summary>
        internal static string MessageText(Form form)
        {
            // The private field is read by name, and the form's caption is used when the field is
            // absent.
            var field = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return field != null ? (string)field.GetValue(form) : form.Text;
        }

        [Fact]
        public void MainWindowHasEveryCommandInItsMenuAndToolbars()
        {
            Start();
            var form = (Form)App.Instance.Form;
            // Only tool strips that are direct children of the form's own child controls are
            // collected.
            var toolbars = form.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<ToolStrip>()).ToList();
            var commandTypes = typeof(ExitCommand).Assembly.GetTypes()
                .Where(t => t.Namespace == "GUI.Core.Commands" && typeof(ICommand).IsAssignableFrom(t) && !t.IsAbstract).ToList();
            // The class pad runs these with its class or parallel, the new pupils' context menu opens the parallel's dialog.
            commandTypes = commandTypes.Except(new[] {typeof(ShowSchoolClassViewCommand), typeof(ShowExternLessonsViewCommand), typeof(ShowSelectClassTypeViewCommand)}).ToList();

            // The top-level menu texts are compared exactly and in order.
            Assert.Equal(new[] {"&Файл", "Па&ды", "Оу", "Класс", "&Поиск", "П&риказы", "М&уо", "&Отчеты", "Серв&ис", "Окно"},
                         form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
            // Each listed command type must be registered under its name with an instance of
            // exactly that type.
            Assert.All(commandTypes, t => Assert.IsType(t, App.Instance.Commands[t.Name]));
            Assert.Equal(3, toolbars.Count);
            // The third toolbar holds the two filled combo boxes, and its third item shows the
            // current study year's text.
            Assert.Equal(2, toolbars[2].Items.OfType<ToolStripComboBox>().Count(c => c.Items.Count > 0));
            Assert.Equal(ContextService.StudyYear.YearText, toolbars[2].Items[2].Text);
        }

        [Fact]
        public void ExitClosesTheMainWindow()
        {
            var exit = Command<ExitCommand>();
            bool closing = false;
            // Cancelling keeps the shared main window open for the rest of the collection; the
            // handler is removed in finally.
            Action<System.ComponentModel.CancelEventArgs> keepOpen = e => { closing = true; e.Cancel = true; };
            App.Instance.AppClosing += keepOpen;
            try
            {
                exit.Run();
            }
            finally
            {
                App.Instance.AppClosing -= keepOpen;
            }

            Assert.True(closing);
        }

        [Fact]
        public void SaveRefreshAndCloseTheActiveView()
        {
            var viewService = (IViewService)Start()["ViewService"];
            var save = Command<SaveActiveViewCommand>();
            var refresh = Command<RefreshActiveViewCommand>();
            // The wrapper is the document's data: save copies the view's date into it, and refresh
            // reloads the view from it, dropping the unsaved change.
            var time = new DateTimeWrapperForTimeView { DateTime = new DateTime(2025, 3, 1) };
            viewService.ShowDocument("TimeView", time);
            var view = (ITimeView)viewService.ActiveDocumentView;

            view.DateTime = new DateTime(2025, 4, 1);
            save.Run();
            Assert.Equal(new DateTime(2025, 4, 1), time.DateTime);
            view.DateTime = new DateTime(2025, 5, 1);
            refresh.Run();
            Assert.Equal(new DateTime(2025, 4, 1), view.DateTime);
            Assert.True(save.Enabled && refresh.Enabled);
            Command<CloseActiveDocumentCommand>().Run();

            // Closing the only document leaves no active view, so both commands disable
            // themselves.
            Assert.Null(viewService.ActiveDocumentView);
            Assert.False(save.Enabled || refresh.Enabled);
        }

        [Fact]
        public void OuAndMuoSwitchFromTheirComboBoxes()
        {
            var ou = Command<OuCommand>();
            var muo = Command<MuoCommand>();
            // The starting ids are restored in finally, Muo before Ou, because changing the Muo
            // replaces the Ou list, as the check at the end of the block shows.
            long startMuo = ContextService.MuoId, startOu = ContextService.OuId;
            try
            {
                // The first Ou other than the current one, so that the switch is observable.
                ou.Combobox.SelectedItem = ou.Combobox.Items.Cast<DtoOu>().First(o => o.Id != startOu);
                ou.Run();
                Assert.Equal(((DtoOu)ou.Combobox.SelectedItem).Id, ContextService.OuId);
                Assert.NotEqual(startOu, ContextService.OuId);

                muo.Combobox.SelectedItem = muo.Combobox.Items.Cast<DtoMuo>().First(m => m.Id != startMuo);
                muo.Run();
                Assert.Equal(((DtoMuo)muo.Combobox.SelectedItem).Id, ContextService.MuoId);
                Assert.Equal(ContextService.OuId, ((DtoOu)ou.Combobox.SelectedItem).Id);
                Assert.DoesNotContain(ou.Combobox.Items.Cast<DtoOu>(), o => o.Id == startOu);
            }
            finally
            {
                ContextService.ChangeMuo(startMuo);
                ContextService.ChangeOu(startOu);
            }
        }

        [Fact]
        public void TimeCommandMovesTheClockAndTheStudyYear()
        {
            var time = Command<TimeCommand>();
            var studyYear = Command<StudyYearCommand>();
            // One year back, so that the study year the command shows must change.
            var date = ContextService.Now.AddYears(-1);
            string year = studyYear.Text;
            try
            {
                WithDialogs(() => { time.Run(); return 0; }, form =>
                    {
                        Find<ITimeView>(form).DateTime = date;
                        Find<Button>(form, b => b.Text == "OK").PerformClick();
                    });

                // The clock keeps running from the set date, so up to a minute of drift is
                // allowed.
                Assert.InRange(ContextService.Now, date, date.AddMinutes(1));
                Assert.NotEqual(year, studyYear.Text);
                Assert.Equal(ContextService.StudyYear.YearText, studyYear.Text);
            }
            finally
            {
                ContextService.ResetNow();
            }
        }

        [Fact]
        public void CreateStudyYearAddsTheNextYear()
        {
            var dictionary = (IDictionaryService)Start()["DictionaryService"];
            int last = dictionary.GetLastExistingYearNumber();
            // Setting DialogResult closes a modal dialog; the command is expected to open two.
            Action<Form> ok = form => form.DialogResult = DialogResult.OK;

            WithDialogs(() => { Command<CreateStudyYearCommand>().Run(); return 0; }, ok, ok);

            Assert.Equal(last + 1, dictionary.GetLastExistingYearNumber());
        }

        /// <summary>
        /// Embedded ("(без сервера)"): the root context is the config's "spring/embeddedContext",
        /// read before the sign-in with the server's own "ServerContext" ("spring/serverContext").
        /// </summary>
        [Fact]
        public void SignsInEmbedded()
        {
            // Start first, so that the cached root context exists to restore in finally.
            Start();
            var hostInfo = RemoteHostInfo.Instance;
            string host = hostInfo.Host;
            try
            {
                // The embedded and server contexts are built with no parent into an emptied
                // registry.
                ContextRegistry.Clear();
                Context(Section("embeddedContext"), null);
                Context(Section("serverContext"), null);
                // Clearing the user makes the later check prove that the embedded sign-in set it.
                hostInfo.User = null;

                Assert.True(SignIn(true));
                Assert.Equal(UserName, hostInfo.User.Name);
                Assert.Equal(UserName, ((IContextService)ContextRegistry.GetContext()["ContextService"]).CurrentUser.Name);
            }
            finally
            {
                // The host is put back and only the root context is re-registered, so that later
                // tests see the TCP-started program.
                hostInfo.Host = host;
                ContextRegistry.Clear();
                ContextRegistry.RegisterContext(context);
            }
        }
    }
}
