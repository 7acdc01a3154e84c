/*
 * Exercises the order screens end to end: each test opens an order the way a user would, from a
 * pupil's or worker's context menu, the orders pad or the order list, fills the order's view,
 * signs and publishes it, then reads the result back through the services. NewStudentOrder and
 * WorkerOrder open an order and return its BaseOrderView, Sign picks the first signer, and Publish
 * clicks "Издать" and accepts the print form. The tests change the shared server data as they go,
 * so the pupils, workers and OU each test uses are chosen for it. WorkerOrdersTests runs further
 * worker orders in another OU, switching to it for each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudersPad;
using Contracts.Services;
using GUI.Core.Commands;
using GUI.Core.Services;
using GUI.Core.Views;
using GUI.Core.Views.Lkarta.GeneralData;
using GUI.Core.Views.Orders;
using GUI.Core.Views.Orders.OrderList;
using GUI.Core.Views.Orders.Other.ArbitraryOrder;
using GUI.Core.Views.Orders.Student;
using GUI.Core.Views.Orders.Student.AssignClassOrder;
using GUI.Core.Documents;
using GUI.Core.Views.Orders.Student.ChangeToDefaultSTOrder;
using GUI.Core.Views.Orders.Student.ChangeToExtenatSTOrder;
using GUI.Core.Views.Orders.Student.ChangeToFamilySTOrder;
using GUI.Core.Views.Orders.Student.EnterOldOrder;
using GUI.Core.Views.Orders.Student.MoveToOtherClassOrder;
using GUI.Core.Views.Orders.Student.MoveToParallelClassOrder;
using GUI.Core.Views.Orders.Student.StudentBonusOrder;
using GUI.Core.Views.Orders.Student.LeaveOuOrder;
using GUI.Core.Views.Orders.Student.NameChangeOrder;
using GUI.Core.Views.Orders.Worker.WorkerBusinessTripOrder;
using GUI.Core.Views.Orders.Worker.DirectorGrantedOrder;
using GUI.Core.Views.Orders.Worker.JobGrantedOrder;
using GUI.Core.Views.Orders.Worker.JobSwitchOrder;
using GUI.Core.Views.Worker.Stavka;
using Contracts.DTO.WorkerCard;
using GUI.Core.Views.Orders.Worker.AttestationFinishedOrder;
using GUI.Core.Views.Orders.Worker.DirectorCancelledOrder;
using GUI.Core.Views.Orders.Worker.JobCancelledOrder;
using GUI.Core.Views.Orders.Worker.VacationOrder;
using GUI.Core.Views.Orders.Worker.WorkerBonusOrder;
using GUI.Core.Views.WorkersPad;
using Contracts.DTO.WorkersPad;
using GUI.Core.Views.OrdersPad;
using GUI.Core.Views.StudersPad;
using Spring.WinForms;
using VelneLin.BODataGridView;
using Xunit;
using static Tests.GUI.StartTests;

namespace Tests.GUI
{
    /// <summary>
    /// The orders' jobs from the pupils' context menu, the orders pad and the order list, as
    /// Program.Main joins them, against the server stand-in's pupils of "Школа № 1".
    /// </summary>
    [Collection("Spring context")]
    public class OrdersTests
    {
        /// <summary>
        /// Resolved by name from the context StartTests.Start() gives, on each access.
        /// </summary>
        private static IViewService ViewService
        {
            get { return (IViewService)Start()["ViewService"]; }
        }

        private static IStudentService StudentService
        {
            get { return (IStudentService)Start()["StudentService"]; }
        }

        /// <summary>
        /// The first pupil of the OU's list with that family, or null when none is left, as after a
        /// leaving order.
        /// </summary>
        private static DtoStudentBaseGridItem Pupil(string family)
        {
            return StudentService.GetStudentListByType(StudentType.InOu).FirstOrDefault(p => p.Fio.Family == family);
        }

        /// <summary>The pupil chosen in the pad's list of the OU's pupils, his "Приказы" item opened, the order type's item clicked.</summary>
        internal static BaseOrderView NewStudentOrder(string family, string orderText, StudentType list = StudentType.InOu)
        {
            // The steps follow a user's path: show the pupils' pad, open one of its lists, select
            // the pupil, open his order menu and click the order type.
            Command<ShowStudentPadCommand>().Run();
            var tree = Find<TreeView>(Find<StudersPadView>((Form)App.Instance.Form));
            // The root node whose Tag is the requested StudentType; Single demands exactly one
            // such node.
            var node = tree.Nodes.Cast<TreeNode>().Single(n => (StudentType)n.Tag == list);
            // WinForms raises NodeMouseDoubleClick from this protected method; calling it with a
            // click count of 2 opens the node's list as a double-click would, with no real mouse
            // input.
            typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0) });
            var grid = Find<BODataGridView>(Active);
            // Cleared first so that only the pupil chosen below is selected when the menu acts.
            grid.ClearSelection();
            // Single: the family must name exactly one row of the list.
            grid.Rows.Cast<DataGridViewRow>().Single(r => ((DtoStudentBaseGridItem)r.DataBoundItem).Fio.Family == family).Selected = true;
            var orders = (ToolStripMenuItem)grid.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Приказы");
            // The protected OnDropDownShow is called so the "Приказы" submenu goes through its
            // opening; the test relies on this to find the order types' items before one is
            // clicked.
            typeof(ToolStripDropDownItem).GetMethod("OnDropDownShow", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(orders, new object[] { EventArgs.Empty });
            orders.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == orderText).PerformClick();
            // The opened order becomes the active document; the cast fails if anything other than
            // a BaseOrderView opened.
            return (BaseOrderView)Active;
        }

        internal static void Sign(BaseOrderView view)
        {
            // The signer combo is told apart from the others by its first item being a DtoSigner;
            // index 0 picks the first signer offered.
            Find<ComboBox>(view, c => c.Items.Count > 0 && c.Items[0] is global::Contracts.DTO.Orders.DtoSigner).SelectedIndex = 0;
        }

        /// <summary>"Издать" clicked and the print form accepted; its lines.</summary>
        internal static string[] Publish(BaseOrderView view)
        {
            // Stays null unless the print form is shown and its handler runs.
            string[] lines = null;
            WithDialogs(() => { Click(view, "Издать"); return 0; }, form =>
                {
                    // The lines are read from the print form before OK is set on it.
                    lines = Find<OrderPrintFormView>(form).Lines;
                    form.DialogResult = DialogResult.OK;
                });
            return lines;
        }

        [Fact]
        public void AssignClassOrderFromThePupilsMenuPutsHimInTheClass()
        {
            var view = NewStudentOrder("Фёдоров", "О зачислении в класс");
            // The assign-class data view; its class is cleared next so the test starts from none,
            // whatever the view proposed.
            var data = Find<AssignClassOrderView>(view);
            ((IAssignClassOrderView)data).SchoolClass = null;
            Sign(view);
            // Signed but with no class, the order cannot be published.
            Assert.False(Find<Button>(view, b => b.Text == "Издать").Enabled);

            var combo = Find<ComboBox>(data);
            // Single requires one class titled "1 В" in the list; choosing it turns the publish
            // button on.
            combo.SelectedItem = combo.Items.Cast<DtoSchoolClass>().Single(c => c.Title == "1 В");
            Assert.True(Find<Button>(view, b => b.Text == "Издать").Enabled);
            Publish(view);

            // ClassOrYear of the pupil's list line now names the class the order gave.
            Assert.Equal("1 В", Pupil("Фёдоров").ClassOrYear);
        }

        [Fact]
        public void OrdersPadMakesANameChangeOrderThatRenamesThePupil()
        {
            var pupil = Pupil("Алексеева");
            // The pupil is put in the orders pad directly through the view service; the pad is
            // then found in the main form.
            ViewService.AddStudentsToOrdersPad(new List<IHasId> { pupil });
            var pad = Find<OrdersPadView>((Form)App.Instance.Form);
            var groups = Find<ComboBox>(pad, c => c.Items.Count > 0 && c.Items[0] is global::Contracts.DTO.DtoOrderGroup);
            // With one pupil chosen, only the pupils' order group is offered.
            Assert.Equal(new[] { "Приказы по ученикам" }, groups.Items.Cast<global::Contracts.DTO.DtoOrderGroup>().Select(g => g.Text));
            var types = Find<ComboBox>(pad, c => c.Items.Count > 0 && c.Items[0] is OrderTypeEx);
            // Single: the types' list must hold exactly one name-change type.
            types.SelectedItem = types.Items.Cast<OrderTypeEx>().Single(t => t.Key == OrderType.NameChangeOrder);
            Click(pad, "Создать приказ");

            var view = (BaseOrderView)Active;
            var data = (INameChangeOrderView)Find<NameChangeOrderView>(view);
            // The order's new family starts as the pupil's current one.
            Assert.Equal("Алексеева", data.FioFamily);
            Sign(view);
            data.FioFamily = "Орлова";
            // Signed and with the new family typed, the order still cannot be published; the order
            // number is set next, before publishing.
            Assert.False(Find<Button>(view, b => b.Text == "Издать").Enabled);
            Find<EditDocumentView>(view).Number = "123456";
            Publish(view);

            // Only the family changed: the long form joins the new family with the pupil's
            // unchanged first name and patronymic.
            Assert.Equal("Орлова Ольга Петровна", StudentService.GetStudentListByType(StudentType.InOu).Single(p => p.Id == pupil.Id).Fio.LongFio);
        }

        [Fact]
        public void LeaveOuOrderTakesThePupilOutAndTheOrderListCancelsAndAnnulsIt()
        {
            var view = NewStudentOrder("Григорьев", "О выбытии из ОУ");
            var data = Find<LeaveOuOrderView>(view);
            Sign(view);
            Assert.False(Find<Button>(view, b => b.Text == "Издать").Enabled);
            // Picks the first entry of the first combo with nothing selected; afterwards both
            // combos' texts must be the two asserted next, in control order.
            Find<ComboBox>(data, c => c.SelectedIndex < 0).SelectedIndex = 0;
            Assert.Equal(new[] {"Смена места жительства", "Муниципальное ОУ"}, data.Controls.OfType<ComboBox>().Select(c => c.Text));
            Publish(view);
            // Having left, the pupil is no longer in the OU's list, so Pupil gives null.
            Assert.Null(Pupil("Григорьев"));
            // His is the last leaving order: the reports' tests publish one too.
            long id = ((IOrderService)Start()["OrderService"]).GetOrderListByPeriod(DateTime.MinValue, DateTime.MaxValue)
                .Where(o => o.OrderType.Key == OrderType.LeaveOuOrder).Max(o => o.Id);

            // The order list opens as the active document; its grid is searched for the leaving
            // order's row by id.
            Command<OrderListCommand>().Run();
            var list = Active;
            var grid = Find<BODataGridView>(list);
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => ((DtoOrderInfo)r.DataBoundItem).Id == id);
            var leaveInfo = (DtoOrderInfo)row.DataBoundItem;
            grid.ClearSelection();
            row.Selected = true;
            // The row's "Отменить" item opens a new order that cancels the selected one.
            grid.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Отменить").PerformClick();
            var cancel = (BaseOrderView)Active;
            var cancellor = Find<OrderCancelOrderView>(cancel);
            Sign(cancel);
            ((IOrderCancelOrderView)cancellor).CancellorFamily = "Петрова";
            ((IOrderCancelOrderView)cancellor).CancellorName = "Ольга";
            // The print form must hold a line naming the cancelled order by its number, its date
            // in dd.MM.yyyy form and its title; Publish returns the form's lines.
            Assert.Contains(string.Format("Отменить приказ № {0} от {1:dd.MM.yyyy} «О выбытии из ОУ»", leaveInfo.Number, leaveInfo.Date), Publish(cancel));

            var orders = ((IOrderService)Start()["OrderService"]).GetOrderListByPeriod(DateTime.MinValue, DateTime.MaxValue);
            var leave = orders.Single(o => o.Id == id);
            // The leaving order stays in the server's list, marked as cancelled.
            Assert.True(leave.IsCanceled);

            // The list is opened again and its grid found anew rather than reusing the earlier
            // reference.
            ViewService.ShowDocument("OrderListView", null);
            grid = Find<BODataGridView>(Active);
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().Single(r => ((DtoOrderInfo)r.DataBoundItem).Id == leave.Id).Selected = true;
            // Annulling asks for confirmation; the handler answers Yes.
            WithDialogs(() => { grid.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Аннулировать").PerformClick(); return 0; },
                form => form.DialogResult = DialogResult.Yes);
            // Unlike cancelling, annulling removes the order from the server's list.
            Assert.DoesNotContain(((IOrderService)Start()["OrderService"]).GetOrderListByPeriod(DateTime.MinValue, DateTime.MaxValue), o => o.Id == leave.Id);
        }

        [Fact]
        public void OrdersPadWithNoOneChosenMakesAnArbitraryOrderThatPrintsTheOuItsTitleTextAndSigner()
        {
            Command<ShowOrdersPadViewCommand>().Run();
            var pad = Find<OrdersPadView>((Form)App.Instance.Form);
            // Clears the pad's chosen people, so the order is made for no one.
            Click(pad, "Очистить");
            var groups = Find<ComboBox>(pad, c => c.Items.Count > 0 && c.Items[0] is global::Contracts.DTO.DtoOrderGroup);
            groups.SelectedItem = groups.Items.Cast<global::Contracts.DTO.DtoOrderGroup>().Single(g => g.Text == "Остальные");
            var types = Find<ComboBox>(pad, c => c.Items.Count > 0 && c.Items[0] is OrderTypeEx);
            // With no one chosen, the "Остальные" group holds the arbitrary order only.
            Assert.Equal(new[] { "Произвольный приказ" }, types.Items.Cast<OrderTypeEx>().Select(t => t.Text));
            types.SelectedIndex = 0;
            // Creating is possible with a type chosen and nobody in the pad.
            Assert.True(Find<Button>(pad, b => b.Text == "Создать приказ").Enabled);
            Click(pad, "Создать приказ");

            var view = (BaseOrderView)Active;
            var signers = Find<ComboBox>(view, c => c.Items.Count > 0 && c.Items[0] is global::Contracts.DTO.Orders.DtoSigner);
            // Signers are shown as post then family, in the order the combo lists them.
            Assert.Equal(new[] { "Директор Петрова", "Учитель Сидоров", "Учитель Волкова" },
                signers.Items.Cast<global::Contracts.DTO.Orders.DtoSigner>().Select(s => s.JobName + " " + s.Fio.Family));
            Sign(view);
            ((IArbitraryOrderView)Find<ArbitraryOrderView>(view)).Title = "Об экскурсии";
            // The newline splits the text into two printed lines.
            Find<RichTextBox>(view).Text = "Провести экскурсию в музей.\nОтветственный Сидоров М.И.";
            var lines = Publish(view);

            // Empty lines and those starting with a space are dropped; what remains must be the
            // OU's full name, the title, the two text lines and the signer line, in this order.
            Assert.Equal(new[] { "Муниципальное общеобразовательное учреждение \"Средняя общеобразовательная школа № 1\"", "Об экскурсии",
                "Провести экскурсию в музей.", "Ответственный Сидоров М.И.", "Подписывает: Директор Петрова О.Н." },
                lines.Where(l => l.Length > 0 && !l.StartsWith(" ")));
            // The published order is found in the server's list by its type.
            Assert.Contains(((IOrderService)Start()["OrderService"]).GetOrderListByPeriod(DateTime.MinValue, DateTime.MaxValue),
                o => o.OrderType.Key == OrderType.ArbitraryOrder);
        }

        [Fact]
        public void ArbitraryWorkerOrderFromTheWorkersMenuIsPublished()
        {
            // Opened from the teachers' node of the workers' pad.
            var view = WorkerOrder("Учитель", "Волкова", "Произвольный приказ по сотрудникам");
            Sign(view);
            ((IArbitraryOrderView)Find<ArbitraryOrderView>(view)).Title = "О тарификации";
            var lines = Publish(view);

            Assert.Contains("О тарификации", lines);
            // The print names the worker by full name somewhere within a line.
            Assert.Contains(lines, l => l.Contains("Волкова Татьяна Павловна"));
            Assert.Contains(((IOrderService)Start()["OrderService"]).GetOrderListByPeriod(DateTime.MinValue, DateTime.MaxValue),
                o => o.OrderType.Key == OrderType.ArbitraryWorkerOrder);
            // 7003 is the worker's id; the order must also appear among the orders on his card.
            Assert.Contains(((IWorkerService)Start()["WorkerService"]).GetWorkerCard(7003, DateTime.Now).Orders,
                o => o.OrderType.Key == OrderType.ArbitraryWorkerOrder);
        }

        [Fact]
        public void OrderListChangesAnOrdersNumberToTheTypedOne()
        {
            var orders = (IOrderService)Start()["OrderService"];
            // Made and published through the service directly, for no one, so the test has an
            // order of known id in the list.
            var order = orders.PublishOrder(orders.GetEmptyOrder(OrderType.ArbitraryOrder, new List<IHasId>()));
            ViewService.ShowDocument("OrderListView", null);
            var grid = Find<BODataGridView>(Active);
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().Single(r => ((DtoOrderInfo)r.DataBoundItem).Id == order.Id).Selected = true;
            // The row's "Изменить номер приказа" item opens a dialog; the handler types 15 into it
            // and clicks OK.
            WithDialogs(() => { grid.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Изменить номер приказа").PerformClick(); return 0; },
                form =>
                {
                    ((IEditOrderNumberView)Find<EditOrderNumberView>(form)).Number = "15";
                    Click(form, "OK");
                });

            // The stored number carries a prefix: typing 15 gives "П-15".
            Assert.Equal("П-15", orders.Get(order.Id).OrderInfo.Number);
        }

        /// <summary>
        /// The pupil's order that takes a council decision: its number box lies within the decision's
        /// view; the decision filled, the order signed and published.
        /// </summary>
        private static void PublishWithCouncilDecision(string family, string orderText)
        {
            var view = NewStudentOrder(family, orderText);
            var council = Find<CouncilDecisionView>(view);
            var number = Find<TextBox>(council);
            // The number box must lie wholly inside the decision view's client area.
            Assert.True(council.ClientRectangle.Contains(number.Bounds));
            Sign(view);
            ((ICouncilDecisionView)council).DecisionDate = new DateTime(2027, 5, 25);
            number.Text = "7";
            Publish(view);
        }

        [Fact]
        public void MoveToNextClassOrderTakesTheCouncilDecisionAndPutsThePupilInTheNextGradesClass()
        {
            PublishWithCouncilDecision("Яковлев", "О переводе в следующий класс");
            Assert.Equal("4 В", Pupil("Яковлев").ClassOrYear);
        }

        [Fact]
        public void TrialMoveToNextClassOrderTakesTheCouncilDecisionAndPutsThePupilInTheNextGradesClass()
        {
            // The trial move ends in the same class as the plain move to the next class does.
            PublishWithCouncilDecision("Миронова", "Об условном переводе");
            Assert.Equal("4 В", Pupil("Миронова").ClassOrYear);
        }

        [Fact]
        public void BusinessTripOrderFromTheWorkersMenuIsPublished()
        {
            var view = WorkerOrder("Учитель", "Сидоров", "О командировке");
            var data = (IWorkerBusinessTripOrderView)Find<WorkerBusinessTripOrderView>(view);
            Sign(view);
            // Without a destination and dates the trip order cannot be published.
            Assert.False(Find<Button>(view, b => b.Text == "Издать").Enabled);
            data.Destination = "Тверь";
            data.StartDate = new DateTime(2026, 12, 14);
            // An end before the start makes a trip of one day on the end's date.
            data.EndDate = new DateTime(2026, 12, 12);
            // Setting an end before the start moved the start back to the end: a start on the 14th
            // with an end on the 12th becomes a one-day trip on the 12th.
            Assert.Equal(new DateTime(2026, 12, 12), data.StartDate);
            Assert.Equal(1, data.Length);
            Publish(view);

            Assert.Contains(((IOrderService)Start()["OrderService"]).GetOrderListByPeriod(DateTime.MinValue, DateTime.MaxValue),
                o => o.OrderType.Key == OrderType.BusinessTripOrder);
        }

        // The orders that put a worker on a post (stavka), made in the orders' own OU (Филиал школы № 1),
        // whose workers no other test counts.
        private const long StavkaOu = 104;
        /// <summary>
        /// Ids of workers of that OU, used to read their posts and cards back after publishing.
        /// </summary>
        private const long Novikova = 7101, Orlov = 7102, Zaitsev = 7103;

        private static IWorkerService WorkerService
        {
            get { return (IWorkerService)Start()["WorkerService"]; }
        }

        /// <summary>
        /// The workers pad's node chosen, the worker chosen in its list, his "Приказы" item opened and
        /// the order type's item clicked.
        /// </summary>
        internal static BaseOrderView WorkerOrder(string nodeText, string family, string orderText)
        {
            Command<ShowWorkersPadCommand>().Run();
            var tree = Find<TreeView>(Find<WorkersPadView>((Form)App.Instance.Form));
            // Root nodes and their direct children are searched, and the first whose text starts
            // with nodeText is taken, so a post's name matches its node whatever text follows it.
            var node = tree.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>()))
                .First(n => n.Text.StartsWith(nodeText));
            typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0) });
            var grid = Find<BODataGridView>(Active);
            grid.ClearSelection();
            // First, not Single: the first row with that family is taken.
            grid.Rows.Cast<DataGridViewRow>().First(r => ((DtoWorkerGridItem)r.DataBoundItem).Fio.Family == family).Selected = true;
            var orders = (ToolStripMenuItem)grid.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Приказы");
            typeof(ToolStripDropDownItem).GetMethod("OnDropDownShow", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(orders, new object[] { EventArgs.Empty });
            orders.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == orderText).PerformClick();
            return (BaseOrderView)Active;
        }

        /// <summary>Every open document closed unsaved.</summary>
        internal static void CloseDocuments()
        {
            // The same loop as KindersTests.Dispose: IsDirty is cleared so each close finds
            // nothing to save, until no document is active.
            while (ViewService.ActiveDocumentView != null)
            {
                var document = ViewService.ActiveDocumentView.Document as global::GUI.Core.Documents.IEditableDocument;
                if (document != null) document.IsDirty = false;
                ViewService.CloseActiveDocument();
            }
        }

        /// <summary>
        /// In the orders' own OU: the worker's order opened (WorkerOrder), filled by the test; the
        /// OU given back after.
        /// </summary>
        private static void WithStavkaOrder(string nodeText, string family, string orderText, Action<BaseOrderView> fill)
        {
            // The OU is recorded before switching, so the finally block can return to it.
            var startOu = ContextService.OuId;
            ContextService.ChangeOu(StavkaOu);
            try
            {
                // The order opens in the switched OU, and fill does the test's work on it there.
                fill(WorkerOrder(nodeText, family, orderText));
            }
            finally
            {
                // The finally block runs even when an assertion in fill fails, so the next test
                // finds no open documents and the original OU; documents are closed before the OU
                // changes back.
                CloseDocuments();
                ContextService.ChangeOu(startOu);
            }
        }

        private static void ChooseJob(ComboBox comboBox, string position)
        {
            // Single requires exactly one job with that position in the combo.
            comboBox.SelectedItem = comboBox.Items.Cast<DtoJob>().Single(j => j.Position == position);
        }

        [Fact]
        public void JobGrantedOrderFromTheNewWorkersListGivesHimThePost()
        {
            WithStavkaOrder("Новые работники", "Новикова", "О приёме на работу", view =>
            {
                var editor = Find<EditStavkaView>(Find<JobGrantedOrderView>(view));
                Sign(view);
                // With no job chosen the stavka editor shows one required-field error and
                // publishing is off.
                Assert.False(Find<Button>(view, b => b.Text == "Издать").Enabled);
                Assert.Equal(new[] { "Поле должно быть заполнено" }, WorkersTests.Errors(editor));

                ChooseJob(Find<ComboBox>(editor, c => c.Items.Count > 0 && c.Items[0] is DtoJob), "Секретарь");
                // Choosing the post clears the editor's errors.
                Assert.Empty(WorkersTests.Errors(editor));
                Publish(view);
            });

            // The worker must have exactly one open post, the one just given.
            Assert.Equal("Секретарь", WorkerService.GetWorkerOpenStavks(Novikova, DateTime.Now).Single().JobPosition);
            Assert.Contains(WorkerService.GetWorkerCard(Novikova, DateTime.Now).Orders, o => o.OrderType.Key == OrderType.JobGrantedOrder);
        }

        [Fact]
        public void DirectorGrantedOrderOffersOnlyTheDirectorsPostAndMakesHimDirector()
        {
            WithStavkaOrder("Новые работники", "Орлов", "О назначении директора", view =>
            {
                var jobs = Find<ComboBox>(Find<DirectorGrantedOrderView>(view), c => c.Items.Count > 0 && c.Items[0] is DtoJob);
                // The director's order lists only the director's post and preselects it, so no
                // choice is needed before signing.
                Assert.Equal(new[] { "Директор" }, jobs.Items.Cast<DtoJob>().Select(j => j.Position));
                Assert.Equal("Директор", ((DtoJob)jobs.SelectedItem).Position);
                Sign(view);
                Publish(view);
            });

            // The worker's one open post has the job id DtoJob.DirectorJobId.
            Assert.Equal(DtoJob.DirectorJobId, WorkerService.GetWorkerOpenStavks(Orlov, DateTime.Now).Single().Job.Id);
        }

        [Fact]
        public void JobSwitchOrderBringsTheOldPostsTermsOverAndMovesHimToTheOtherPost()
        {
            WithStavkaOrder("Учитель", "Зайцев", "О переводе на другую должность", view =>
            {
                var data = Find<JobSwitchOrderView>(view);
                IJobSwitchOrderView switchView = data;
                Sign(view);
                Assert.False(Find<Button>(view, b => b.Text == "Издать").Enabled);
                // JobType stays null until an old post is chosen.
                Assert.Null(switchView.JobType);

                var old = Find<ComboBox>(data, c => c.Items.Count > 0 && c.Items[0] is DtoStavka);
                // Choosing the first old post sets the kind of job from it, Primary, but leaves
                // the new job empty.
                old.SelectedIndex = 0;
                Assert.Equal(JobType.Primary, switchView.JobType.Key);
                Assert.Null(switchView.Job);
                // The first switch type of the combo whose items are JobCharacter values.
                switchView.SwitchType = Find<ComboBox>(data, c => c.Items.Count > 0 && c.Items[0] is JobCharacter).Items.Cast<JobCharacter>().First();
                ChooseJob(Find<ComboBox>(data, c => c.Items.Count > 0 && c.Items[0] is DtoJob), "Заместитель директора");
                Publish(view);
            });

            var stavka = WorkerService.GetWorkerOpenStavks(Zaitsev, DateTime.Now).Single();
            Assert.Equal("Заместитель директора", stavka.JobPosition);
            // The post's share of 1 came over from the old post.
            Assert.Equal(1, stavka.StavkaPercent);
        }

        [Fact]
        public void AJobSwitchOrderMadeAlreadyOffersOnlyItsOldPostAndKeepsItsNewTermsWhenItIsChosen()
        {
            // Start() is called so the application context exists; the view is then built
            // directly, not through a command.
            Start();
            var old = new DtoStavka { Id = 1, Department = "Начальная школа", StavkaPercent = 1 };
            var view = new JobSwitchOrderView();
            // An order already made is loaded: its old post and its new terms, another department
            // and half a share.
            view.Document.LoadDocument(new global::Contracts.DTO.Orders.DtoJobSwitchOrder
                { OldStavka = old, Stavka = new DtoStavka { Department = "Старшая школа", StavkaPercent = 0.5 } });
            var oldPosts = Find<ComboBox>(view, c => c.Items.Count > 0 && c.Items[0] is DtoStavka);
            // The old posts' list holds the loaded old post alone.
            Assert.Equal(new[] { old }, oldPosts.Items.Cast<DtoStavka>());

            // Choosing the old post keeps the order's new department and 0.5 share rather than the
            // old post's department and share of 1.
            oldPosts.SelectedIndex = 0;
            Assert.Equal("Старшая школа", ((IJobSwitchOrderView)view).Department);
            Assert.Equal(0.5, ((IJobSwitchOrderView)view).StavkaPercent);
        }

        [Fact]
        public void StavkaEditorIsNotDirtyForSpacesOrAnEmptyFieldOfAStavkaThatHadNone()
        {
            Start();
            var editor = new EditStavkaView();
            editor.Document.LoadDocument(new DtoStavka { StavkaPercent = 1, Department = "Начальная школа" });
            IEditStavkaView view = editor;
            // Surrounding spaces do not count as a change: trimmed, the text equals the loaded
            // department, so the document stays clean.
            view.Department = " Начальная школа ";
            Assert.False(editor.Document.IsDirty);
            // A different department makes the document dirty.
            view.Department = "Кафедра";
            Assert.True(editor.Document.IsDirty);
        }

        [Fact]
        public void ANewOrderTakesTheNextNumberAndATakenNumberIsRefusedWithTheOrderLeftOpen()
        {
            var first = NewStudentOrder("Захарова", "О переводе на экстернат");
            Sign(first);
            ((IChangeToExternatSTOrderView)Find<ChangeToExternatSTOrderView>(first)).Person = "Захаров И.П.";
            // The number proposed for the first order, read before publishing; it must be digits
            // only for int.Parse below.
            var number = ((IOrderInfoView)first).Number;
            Publish(first);

            var second = NewStudentOrder("Захарова", "О переводе на экстернат");
            // The next order is offered the following number: if the first got 12, the second
            // shows 13.
            Assert.Equal((int.Parse(number) + 1).ToString(), ((IOrderInfoView)second).Number);
            Sign(second);
            ((IChangeToExternatSTOrderView)Find<ChangeToExternatSTOrderView>(second)).Person = "Захаров И.П.";
            ((IOrderInfoView)second).Number = number;
            // Publishing with the taken number brings up a dialog, answered with Cancel.
            WithDialogs(() => { Click(second, "Издать"); return 0; }, form => form.DialogResult = DialogResult.Cancel);

            // Refused, the order stays the active document, still open for correcting.
            Assert.Same(second, Active);
            // The error list names the number with the prefix "У-", for example "У-12".
            Assert.Contains("Номер приказа У-" + number + " уже занят", Find<ListBox>(second).Items.Cast<string>());
        }

        // The other student orders: each on its own pupil of the data file.

        private static string Error(EditableDocumentView view, Control field)
        {
            // The ErrorProvider is read from EditableDocumentView's private field, and GetError
            // gives the text marked beside the one control.
            return ((ErrorProvider)typeof(EditableDocumentView).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).GetError(field);
        }

        private static string[] ClassTitles(ComboBox combo)
        {
            // Titles in the combo's own order, for comparing with expected arrays.
            return combo.Items.Cast<DtoSchoolClass>().Select(c => c.Title).ToArray();
        }

        [Fact]
        public void EnterOldOrderBringsAPupilWhoLeftBackIntoTheOu()
        {
            // Opened from the list of pupils who left the OU, StudentType.NoOu.
            var view = NewStudentOrder("Комарова", "О зачислении в ОУ (переводом)", StudentType.NoOu);
            var data = Find<EnterOldOrderView>(view);
            var whereFrom = Find<ComboBox>(data);
            Sign(view);
            // Signed with no school chosen, the where-from field carries the required-field error
            // and publishing is off.
            Assert.Equal("Поле должно быть заполнено", Error(data, whereFrom));
            Assert.False(Find<Button>(view, b => b.Text == "Издать").Enabled);

            whereFrom.SelectedIndex = 0;
            ((IEnterOldOrderView)data).WhereFromAddress = "г. Тверь, Школа № 5";
            Publish(view);

            // Back in the OU's list, the pupil's line is marked grey, and he is gone from the
            // leavers' list.
            Assert.True(Pupil("Комарова").IsGrey);
            Assert.DoesNotContain(StudentService.GetStudentListByType(StudentType.NoOu), p => p.Fio.Family == "Комарова");
        }

        [Fact]
        public void MoveToParallelClassOrderOffersTheGradesOtherClassesAndMovesThePupil()
        {
            var view = NewStudentOrder("Тихонов", "О переводе в параллельный класс");
            var data = Find<MoveToParallelClassOrderView>(view);
            var classes = Find<ComboBox>(data);
            Sign(view);
            // Only the other classes of the pupil's grade are offered; index 1 below picks "1 Г".
            Assert.Equal(new[] { "1 А", "1 Г" }, ClassTitles(classes));
            Assert.False(Find<Button>(view, b => b.Text == "Издать").Enabled);

            classes.SelectedIndex = 1;
            Publish(view);

            Assert.Equal("1 Г", Pupil("Тихонов").ClassOrYear);
        }

        [Fact]
        public void MoveToOtherClassOrderOffersTheYearsClassesButHisAndMovesThePupil()
        {
            var view = NewStudentOrder("Белова", "О переводе в другой класс");
            var data = Find<MoveToOtherClassOrderView>(view);
            var classes = Find<ComboBox>(data);
            Sign(view);
            // Classes of another grade are offered, while "1 Г" is left out.
            Assert.Contains("5 Б", ClassTitles(classes));
            Assert.DoesNotContain("1 Г", ClassTitles(classes));

            ((IMoveToOtherClassOrderView)data).SchoolClass = classes.Items.Cast<DtoSchoolClass>().Single(c => c.Title == "1 В");
            ((IMoveToOtherClassOrderView)data).Reason = "Заявление родителей";
            Publish(view);

            Assert.Equal("1 В", Pupil("Белова").ClassOrYear);
        }

        [Fact]
        public void ChangeToDefaultStudyTypeOrderTakesThePupilOffExternatIntoTheChosenClass()
        {
            // The pupil is first moved to external study, so the return order has that study to
            // end.
            var externat = NewStudentOrder("Соловьёв", "О переводе на экстернат");
            Sign(externat);
            ((IChangeToExternatSTOrderView)Find<ChangeToExternatSTOrderView>(externat)).Person = "Соловьёва Е.В.";
            Publish(externat);
            // The externat order moved him into the externat list.
            Assert.Contains(StudentService.GetStudentListByType(StudentType.Externat), p => p.Fio.Family == "Соловьёв");

            var view = NewStudentOrder("Соловьёв", "О переводе на обычное обучение");
            var data = Find<ChangeToDefaultSTOrderView>(view);
            var classes = Find<ComboBox>(data);
            Sign(view);
            // The class is required and starts unset, so its combo carries the error.
            Assert.Equal("Поле должно быть заполнено", Error(data, classes));
            Assert.False(Find<Button>(view, b => b.Text == "Издать").Enabled);

            classes.SelectedItem = classes.Items.Cast<DtoSchoolClass>().Single(c => c.Title == "1 Г");
            Publish(view);

            Assert.Equal("1 Г", Pupil("Соловьёв").ClassOrYear);
            // Back in a class, the pupil has left the externat list.
            Assert.DoesNotContain(StudentService.GetStudentListByType(StudentType.Externat), p => p.Fio.Family == "Соловьёв");
        }

        [Fact]
        public void ChangeToDefaultStudyTypeOrderSuggestsThePupilsOwnClass()
        {
            var family = NewStudentOrder("Белова", "О переводе на семейное обучение");
            Sign(family);
            ((IChangeToFamilySTOrderView)Find<ChangeToFamilySTOrderView>(family)).Person = "Белова И.С.";
            Publish(family);
            Assert.Contains(StudentService.GetStudentListByType(StudentType.FamilyStudy), p => p.Fio.Family == "Белова");

            var view = NewStudentOrder("Белова", "О переводе на обычное обучение");
            Sign(view);
            // The return order proposes the class of the pupil's list line, so it can be published
            // without choosing one.
            Assert.Equal(Pupil("Белова").ClassOrYear, ((IChangeToDefaultSTOrderView)Find<ChangeToDefaultSTOrderView>(view)).SchoolClass.Title);
            Assert.True(Find<Button>(view, b => b.Text == "Издать").Enabled);
        }

        [Fact]
        public void StudentBonusOrderPutsAnAwardOnThePupilsCard()
        {
            var view = NewStudentOrder("Егорова", "О поощрении учеников");
            var data = (IStudentBonusOrderView)Find<StudentBonusOrderView>(view);
            Sign(view);
            data.BonusType = new StudentBonusType("Грамота");
            // A motivation of spaces only counts as empty, so publishing stays off.
            data.Motivation = "   ";
            Assert.False(Find<Button>(view, b => b.Text == "Издать").Enabled);

            data.Motivation = "За победу в олимпиаде";
            data.Reason = "Представление классного руководителя";
            Publish(view);

            // Single: exactly one award on the pupil's card.
            var award = StudentService.GetStudentCard(Pupil("Егорова").Id).Awards.Single();
            // Name, reason, giver and the created-by-order flag are compared as one array.
            Assert.Equal(new object[] { "Грамота", "Представление классного руководителя", "Школа № 1", true },
                new object[] { award.Name, award.Reason, award.GivenBy, award.CreatedByOrder });
        }
    }
}

namespace Tests.GUI
{
    /// <summary>
    /// The worker orders made from a worker's context menu in the pad of "Гимназия № 2" (whose
    /// workers no other test counts): job and director cancelled, vacation, bonus and attestation,
    /// published, and what each does to the worker.
    /// </summary>
    [Collection("Spring context")]
    public class WorkerOrdersTests : IDisposable
    {
        /// <summary>
        /// The gymnasium's OU id; the constructor switches to it for each test.
        /// </summary>
        private const long Gymnasium = 102;
        private readonly long startOu;

        /// <summary>
        /// xUnit builds a new instance for each test, so this switch and Dispose's return bracket
        /// every test.
        /// </summary>
        public WorkerOrdersTests()
        {
            startOu = ContextService.OuId;
            ContextService.ChangeOu(Gymnasium);
        }

        public void Dispose()
        {
            // Open documents are closed unsaved before the OU switches back.
            OrdersTests.CloseDocuments();
            ContextService.ChangeOu(startOu);
        }

        private static IViewService ViewService
        {
            get { return (IViewService)Start()["ViewService"]; }
        }

        private static IWorkerService WorkerService
        {
            get { return (IWorkerService)Start()["WorkerService"]; }
        }

        /// <summary>The worker chosen in the pad's list of his post, his "Приказы" item opened, the order type's item clicked.</summary>
        private static BaseOrderView NewWorkerOrder(string post, string family, string orderText)
        {
            // Reuses OrdersTests.WorkerOrder, then picks the first signer as OrdersTests.Sign
            // does.
            var view = OrdersTests.WorkerOrder(post, family, orderText);
            Find<ComboBox>(view, c => c.Items.Count > 0 && c.Items[0] is global::Contracts.DTO.Orders.DtoSigner).SelectedIndex = 0;
            return view;
        }

        private static Button PublishButton(BaseOrderView view)
        {
            return Find<Button>(view, b => b.Text == "Издать");
        }

        private static void Publish(BaseOrderView view)
        {
            // Unlike OrdersTests.Publish, the print lines are not kept; any dialog shown gets OK.
            WithDialogs(() => { PublishButton(view).PerformClick(); return 0; }, form => form.DialogResult = DialogResult.OK);
        }

        /// <summary>The error the data view marks beside its control.</summary>
        private static string Error(EditableDocumentView data, Control control)
        {
            var provider = (ErrorProvider)typeof(EditableDocumentView)
                .GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(data);
            return provider.GetError(control);
        }

        private static long WorkerId(string family)
        {
            // Single: exactly one current worker must have that family.
            return WorkerService.GetWorkers().Single(w => w.Fio.Family == family).WorkerId;
        }

        /// <summary>The order list's cell of the worker's line.</summary>
        private static DataGridViewCell Cell(BaseOrderView view, string column)
        {
            // Row 0: the order was opened for one worker, so his line is the first.
            return Find<BODataGridView>(view).Rows[0].Cells[column];
        }

        [Fact]
        public void JobCancelledOrderEndsTheTeachersPostAndDismissesHim()
        {
            var id = WorkerId("Орлов");
            var view = NewWorkerOrder("Учитель", "Орлов", "Об увольнении");
            var data = Find<JobCancelledOrderView>(view);
            // The dismissal order names the post it ends.
            Assert.Equal("Учитель", ((IJobCancelledOrderView)data).Stavka);
            // Without the end date and reason, publishing is off.
            Assert.False(PublishButton(view).Enabled);

            ((IJobCancelledOrderView)data).CancelledDate = new DateTime(2026, 12, 31);
            ((IJobCancelledOrderView)data).Reason = "по собственному желанию";
            Assert.True(PublishButton(view).Enabled);
            Publish(view);

            Assert.Contains(WorkerService.GetOldWorkers(), w => w.Id == id);
            // No open post is left a day after the end date.
            Assert.Empty(WorkerService.GetWorkerOpenStavks(id, new DateTime(2027, 1, 1)));
            // Single: exactly one dismissal order on his card.
            var info = WorkerService.GetWorkerCard(id, DateTime.Now).Orders.Single(o => o.OrderType.Key == OrderType.JobCancelledOrder);

            // Opened for editing, the order still names the post it ended, and may be saved.
            ViewService.ShowOrder(((IOrderService)Start()["OrderService"]).Get(info.Id), OrderViewMode.Edit);
            var edited = (BaseOrderView)Active;
            Assert.Equal("Учитель", ((IJobCancelledOrderView)Find<JobCancelledOrderView>(edited)).Stavka);
            // In edit mode the button reads "Сохранить изменения" and is on as soon as the order
            // is loaded.
            Assert.True(Find<Button>(edited, b => b.Text == "Сохранить изменения").Enabled);
        }

        [Fact]
        public void DirectorCancelledOrderEndsTheDirectorship()
        {
            var view = NewWorkerOrder("Директор", "Никитина", "Об освобождении директора");
            var data = Find<DirectorCancelledOrderView>(view);
            Assert.False(PublishButton(view).Enabled);
            ((IDirectorCancelledOrderView)data).CancelledDate = new DateTime(2026, 12, 31);
            ((IDirectorCancelledOrderView)data).Reason = "истечение срока договора";
            Publish(view);

            // With the director dismissed, no job titled director is left in the jobs tree.
            Assert.DoesNotContain(WorkerService.GetWorkersSummary().JobsTreeItems, j => j.JobTitle == "Директор");
            Assert.Contains(WorkerService.GetOldWorkers(), w => w.Fio.Family == "Никитина");
        }

        [Fact]
        public void DirectorCancelledOrderOfAWorkerWhoIsNoDirectorIsRefused()
        {
            var view = NewWorkerOrder("Учитель", "Морозов", "Об освобождении директора");
            var data = (IDirectorCancelledOrderView)Find<DirectorCancelledOrderView>(view);
            data.CancelledDate = new DateTime(2026, 12, 31);
            data.Reason = "истечение срока договора";
            // Publishing is tried although the worker holds no director's post; any dialog gets
            // OK.
            WithDialogs(() => { PublishButton(view).PerformClick(); return 0; }, form => form.DialogResult = DialogResult.OK);

            // Publishing is refused: the order stays active with the error in its list, and the
            // worker stays among current workers.
            Assert.Same(view, Active);
            Assert.Contains("Морозов Андрей Викторович не занимает должность, которую прекращает приказ", Find<ListBox>(view).Items.Cast<string>());
            Assert.Contains(WorkerService.GetWorkers(), w => w.Fio.Family == "Морозов");
        }

        [Fact]
        public void VacationOrderPutsTheVacationOnTheCard()
        {
            var id = WorkerId("Белова");
            var view = NewWorkerOrder("Учитель", "Белова", "Об отпуске");
            var data = Find<VacationOrderView>(view);
            var type = Find<ComboBox>(data);
            // The label starting with "дни" carries the errors of the workers' lines.
            var workers = Find<Label>(data, l => l.Text.StartsWith("дни"));
            type.SelectedItem = type.Items.Cast<VacationType>().Single(t => t.Text == "Ежегодный");
            // The worker's line has no work period yet, so its error names the worker and the
            // period.
            Assert.Contains("Белова Анна Викторовна: Неверно задан период работы", Error(data, workers));
            Assert.False(PublishButton(view).Enabled);

            Cell(view, "WorkBeginDate").Value = new DateTime(2025, 9, 1);
            Cell(view, "WorkEndDate").Value = new DateTime(2026, 8, 31);
            // Work period and the vacation's start fill the line, which enables publishing.
            Cell(view, "VacationBeginDate").Value = new DateTime(2027, 7, 1);
            Assert.True(PublishButton(view).Enabled);
            Publish(view);

            var vacation = WorkerService.GetWorkerCard(id, DateTime.Now).Vacations.Single();
            // An annual vacation of 28 days starting on the 1st ends on the 28th, the start day
            // counted as one of the days.
            Assert.Equal(new DateTime(2027, 7, 28), vacation.VacationDateEnd);
            Assert.Equal(28, vacation.MainVacationDays);
        }

        [Fact]
        public void WorkerBonusOrderPutsTheBonusOnTheCard()
        {
            var id = WorkerId("Белова");
            var view = NewWorkerOrder("Учитель", "Белова", "О поощрении сотрудников");
            var data = (IWorkerBonusOrderView)Find<WorkerBonusOrderView>(view);
            var dataView = Find<WorkerBonusOrderView>(view);
            var motiv = Find<TextBox>(dataView);
            data.BonusType = new WorkerBonusType("Премия");
            // Choosing a bonus type alone leaves the motivation box marked as required.
            Assert.Equal("Поле должно быть заполнено", Error(dataView, motiv));
            Assert.False(PublishButton(view).Enabled);

            data.Motiv = "за подготовку олимпиады";
            data.Reason = "решение педсовета";
            // The sum is set in the worker's grid line.
            Cell(view, "Sum").Value = 1500d;
            Publish(view);

            // Found by its motivation, since the card may hold other bonuses.
            var bonus = WorkerService.GetWorkerCard(id, DateTime.Now).Bonuses.Single(b => b.BonusMotiv == "за подготовку олимпиады");
            Assert.Equal(1500d, bonus.BonusSumm);
            Assert.True(bonus.CreatedByOrder);
        }

        [Fact]
        public void AttestationFinishedOrderNeedsEachWorkersRatingAndGivesItToHisPosts()
        {
            var id = WorkerId("Белова");
            var view = NewWorkerOrder("Учитель", "Белова", "Об аттестации");
            var data = (IAttestationFinishedOrder)Find<AttestationFinishedOrderView>(view);
            data.QualificationType = new QualificationType("высшая");
            data.AttestationDate = new DateTime(2026, 12, 10);
            // Grid validation lists one error for the worker line that lacks a rating.
            Assert.Equal(new[] { "Белова Анна Викторовна: Не заполнен разряд" }, data.GridValidation().GetAllErrors());
            Assert.False(PublishButton(view).Enabled);

            // Setting the rating in the line enables publishing.
            Cell(view, "WorkerRating").Value = new WorkerRating("высшая категория");
            Assert.True(PublishButton(view).Enabled);
            Publish(view);

            var attestation = WorkerService.GetWorkerCard(id, DateTime.Now).Attestations.Single();
            Assert.Equal(new DateTime(2026, 12, 10), attestation.AttestationDate);
            Assert.Equal("высшая категория", attestation.Rating.Text);
            // The rating also goes to the worker's one open post.
            Assert.Equal("высшая категория", WorkerService.GetWorkerOpenStavks(id, DateTime.Now).Single().Rating.Text);
        }
    }
}
