/*
 * Drives the administration screens the way a user would, and checks the results through the
 * server's services. Play is the core helper: it starts a Windows Forms timer and then runs an
 * action that opens modal dialogs. On each tick, the timer picks the topmost modal form and gives
 * it to the next step in order. A step accepts its form only once the dialog it expects is on top,
 * so steps written in sequence wait out message boxes and file dialogs. Post clicks through
 * BeginInvoke, so a click that opens another dialog never blocks the tick. Each test returns to
 * the administrator sign-in, deletes what it created, restores files and closes its views in
 * finally, because the server and the current user are shared by every test in the collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Migration;
using Contracts.DTO.MigrationMessages;
using Contracts.DTO.StudentCard;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Commands;
using GUI.Core.Documents;
using GUI.Core.Security;
using GUI.Core.Services;
using GUI.Core.Views;
using GUI.Core.Views.AuditLogView;
using GUI.Core.Views.GroupOu;
using GUI.Core.Views.Lkarta.Achievment;
using GUI.Core.Views.Migration;
using GUI.Core.Views.MigrationMessages;
using GUI.Core.Views.RoleManager;
using GUI.Core.Views.Service;
using Server;
using VelneLin.BODataGridView;
using Xunit;
using static Tests.GUI.StartTests;

namespace Tests.GUI
{
    /// <summary>
    /// The administration screens as the program opens them from its menu, against the
    /// application server stand-in: users and roles, password, audit log, migration, backup.
    /// </summary>
    [Collection("Spring context")]
    public class AdministrationTests
    {
        /// <summary>
        /// Clicks once the dialog's timer step has returned: a click that opens another dialog
        /// would hold the step, and the timer ticks no more while it runs.
        /// </summary>
        private static void Post(Form form, string text)
        {
            // The button is found now, while the form is known to be up. The click itself is
            // queued on the form's message loop, so it runs after the current tick handler has
            // returned.
            var button = Find<Button>(form, b => b.Text == text);
            form.BeginInvoke((Action)button.PerformClick);
        }

        /// <summary>Types the path into a file dialog and accepts it.</summary>
        private static void ChooseFile(Form form, string path)
        {
            // The file dialog's name box is the one combo with DropDown style, and setting its
            // Text is the same as typing a path into it.
            Find<ComboBox>(form, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            // The accept button reads "Save" or "Open" depending on the dialog, so this one helper
            // serves both kinds. Accepting goes through Post because it may open the next dialog.
            Post(form, Find<Button>(form, b => b.Text == "Save" || b.Text == "Open").Text);
        }

        /// <summary>
        /// Lets the form's own timers run until its log tells that the work is over, then closes it.
        /// </summary>
        private static void CloseWhenLogged(Form form, string text)
        {
            // The deadline ends the wait after 20 seconds even if the text never appears. The form
            // is then closed anyway, so a failed run shows up in the test's later assertions
            // rather than as a hang.
            var until = DateTime.Now.AddSeconds(20);
            // A match is any multiline text box whose text contains the given words, which is how
            // the progress dialogs show their log.
            while (Find<TextBox>(form, t => t.Multiline && t.Text.Contains(text)) == null && DateTime.Now < until)
            {
                // Pumping messages here lets the form's timers and completion handlers run on this
                // thread. Sleep keeps the loop from spinning between checks.
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Post(form, "Закрыть");
        }

        /// <summary>
        /// Like WithDialogs, but each step waits for the dialog it is meant for: it gives false,
        /// and is tried again at the next tick, while another dialog is the last one open.
        /// </summary>
        private static void Play(Action run, params Func<Form, bool>[] steps)
        {
            // The step index is shared by all ticks and moves on only when a step accepts its
            // form, so the steps run strictly in order and each runs at most once.
            int step = 0;
            // This is the Windows Forms timer, whose Tick fires on the UI thread. It keeps firing
            // inside the modal loops that run opens, and that is what lets the steps reach those
            // dialogs.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
                {
                    // The last modal form in OpenForms is the one on top. For example, with the
                    // user dialog and a message box over it, the tick sees the message box. When
                    // no modal form is open, the tick does nothing.
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    // Once every step has run, later ticks do nothing, so a dialog that appears
                    // after the last step is left alone.
                    if (form != null && step < steps.Length && steps[step](form)) step++;
                };
            timer.Start();
            try
            {
                // run returns only after the dialogs it opened have been closed by the steps, or
                // if it opened none.
                run();
            }
            finally
            {
                // Disposing in finally stops the ticks even when run throws, so the steps of one
                // Play never act on the dialogs of a later one.
                timer.Dispose();
            }
        }

        /// <summary>A step on the dialog that shows a view of that kind.</summary>
        private static Func<Form, bool> On<TView>(Action<Form> act) where TView : class
        {
            // The check looks for a control of the view type inside the form. A message box or
            // file dialog on top therefore returns false until it is gone.
            return form =>
                {
                    if (Find<TView>(form) == null) return false;
                    act(form);
                    return true;
                };
        }

        /// <summary>A step on a message box: a dialog with no view and no file name box.</summary>
        private static Func<Form, bool> OnMessage(Action<Form> act)
        {
            return form =>
                {
                    // Any form holding a document view or a combo is rejected. File dialogs carry
                    // the file name combo, so they are skipped too, and what is left is taken as a
                    // message box.
                    if (Find<Control>(form, c => c is IDocumentView || c is ComboBox) != null) return false;
                    act(form);
                    return true;
                };
        }

        /// <summary>
        /// A step that takes the first dialog with a Save or Open button and accepts the path in
        /// it.
        /// </summary>
        private static Func<Form, bool> OnFile(string path)
        {
            return form =>
                {
                    if (Find<Button>(form, b => b.Text == "Save" || b.Text == "Open") == null) return false;
                    ChooseFile(form, path);
                    return true;
                };
        }

        /// <summary>
        /// A left click on the role's box, or on its name.
        /// </summary>
        private static void ClickRole(CheckedListBox roles, string name, bool onBox)
        {
            // FindIndex gives the role's position in the list by name, and GetItemRectangle gives
            // that row's bounds in the list's coordinates. A name that is not listed gives -1,
            // which GetItemRectangle does not accept.
            var item = roles.GetItemRectangle(roles.Items.Cast<DtoRole>().ToList().FindIndex(r => r.Name == name));
            // An offset of 5 lands inside the check box at the row's left edge, and 40 lands on
            // the text. For a row at X 0, Y 32 and height 16, the box click is at (5, 40) and the
            // name click is at (40, 40).
            ClickAt(roles, MouseButtons.Left, onBox ? item.X + 5 : item.X + 40, item.Y + item.Height / 2);
        }

        private static void Ok(Form form)
        {
            Post(form, "OK");
        }

        [Fact]
        public void RoleManagerAddsAUserWithARoleWhoSignsInWithoutItsScreens()
        {
            // Adds a user through the dialog, gives him a role with a click on the role's box,
            // then signs him in and checks that the role manager's command is disabled for him.
            var roles = Service<IRoleManagerService>("RoleManagerService");
            var viewService = Service<IViewService>("ViewService");
            Command<ShowRoleManagerCommand>().Run();
            var view = (RoleManagerView)viewService.ActiveDocumentView;
            // The count taken before the dialog lets the test see that the refused first attempt
            // added nobody.
            int users = roles.GetUserList().Count;
            bool keptOpen = false;
            try
            {
                // Both steps wait for the add-user dialog. The second can only run if the dialog
                // is still up at a later tick, after the first step sent an empty name, so
                // reaching it already shows that the empty name was refused.
                Play(() => Click(((SplitContainer)view.Controls[0]).Panel1, "Добавить"),
                    On<IAddNewUserView>(form =>
                    {
                        Find<IAddNewUserView>(form).UserName = "";
                        Ok(form);
                    }),
                    On<IAddNewUserView>(form =>
                    {
                        // The dialog must be visible and the server's user count unchanged for the
                        // refusal to count.
                        keptOpen = form.Visible && roles.GetUserList().Count == users;
                        Find<IAddNewUserView>(form).UserName = "Учитель1";
                        // The Select is lazy, so each pass looks for the first password box that
                        // is still empty. After the first box is filled, the second lookup finds
                        // the other one, and both the password and its repeat get "p1".
                        foreach (var box in new[] { 0, 1 }.Select(i => Find<TextBox>(form, t => t.UseSystemPasswordChar && t.Text == "")))
                            box.Text = "p1";
                        Ok(form);
                    }));
                Assert.True(keptOpen);
                var user = roles.GetUserList().Single(u => u.Name == "Учитель1");
                var usersList = Find<ListBox>(view, l => !(l is CheckedListBox));
                // The list holds DtoUser items, so the user is selected by matching the Id that
                // the server gave.
                usersList.SelectedItem = usersList.Items.Cast<DtoUser>().Single(u => u.Id == user.Id);
                // A click on the box, not on the name, toggles the role. The next assertion reads
                // the service to show that the change reached the server.
                ClickRole(Find<CheckedListBox>(view), "Учитель", true);
                Assert.Contains(roles.GetUserList().Single(u => u.Id == user.Id).Roles, r => r.Name == "Учитель");

                // Login gives the signed-in user, or null for a wrong password, as the password
                // test shows.
                var signedIn = Service<ILogonService>("LogonService").Login("Учитель1", "p1");
                Assert.NotNull(signedIn);
                var command = new ShowRoleManagerCommand();
                // The current user is set before the post-processor runs, so the fresh command is
                // judged for the teacher and not for the administrator.
                RemoteHostInfo.Instance.User = signedIn;
                new SecurityPostProcessor().PostProcessAfterInitialization(command, "ShowRoleManagerCommand");
                Assert.False(command.Enabled);
            }
            finally
            {
                // The administrator is signed in again first, because the other tests run as him.
                // Using Where deletes every leftover user with this name, including none.
                RemoteHostInfo.Instance.User = Service<ILogonService>("LogonService").Login("Администратор", "admin");
                foreach (var user in roles.GetUserList().Where(u => u.Name == "Учитель1"))
                    roles.DeleteUser(user.Id);
                // Closes the role manager view that this test opened.
                Command<CloseActiveDocumentCommand>().Run();
            }
        }

        /// <summary>
        /// A user whose role gives the students', achievements' and migration's privileges opens the
        /// students' pad but not the kindergarten's, loads a pupil's achievements, and reads the
        /// migration messages without accepting them.
        /// </summary>
        [Fact]
        public void ScreensOpenForTheUsersOfTheirPrivilege()
        {
            var roles = Service<IRoleManagerService>("RoleManagerService");
            // The role carries three privileges: the students' list, achievements and migration
            // viewing.
            var role = new DtoRole("Учёт учеников", "", new[] { Privilege.SryUser, Privilege.LkartaAchievements, Privilege.MigrationView });
            // SaveNewRole returns the new id, and the role takes it so that AddRole and DeleteRole
            // can refer to it.
            role.Id = roles.SaveNewRole(role);
            // AddUser gives the stored user and AddRole gives the user back with the role, whose
            // Id is needed for the cleanup.
            var user = roles.AddRole(roles.AddUser(new DtoUser("Секретарь", ""), "p"), role);
            var pads = Service<IPadService>("PadService");
            try
            {
                // The pad service is asked as this signed-in user, so its answers follow the
                // role's privileges.
                RemoteHostInfo.Instance.User = Service<ILogonService>("LogonService").Login("Секретарь", "p");
                Assert.NotNull(pads.GetPad("StudersPadView"));
                Assert.Throws<InsufficientPrivilegeException>(() => pads.GetPad("KinderPadView"));
                // Builds the achievements grid and loads an empty list into it. The test passes
                // here as long as the load is not refused.
                new BaseGridView<DtoAchievment, AchievementViewPresenter>().Document.LoadDocument(new List<DtoAchievment>());
                // With view privilege only, the message opens but its accept button stays
                // disabled.
                WithUnreadMessage(2, view => Assert.False(Find<Button>(view, b => b.Text == "Принять").Enabled));
            }
            finally
            {
                // The user is deleted before the role, since a role that a user holds is not
                // deleted, as the next test shows.
                RemoteHostInfo.Instance.User = Service<ILogonService>("LogonService").Login("Администратор", "admin");
                roles.DeleteUser(user.Id);
                roles.DeleteRole(role.Id);
            }
        }

        /// <summary>
        /// A password unlike its repeat keeps the user dialog open; a click on a role's name picks it
        /// without taking it from the chosen user, and a role that a user holds is not deleted.
        /// </summary>
        [Fact]
        public void RoleManagerKeepsAUserWithoutMatchingPasswordsAndARoleInUse()
        {
            var roles = Service<IRoleManagerService>("RoleManagerService");
            var viewService = Service<IViewService>("ViewService");
            var teacher = roles.GetRoleList().Single(r => r.Name == "Учитель");
            // The user who holds the teacher role is what makes that role's deletion refused later
            // on.
            var holder = roles.AddRole(roles.AddUser(new DtoUser("Учитель2", ""), "p"), teacher);
            Command<ShowRoleManagerCommand>().Run();
            var view = (RoleManagerView)viewService.ActiveDocumentView;
            int users = roles.GetUserList().Count;
            bool keptOpen = false;
            string caption = null, message = null;
            try
            {
                Play(() => Click(((SplitContainer)view.Controls[0]).Panel1, "Добавить"),
                    On<IAddNewUserView>(form =>
                    {
                        Find<IAddNewUserView>(form).UserName = "Учитель3";
                        // Find returns the first password box only, so the repeat stays empty and
                        // the two do not match.
                        Find<TextBox>(form, t => t.UseSystemPasswordChar).Text = "p1";
                        Ok(form);
                    }),
                    On<IAddNewUserView>(form =>
                    {
                        keptOpen = form.Visible;
                        // Setting DialogResult on a modal form closes it, which ends the dialog
                        // without adding a user.
                        form.DialogResult = DialogResult.Cancel;
                    }));
                Assert.True(keptOpen);
                Assert.Equal(users, roles.GetUserList().Count);

                var usersList = Find<ListBox>(view, l => !(l is CheckedListBox));
                usersList.SelectedItem = usersList.Items.Cast<DtoUser>().Single(u => u.Id == holder.Id);
                // A click on the name (onBox false) selects the role without toggling its box, so
                // the user keeps it.
                ClickRole(Find<CheckedListBox>(view), "Учитель", false);
                // The delete button sits in the right-hand panel and acts on the selected role.
                // The refusal comes back as a message box, whose caption and text are captured.
                Play(() => Click(((SplitContainer)view.Controls[0]).Panel2, "Удалить"),
                    OnMessage(form =>
                    {
                        caption = form.Text;
                        message = MessageText(form);
                        Ok(form);
                    }));
                Assert.Equal("Роли и пользователи", caption);
                // The message begins with the role's name followed by the reason.
                Assert.StartsWith("роль Учитель : ", message);
                Assert.Contains(roles.GetRoleList(), r => r.Id == teacher.Id);
            }
            finally
            {
                // Removing the holder leaves the teacher role free again, as it was before the
                // test.
                roles.DeleteUser(holder.Id);
                Command<CloseActiveDocumentCommand>().Run();
            }
        }

        /// <summary>
        /// Unchecking the administrator's own role on the built-in administrator is undone, and the
        /// edit button opens no dialog for him.
        /// </summary>
        [Fact]
        public void RoleManagerKeepsTheBuiltInAdministratorsRolesAndSkipsHisEditing()
        {
            var roles = Service<IRoleManagerService>("RoleManagerService");
            Command<ShowRoleManagerCommand>().Run();
            var view = (RoleManagerView)Service<IViewService>("ViewService").ActiveDocumentView;
            bool edited = false;
            try
            {
                var usersList = Find<ListBox>(view, l => !(l is CheckedListBox));
                usersList.SelectedItem = usersList.Items.Cast<DtoUser>().Single(u => u.Name == "Администратор");
                var rolesList = Find<CheckedListBox>(view);
                int admin = rolesList.Items.Cast<DtoRole>().ToList().FindIndex(r => r.Name == "Администратор");
                // The change is made directly on the list, the way a check by the user would be.
                // The assertions below show that the view puts the box back and that the server
                // keeps the role.
                rolesList.SetItemChecked(admin, false);
                // This step accepts any modal form and records that one appeared. Since the click
                // should open none, Play returns as soon as the click does and edited stays false.
                Play(() => Click(((SplitContainer)view.Controls[0]).Panel1, "Изменить"), form =>
                    {
                        edited = true;
                        form.DialogResult = DialogResult.Cancel;
                        return true;
                    });

                Assert.True(rolesList.GetItemChecked(admin));
                Assert.Contains(roles.GetUserList().Single(u => u.Name == "Администратор").Roles, r => r.Name == "Администратор");
                Assert.False(edited);
            }
            finally
            {
                Command<CloseActiveDocumentCommand>().Run();
            }
        }

        /// <summary>
        /// A wrong old password is refused with a message box. The dialog then stays open and
        /// accepts the right one, after which only the new password signs in.
        /// </summary>
        [Fact]
        public void ChangePasswordRefusesAWrongOldOneThenTheNextSignInNeedsTheNewOne()
        {
            var logon = Service<ILogonService>("LogonService");
            // Signing in as the administrator makes him the user whose password the command
            // changes.
            logon.Login("Администратор", "admin");
            string message = null;
            try
            {
                var change = Command<ChangePasswordCommand>();
                Play(change.Run,
                    On<IChangePasswordView>(form =>
                    {
                        var view = Find<IChangePasswordView>(form);
                        view.OldPassword = "неверный";
                        // The new password and its repeat are filled once here and stay in the
                        // dialog for the second attempt.
                        view.NewPassword = view.RetypeNewPassword = "новый";
                        Ok(form);
                    }),
                    OnMessage(form =>
                    {
                        message = form.Text;
                        Ok(form);
                    }),
                    On<IChangePasswordView>(form =>
                    {
                        // Only the old password is corrected, since the new ones are still in the
                        // dialog.
                        Find<IChangePasswordView>(form).OldPassword = "admin";
                        Ok(form);
                    }));

                Assert.Equal("Смена пароля", message);
                // The old password no longer signs in, and Login gives null for it.
                Assert.Null(logon.Login("Администратор", "admin"));
                Assert.NotNull(logon.Login("Администратор", "новый"));
            }
            finally
            {
                // Sets the password back through the role manager for the current user's id, so
                // later sign-ins with "admin" work.
                Service<IRoleManagerService>("RoleManagerService").ChangePassword(RemoteHostInfo.Instance.User.Id, "admin");
                logon.Login("Администратор", "admin");
            }
        }

        [Fact]
        public void AuditLogHoldsTheSignInsFiltersByDateAndClearsUpToADate()
        {
            var viewService = Service<IViewService>("ViewService");
            // A fresh sign-in makes sure that the log holds at least one sign-in event.
            Service<ILogonService>("LogonService").Login("Администратор", "admin");
            Command<ShowAuditLogViewCommand>().Run();
            var view = (Control)viewService.ActiveDocumentView;
            var grid = Find<BODataGridView>(view);
            try
            {
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["EventTypeRus"].Value == "Вход пользователя");

                var dateFrom = Find<DateTimePicker>(view);
                // A start date of tomorrow, with the box checked, filters out every entry so far.
                dateFrom.Value = DateTime.Today.AddDays(1);
                dateFrom.Checked = true;
                Click(view, "Применить");
                Assert.Equal(0, grid.Rows.Count);
                // Unchecking the date turns the filter off, so the rows come back.
                dateFrom.Checked = false;
                Click(view, "Применить");
                Assert.NotEqual(0, grid.Rows.Count);

                // Clearing up to tomorrow takes in all of today's entries, so both the grid and
                // the server's log end up empty.
                Play(() => Click(view, "Очистить журнал"),
                    On<IDateQuestionView>(form =>
                    {
                        Find<IDateQuestionView>(form).Date = DateTime.Today.AddDays(1);
                        Ok(form);
                    }));
                Assert.Equal(0, grid.Rows.Count);
                Assert.Empty(Service<IAuditService>("AuditService").GetLog());
            }
            finally
            {
                Command<CloseActiveDocumentCommand>().Run();
            }
        }

        [Fact]
        public void MigrationExtractsAServerBelowIntoTheChosenFile()
        {
            var viewService = Service<IViewService>("ViewService");
            var replication = Service<IReplicationService>("ReplicationService");
            // A unique name in the temp folder keeps runs from reading each other's extracts.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            Command<ShowMigrationViewCommand>().Run();
            try
            {
                var view = (IMigrationView)viewService.ActiveDocumentView;
                var grid = Find<BODataGridView>((Control)view, g => g.DataSource is global::VelneLin.Generic.BODataSource<DtoAppServerForMigration>);
                // The grid's rows follow its data source, so each row's code is read from the item
                // at that row's index. The three servers are listed in code order.
                Assert.Equal(new[] { "0101", "0102", "0103" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((DtoAppServerForMigration)((System.Collections.IList)grid.DataSource)[r.Index]).Code));
                // Only the third server, 0103, is chosen for the extract.
                grid.Rows[2].Selected = true;

                // The steps follow the dialogs in order: a confirmation box, the save dialog, then
                // the progress dialog, which is closed once its log reports the saved extract.
                Play(() => Click((Control)view, "Выгрузить"),
                    OnMessage(Ok),
                    OnFile(file),
                    On<IExtractProgressView>(form => CloseWhenLogged(form, "Выгрузка сохранена")));

                Assert.Contains("server;Ou;0103;103", File.ReadAllLines(file));
                // No line of 0101's data is in the file, so only the chosen server was extracted.
                Assert.DoesNotContain(File.ReadAllLines(file), l => l.StartsWith("ou;101"));
                // After a saved extract, the server no longer needs extracting.
                Assert.False(replication.GetMigrationAppServerList().Single(s => s.Code == "0103").NeedExtract);
            }
            finally
            {
                File.Delete(file);
                Command<CloseActiveDocumentCommand>().Run();
            }
        }

        /// <summary>
        /// The group items are in the grid's context menu on an OU's server; the stand-in is an
        /// MUO's, so the test asks the view for the menu as the presenter does there.
        /// </summary>
        [Fact]
        public void MigrationGroupsTheChosenServersUnderTheirMaster()
        {
            var viewService = Service<IViewService>("ViewService");
            var replication = Service<IReplicationService>("ReplicationService");
            Command<ShowMigrationViewCommand>().Run();
            var view = (IMigrationView)viewService.ActiveDocumentView;
            try
            {
                // Builds the grid's context menu the way the presenter does. Its first item opens
                // the group dialog.
                view.CreateContextMenu();
                var grid = Find<BODataGridView>((Control)view, g => g.DataSource is global::VelneLin.Generic.BODataSource<DtoAppServerForMigration>);
                // 0101 and 0102 are selected, so they are the servers checked in the group dialog.
                grid.Rows[0].Selected = grid.Rows[1].Selected = true;

                Play(() => grid.ContextMenuStrip.Items[0].PerformClick(),
                    On<ICreateGroupOuView>(form =>
                    {
                        var groupView = Find<ICreateGroupOuView>(form);
                        // The master is picked from the servers checked in the dialog, by its
                        // code.
                        groupView.GroupMaster = groupView.CheckedServers.First(s => s.Code == "0101");
                        Ok(form);
                    }),
                    On<ICreateGroupOuConfirmView>(form => form.DialogResult = DialogResult.OK));

                var servers = replication.GetMigrationAppServerList();
                // The grouped 0102 leaves the list and appears as a child of the master, 0101.
                Assert.Equal(new[] { "0101", "0103" }, servers.Select(s => s.Code));
                Assert.True(servers[0].GroupMaster);
                Assert.Equal(new[] { "Гимназия № 2" }, servers[0].ChildAppServers);
            }
            finally
            {
                // Undoes the grouping so that later migration tests see the three servers again.
                Service<IOuService>("OuService").UnGroupOuServers(101);
                Command<CloseActiveDocumentCommand>().Run();
            }
        }

        /// <summary>
        /// A group of a server not extracted, then of one server, is refused with the reason.
        /// </summary>
        [Fact]
        public void MigrationRefusesAGroupOfAServerNotExtractedOrOfOneServer()
        {
            var viewService = Service<IViewService>("ViewService");
            Command<ShowMigrationViewCommand>().Run();
            var view = (IMigrationView)viewService.ActiveDocumentView;
            var errors = new System.Collections.Generic.List<string[]>();
            try
            {
                view.CreateContextMenu();
                var grid = Find<BODataGridView>((Control)view, g => g.DataSource is global::VelneLin.Generic.BODataSource<DtoAppServerForMigration>);
                // The first and third servers are selected, so the dialog opens with both of them
                // checked.
                grid.Rows[0].Selected = grid.Rows[2].Selected = true;

                Play(() => grid.ContextMenuStrip.Items[0].PerformClick(),
                    On<ICreateGroupOuView>(Ok),
                    On<ICreateGroupOuView>(form =>
                    {
                        errors.Add(WorkersTests.Errors(Find<CreateGroupOuView>(form)));
                        var servers = Find<BODataGridView>(form);
                        // Unchecking 0103 leaves a single server, so the next OK is refused for
                        // that reason.
                        servers.SetCheckState(Find<ICreateGroupOuView>(form).CheckedServers.Where(s => s.Code == "0103").ToList(), ButtonState.Normal);
                        Ok(form);
                    }),
                    On<ICreateGroupOuView>(form =>
                    {
                        errors.Add(WorkersTests.Errors(Find<CreateGroupOuView>(form)));
                        // Cancel closes the dialog after the second reason has been read.
                        form.DialogResult = DialogResult.Cancel;
                    }));

                // Only the first line of each error list is compared, one per refusal, in order.
                Assert.Equal(new[] {"Отмечены ОУ, не прошедшие проверку", "Отметьте не меньше двух ОУ"}, errors.Select(e => e[0]));
                Assert.DoesNotContain(Service<IReplicationService>("ReplicationService").GetMigrationAppServerList(), s => s.GroupMaster);
            }
            finally
            {
                Command<CloseActiveDocumentCommand>().Run();
            }
        }

        [Fact]
        public void MigrationAcceptsAnUpdateFromAServerBelow()
        {
            var viewService = Service<IViewService>("ViewService");
            var replication = Service<IReplicationService>("ReplicationService");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".upd");
            // A small update file with its header line and the sender, receiver, generation and
            // creation time, one key and value per line.
            File.WriteAllText(file, "КИАСУО обновление\nfrom;0102\nfor;RONO01\ngeneration;3\ncreated;2026-12-01T10:00:00\n");
            Command<ShowMigrationViewCommand>().Run();
            try
            {
                // Opening an update brings up a second document, which becomes the active view.
                // That is why two closes are needed in finally.
                Click((Control)viewService.ActiveDocumentView, "Открыть");
                var view = (Control)viewService.ActiveDocumentView;
                Play(() => Click(view, "Открыть..."), OnFile(file));
                // The view's text starts with a summary built from the file's generation, sender
                // and receiver.
                Assert.StartsWith("Обновление 3 от 0102 для RONO01", Find<TextBox>(view).Text);
                Play(() => Click(view, "Принять"), OnMessage(Ok));

                // The last queued migration is the one just accepted, from 0102, with no errors.
                var received = replication.GetLastQueuedMigrationsList(1).Single();
                Assert.Equal("0102", received.Sender);
                Assert.Null(received.Errors);
                // The accepted update appears in the migration list with its generation and the
                // status Accepted.
                Assert.Contains(replication.GetMigrationList(102), r => r.Generation == 3 && r.Status == MigrationStatus.Accepted);
            }
            finally
            {
                File.Delete(file);
                Command<CloseActiveDocumentCommand>().Run();
                Command<CloseActiveDocumentCommand>().Run();
            }
        }

        [Fact]
        public void BackupIsReadIntoPartsAndTheWholeFileRestoresTheServersDataFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            // The server's data file is saved to memory so that the finally block can always put
            // it back.
            string dataFile = ServerData.Instance.FilePath;
            byte[] data = File.ReadAllBytes(dataFile);
            try
            {
                var backup = Command<MakeDbBackupCommand>();
                Play(backup.Run,
                    On<IMakeDbBackupView>(form =>
                    {
                        // The check box turns splitting on, and the small size in the text box
                        // makes the data come out in more than one part, as asserted below.
                        Find<CheckBox>(form).Checked = true;
                        Find<TextBox>(form, t => !t.Multiline).Text = "0.001";
                        Post(form, "Сохранить...");
                    }),
                    OnFile(file),
                    On<IMakeDbBackupView>(form => CloseWhenLogged(form, "Бэкап сохранён")));
                // The parts are named after the chosen file with an extra extension. Sorted by
                // name and joined, they must give back the data file byte for byte.
                var parts = Directory.GetFiles(Path.GetDirectoryName(file), Path.GetFileName(file) + ".*").OrderBy(f => f).ToList();
                Assert.True(parts.Count > 1);
                Assert.Equal(data, parts.SelectMany(File.ReadAllBytes).ToArray());

                // Overwriting the data file makes a successful restore visible as a change back to
                // the saved bytes.
                File.WriteAllText(dataFile, "# пусто\n");
                // The restore reads the whole file, so the parts are joined into the chosen name
                // first.
                File.WriteAllBytes(file, parts.SelectMany(File.ReadAllBytes).ToArray());
                string message = null;
                var restore = Command<MakeDbFromBackupCommand>();
                Play(restore.Run,
                    OnFile(file),
                    OnMessage(form =>
                    {
                        message = form.Text;
                        Ok(form);
                    }));
                // The restore's message box has this caption.
                Assert.Equal("КИАСУО", message);
                Assert.Equal(data, File.ReadAllBytes(dataFile));
                // The parts are deleted here, while the finally block restores the data file and
                // deletes the joined file.
                parts.ForEach(File.Delete);
            }
            finally
            {
                File.WriteAllBytes(dataFile, data);
                File.Delete(file);
            }
        }

        [Fact]
        public void MigrationMessagesOpenAndAcceptedMoveToTheReadOnes()
        {
            var messages = Service<IMigrationMessageService>("MigrationMessageService");
            Command<ShowMigrationMessagesCommand>().Run();
            var view = Active;
            try
            {
                var tree = Find<TreeView>(view);
                // Looks for the node of message 2 two levels under the given root, where 0 is the
                // unread branch and 1 is the read one. It gives null if the message is not there.
                Func<int, TreeNode> message = read => tree.Nodes[read].Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).FirstOrDefault(n => ((DtoMigrationMessageLight)n.Tag).Id == 2);
                Assert.NotNull(message(0));
                tree.SelectedNode = message(0);
                Assert.Equal("База детского сада № 3 выгружена", Find<TextBox>(view).Text);

                // Accepting marks the message read on the server and moves its node to the read
                // branch.
                Click(view, "Принять");

                Assert.True(messages.Get(2).Read);
                Assert.Null(message(0));
                Assert.NotNull(message(1));
                // A second accept of the same message is refused with this exception.
                Assert.Throws<MigrationMessageAlreadyAcceptedException>(() => messages.AcceptMessage(2));
            }
            finally
            {
                Command<CloseActiveDocumentCommand>().Run();
            }
        }

        /// <summary>
        /// The migration messages opened, the unread message of the id chosen, the test's steps run
        /// on the view; the view closed after.
        /// </summary>
        private static void WithUnreadMessage(long id, Action<Control> steps)
        {
            Command<ShowMigrationMessagesCommand>().Run();
            var view = Active;
            try
            {
                var tree = Find<TreeView>(view);
                // Nodes[0] is the unread branch. Single fails unless exactly one node there
                // carries the id.
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => ((DtoMigrationMessageLight)n.Tag).Id == id);
                steps(view);
            }
            finally
            {
                Command<CloseActiveDocumentCommand>().Run();
            }
        }

        [Fact]
        public void MigrationMessagesShowTheTestMarksOfAMessageAndAcceptThem()
        {
            var messages = Service<IMigrationMessageService>("MigrationMessageService");
            WithUnreadMessage(4, view =>
                {
                    // Message 4 shows the test-marks pane, with the subject and one row per pupil.
                    var pane = Find<global::GUI.Core.Views.MigrationMessages.TestMarksMessageView>(view);
                    Assert.NotNull(Find<TextBox>(pane, t => t.Text == "Математика"));
                    Assert.Equal(new[] { "Новиков", "Лебедев" }, Find<DataGridView>(pane).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Family"].Value));

                    // WithDialogs takes a function with a result, so the click is wrapped to
                    // return 0. The dialog it opens is closed, and the message is accepted.
                    WithDialogs(() => { Click(view, "Принять"); return 0; }, form => form.Close());

                    Assert.True(messages.Get(4).Read);
                });
        }

        [Fact]
        public void MigrationMessagesShowAPupilsInformationAndPutHisMergedDeviationsOnHisCard()
        {
            var messages = Service<IMigrationMessageService>("MigrationMessageService");
            var students = Service<IStudentService>("StudentService");
            WithUnreadMessage(3, view =>
                {
                    var pane = Find<StudentInformationMessageView>(view);
                    Assert.Equal(new[] { "Математика", "Русский язык" }, Find<BODataGridView>(pane).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Subject"].FormattedValue));
                    Assert.NotNull(Find<ComboBox>(pane, c => c.Text == "нарушение зрения"));
                    // The behavior combo is found as the one whose items contain "нет", so the
                    // lookup works in whichever dialog is on top.
                    Func<Form, ComboBox> behavior = form => Find<ComboBox>(form, c => c.Items.Contains(new BehaviorDeviationType("нет")));

                    // Cancel in the merge dialog leaves the message unread and the card unchanged.
                    WithDialogs(() => { Click(view, "Принять"); return 0; }, form => Post(form, "Отмена"));
                    Assert.False(messages.Get(3).Read);

                    string incoming = null;
                    // The second try records the incoming behavior value, replaces it with "нет"
                    // and accepts.
                    WithDialogs(() => { Click(view, "Принять"); return 0; }, form =>
                        {
                            incoming = behavior(form).Text;
                            behavior(form).SelectedItem = new BehaviorDeviationType("нет");
                            Post(form, "OK");
                        });
                    Assert.Equal("на внутришкольном учете", incoming);

                    Assert.True(messages.Get(3).Read);
                    var card = students.GetStudentCard(5001);
                    var deviation = card.Deviation;
                    // The card ends with the incoming health and development values and the
                    // behavior value that was chosen in the dialog.
                    Assert.Equal(new object[] { "нарушение зрения", "нет", DevelopmentDeviationType.Physical },
                        new object[] { deviation.HealthDeviationType.Text, deviation.BehaviorDeviationType.Text, deviation.DevelopmentDeviationType });
                    // The rest the message carries reaches the card too.
                    Assert.Contains(card.Awards, a => a.Name == "Похвальный лист" && a.GivenBy == "Гимназия № 2");
                    Assert.Contains(card.Achievements, a => a.ActionType.Text == "олимпиада" && a.LevelType.Text == "муниципальный");
                    Assert.Contains(card.PhysicalData, p => p.Height == 122 && p.Vision.Text == "0.8");
                    Assert.Contains(card.MarkHistory, m => m.ClassType == ClassType._1 && m.Subject == "Математика"
                        && new[] { m.Ch1, m.Ch2, m.Year }.SequenceEqual(new[] { "4", "5", "5" }));
                });
        }

        [Fact]
        public void DeviationMergeShowsBothSidesTakesTheChosenOnesOrNoneAndCancelKeepsThem()
        {
            var viewService = Service<IViewService>("ViewService");
            var merge = new DtoDeviationMerge
            {
                Current = new DtoDeviation(new InvalidType("нет"), new HealthDeviationType("нет"), DevelopmentDeviationType.Mentally, new BehaviorDeviationType("нет")),
                New = new DtoDeviation(new InvalidType("ребенок-инвалид"), new HealthDeviationType("нарушение зрения"), DevelopmentDeviationType.Physical, new BehaviorDeviationType("нет"))
            };
            var incoming = merge.New;
            // The same merge object goes through Cancel first and then OK, so the checks after the
            // loop describe the OK result.
            foreach (var button in new[] { "Отмена", "OK" })
            {
                TextBox old = null;
                var result = WithDialogs(() => viewService.ShowModal("DeviationMergeView", merge), form =>
                    {
                        // The current side's development value is shown as read-only text, and
                        // finding it shows that both sides are in the dialog.
                        old = Find<TextBox>(form, t => t.Text == "Задержка психического развития");
                        // Index 0 on the new development combo is the choice that leaves the value
                        // unset.
                        Find<ComboBox>(form, c => c.Text == "Нарушения в физическом развитии").SelectedIndex = 0;
                        Post(form, button);
                    });
                Assert.NotNull(old);
                Assert.Equal(button == "OK" ? DialogResult.OK : DialogResult.Cancel, result);
                // merge.New is replaced only on OK, while Cancel keeps the same object.
                Assert.Equal(button == "OK", merge.New != incoming);
            }
            // After OK, the development value is unset, and the other new values stay as they
            // came.
            Assert.Null(merge.New.DevelopmentDeviationType);
            Assert.Equal("ребенок-инвалид", merge.New.InvalidType.Text);
            Assert.Equal("нарушение зрения", merge.New.HealthDeviationType.Text);
        }

        [Fact]
        public void PupilInformationMarksAreChosenByYearAndSchoolWithTheColumnsOfTheirPeriods()
        {
            Start();
            // Builds one year's XML with the school and its marks.
            Func<int, string, string, string> year = (number, ou, marks) => string.Format("<Year StudyYear=\"{0}\"><Ou Ou=\"{1}\">{2}</Ou></Year>", number, ou, marks);
            var message = new StudentInformationMessage("Данные", string.Empty, 5001, "0102", "<Marks>"
                + year(2024, "Школа № 1", "<Mark Subject=\"Математика\" StandartMarkType=\"FirstTrimestr\" ClassType=\"2\" Mark=\"Three\" />"
                    + "<Mark Subject=\"Математика\" StandartMarkType=\"Year\" ClassType=\"2\" Mark=\"Four\" />"
                    + "<Mark Subject=\"Математика\" StandartMarkType=\"Year\" ClassType=\"2\" Mark=\"Five\" />")
                + year(2025, "Гимназия № 2", "<Mark Subject=\"Физика\" StandartMarkType=\"Final\" ClassType=\"3\" Mark=\"Five\" />") + "</Marks>");
            using (var form = new Form())
            {
                var view = new StudentInformationMessageView();
                form.Controls.Add(view);
                view.Document.LoadDocument(message);
                var grid = Find<BODataGridView>(view);
                Func<string[]> captions = () => grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray();
                // The first year, 2024, is shown at the start, with the trimester columns.
                Assert.Equal(new[] { "Предмет", "Класс", "1тр.", "2тр.", "3тр.", "Год.", "Экз.", "Итог." }, captions());
                // One row for mathematics. Of its two Year marks, Four and then Five, the row
                // shows 5, the later one.
                Assert.Equal(new object[] { "Математика", "3", "5" }, new[] { "Subject", "FirstTrimestr", "Year" }.Select(c => grid.Rows.Cast<DataGridViewRow>().Single().Cells[c].FormattedValue));

                // Choosing 2025 switches the school and the columns to that year's.
                Find<ComboBox>(view, c => c.Items.Contains(2025)).SelectedItem = 2025;

                Assert.NotNull(Find<ComboBox>(view, c => c.Text == "Гимназия № 2"));
                // The 2025 school's periods bring a "1ч." column.
                Assert.Contains("1ч.", captions());
                Assert.Equal("Физика", grid.Rows.Cast<DataGridViewRow>().Single().Cells["Subject"].FormattedValue);
                // The pane has no health deviation combo for this message, which carries marks
                // only.
                Assert.Null(Find<ComboBox>(view, c => c.Items.Contains(new HealthDeviationType("нет"))));
            }
        }
    }
}
