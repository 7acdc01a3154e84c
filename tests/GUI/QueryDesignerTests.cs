/*
 * Exercises the query designer through its pad, its diagram view, saved diagrams and query
 * results, with services taken from the context on every use. NewDesigner opens an empty designer
 * and adds shapes, named by aliases such as У1 and О1. The helpers reach the controls the way a
 * user does: double-clicking rows opens filter dialogs, which WithDialogs plays; toolbar events
 * and key presses go through reflection; and the canvas menu is read from a private field after a
 * right-click. Run starts a query and pumps messages until the result view's first toolbar button
 * is disabled, then returns the grid's table.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Contracts.QueryDesigner;
using Contracts.Services;
using GUI.Core.Commands;
using GUI.Core.QueryDesigner.Pad;
using GUI.Core.QueryDesigner.Windows;
using GUI.Core.QueryDesigner.Windows.UI;
using GUI.Core.Services;
using Spring.WinForms;
using VelneLin.NullableControls.Windows;
using Xunit;

namespace Tests.GUI
{
    /// <summary>
    /// The query designer as the program joins it: the diagrams pad, the designer on the graph
    /// library's stand-in, its filters, saved diagrams and a query run on the server stand-in.
    /// </summary>
    [Collection("Spring context")]
    public class QueryDesignerTests
    {
        /// <summary>
        /// Resolved on every use, so each test gets the context that Start returns.
        /// </summary>
        private static IViewService ViewService
        {
            get { return (IViewService)StartTests.Start()["ViewService"]; }
        }

        private static IQueryDesignerViewService DesignerService
        {
            get { return (IQueryDesignerViewService)StartTests.Start()["QueryDesignerViewService"]; }
        }

        private static IQueryDesignerService Server
        {
            get { return (IQueryDesignerService)StartTests.Start()["QueryDesignerService"]; }
        }

        private static IQueryDesignerView NewDesigner(params string[] classes)
        {
            // The new designer becomes the active document, and AddObject adds a shape per class
            // to it. The alias is a letter and a counter: Ученик gives У1, and a second Сотрудник
            // gives С2.
            DesignerService.ShowNewQueryDesigner();
            foreach (var name in classes)
                DesignerService.AddObject(name);
            return (IQueryDesignerView)ViewService.ActiveDocumentView;
        }

        private static QueryDesignerViewPresenter Presenter(IQueryDesignerView view)
        {
            // The presenter is the document that the view holds.
            return (QueryDesignerViewPresenter)((global::GUI.Core.Documents.IDocumentView)view).Document;
        }

        private static ValvalixObjectShape Shape(IQueryDesignerView view, string alias)
        {
            // Single fails if no shape has the alias, or if two do.
            return view.GraphControl.Shapes.Cast<ValvalixObjectShape>().Single(s => s.Alias == alias);
        }

        private static ClassProperty Row(ValvalixObjectShape shape, string name)
        {
            return shape.ClassProperties.Single(p => p.PropertyName == name);
        }

        /// <summary>Double-clicks a row whose filter opens, and plays the filter's dialog.</summary>
        private static void SetFilter(ClassProperty row, Action<Form> step)
        {
            // Double-clicking a filterable row opens its filter dialog, which step then plays.
            StartTests.WithDialogs(() => { row.OnDoubleClick(); return 0; }, step);
        }

        private static Action<Form> Filter(string condition, string value)
        {
            return form =>
                {
                    // The condition is chosen by its text from the dialog's combo.
                    StartTests.Find<ComboBox>(form).SelectedItem = condition;
                    var box = StartTests.Find<NullableTextBox>(form, t => t.Enabled);
                    // Conditions without a value, such as Нет, leave no enabled box, so the value
                    // is skipped.
                    if (box != null) box.Text = value;
                    StartTests.Find<Button>(form, b => b.Text == "Сохранить").PerformClick();
                };
        }

        [Fact]
        public void PadListsTheSavedDiagramsAndTheClassesAndOpensANewDesigner()
        {
            // Shows the pad, which the test then finds among the main form's controls.
            StartTests.Command<ShowQDPadCommand>().Run();
            var pad = StartTests.Find<Control>((Form)App.Instance.Form, c => c is IQueryDesignerPadView);

            // A saved diagram is listed by name in the pad's list box.
            Assert.Contains("Ученики с пятого класса", StartTests.Find<ListBox>(pad).Items.Cast<DtoXmlDiagram>().Select(d => d.Name));
            var tree = StartTests.Find<TreeView>(pad);
            // Classes are the nodes one level below the tree's roots.
            Assert.Contains("Ученик", tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text));
            StartTests.Find<Button>(pad, b => b.Text == "Добавить окно").PerformClick();
            Assert.IsAssignableFrom<IQueryDesignerView>(ViewService.ActiveDocumentView);
        }

        [Fact]
        public void DiagramWritesTheQueryJoinsAndSelectedProperties()
        {
            var view = NewDesigner("Ученик", "ОУ");
            var student = Shape(view, "У1");
            Row(student, "ФИО").Checked = true;
            // Double-clicking a reference row adds the class it points to (Класс as К1), joined on
            // У1.Класс.
            Row(student, "Класс").OnDoubleClick();
            // Joins the ОУ row of У1 to the О1 shape.
            view.GraphControl.AddConnection(Row(student, "ОУ").Connector, Shape(view, "О1").BottomConnector);

            // Conditions are joined with "и", and the join added by the double-click comes before
            // the one added by hand.
            Assert.Equal("выбрать У1.ФИО из Ученик У1, ОУ О1, Класс К1 где У1.Класс = К1 и У1.ОУ = О1", view.Query);
            // A shape cannot be joined to itself, so AddConnection returns null.
            Assert.Null(view.GraphControl.AddConnection(Row(student, "ОУ").Connector, student.BottomConnector));
        }

        [Fact]
        public void HandEditedQueryStaysWhenTheDiagramChanges()
        {
            var view = NewDesigner("Ученик");
            // Setting the query by hand turns design mode off, so adding a class leaves the text
            // as typed.
            view.Query = "выбрать У1.ФИО из Ученик У1";
            DesignerService.AddObject("Класс");

            Assert.False(view.DesigningQuery);
            Assert.Equal("выбрать У1.ФИО из Ученик У1", view.Query);
            view.DesigningQuery = true;
            // Turning design mode back on rebuilds the text from the diagram; no property is
            // checked, so the select list is empty and the text begins with " из".
            Assert.Equal(" из Ученик У1, Класс К1", view.Query);
        }

        [Fact]
        public void IntegerBooleanFloatAndPredefinedFiltersGoToTheQuery()
        {
            var view = NewDesigner("Класс", "ОУ", "Ставка");
            // These set an integer, a boolean and a float filter in turn.
            SetFilter(Row(Shape(view, "К1"), "Параллель"), Filter(">=", "5"));
            SetFilter(Row(Shape(view, "О1"), "Действует"), Filter("Нет", null));
            SetFilter(Row(Shape(view, "С1"), "Размер"), Filter("<", "0.5"));
            var predefined = (ToolStripMenuItem)Shape(view, "О1").ShapeMenu().Single(i => i.Text == "Предопределенные фильтры");
            predefined.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Текущее ОУ").PerformClick();

            // The float typed as 0.5 appears as 0,5, and the predefined filter's placeholder is
            // written as %%Текущее ОУ%%.
            Assert.Equal(" из Класс К1, ОУ О1, Ставка С1 где К1.Параллель >= 5 и О1.Действует = Нет и О1.Id = %%Текущее ОУ%% и С1.Размер < 0,5",
                         view.Query);
            // A key other than Delete leaves the chosen filter in the query.
            Shape(view, "К1").FilterCollection.Cast<QDClassFilter>().Single().Selected = true;
            Shape(view, "К1").IsSelected = true;
            Press(view, Keys.A);
            Assert.Contains("К1.Параллель >= 5", view.Query);
        }

        [Fact]
        public void CanvasMenuSelectsAllShapesAndDeletesThem()
        {
            var view = NewDesigner("Ученик", "ОУ");
            // A point beyond the rightmost shape, so the right-click lands on empty canvas.
            float x = view.GraphControl.Shapes.Max(s => s.Rectangle.Right) + 20;
            Item(RightClick(view, x, 10), "Выбрать все объекты").PerformClick();
            // The menu is reopened after select-all; with shapes selected, every item is visible.
            var menu = RightClick(view, x, 10);

            Assert.All(menu.Items.Cast<ToolStripItem>(), item => Assert.True(item.Visible));
            Item(menu, "Удалить выбранные объекты").PerformClick();
            Assert.Empty(view.GraphControl.Shapes);
        }

        [Fact]
        public void RightClickOnAJoinNotChosenChoosesItAloneAndDeleteRemovesOnlyIt()
        {
            var view = NewDesigner("Ученик", "ОУ");
            var ou = Shape(view, "О1");
            // О1 is moved away so that the join's midpoint lies clear of both shapes.
            ou.X = Shape(view, "У1").Rectangle.Right + 300;
            ou.Y = Shape(view, "У1").Rectangle.Bottom + 300;
            var join = view.GraphControl.AddConnection(Row(Shape(view, "У1"), "ОУ").Connector, ou.BottomConnector);
            ou.IsSelected = true;
            // The right-click at the join's midpoint chooses the join alone, even though О1 was
            // selected; the menu is closed straight away.
            RightClick(view, (join.From.Point.X + join.To.Point.X) / 2, (join.From.Point.Y + join.To.Point.Y) / 2).Close();
            // Delete then removes only the join and keeps both shapes.
            Press(view, Keys.Delete);

            Assert.Equal(2, view.GraphControl.Shapes.Count);
            Assert.Empty(view.GraphControl.Connections);
        }

        [Fact]
        public void OnTheCurrentDateKeepsThePostsWithoutDatesAndThePupilsWhosePeriodHasNoEnd()
        {
            // For each class: a new designer, the "На текущую дату" filter, and a run of its
            // query.
            var texts = new[] {"Ставка", "Ученик в ОУ"}.Select(name =>
                {
                    var shape = (ValvalixObjectShape)NewDesigner(name).GraphControl.Shapes[0];
                    var predefined = (ToolStripMenuItem)shape.ShapeMenu().Single(i => i.Text == "Предопределенные фильтры");
                    predefined.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "На текущую дату").PerformClick();
                    var query = ((IQueryDesignerView)ViewService.ActiveDocumentView).Query;
                    // No property is checked, so the query begins with " из", and prefixing
                    // "выбрать X.Текст" makes it a whole query.
                    return Run("выбрать " + shape.Alias + ".Текст" + query).Rows.Cast<DataRow>().Select(r => (string)r[0]).ToList();
                }).ToList();

            Assert.Contains("Директор", texts[0]);
            Assert.Contains("Кузнецов Алексей Дмитриевич", texts[1]);
        }

        [Fact]
        public void PredefinedFiltersListEachTimeTheShapesMenuOpens()
        {
            var view = NewDesigner("Класс");
            var header = Shape(view, "К1").Rectangle;
            ToolStripItem filter = null;
            // The menu is opened twice to check that the predefined filters are listed again on
            // the second opening, not only on the first.
            for (int opened = 0; opened < 2; opened++)
            {
                var menu = RightClick(view, header.X + 10, header.Y + 10);
                var predefined = (ToolStripMenuItem)Item(menu, "Предопределенные фильтры");
                // Opening the drop-down is what lists its items.
                predefined.ShowDropDown();
                filter = Item(predefined.DropDown, "Текущий учебный план");
                Assert.True(filter.Visible);
                menu.Close();
            }

            // The filter item clicked is the one from the second opening.
            filter.PerformClick();
            Assert.Equal(" из Класс К1 где К1.StudyPlan.Id = %%Текущий учебный план%%", view.Query);
        }

        [Fact]
        public void IntegerFilterRefusesOtherThanDigits()
        {
            var view = NewDesigner("Класс");
            bool saveEnabled = true;
            SetFilter(Row(Shape(view, "К1"), "Параллель"), form =>
                {
                    // "5а" has a letter, which the integer filter refuses.
                    StartTests.Find<NullableTextBox>(form, t => t.Enabled).Text = "5а";
                    saveEnabled = StartTests.Find<Button>(form, b => b.Text == "Сохранить").Enabled;
                    // Cancel closes the dialog without saving a filter.
                    form.DialogResult = DialogResult.Cancel;
                });

            Assert.False(saveEnabled);
            Assert.Empty(Shape(view, "К1").FilterCollection);
        }

        [Fact]
        public void SavedDiagramLoadsBackAndATakenNameIsRefused()
        {
            var view = NewDesigner("Сотрудник");
            Row(Shape(view, "С1"), "Фамилия").Checked = true;
            SetFilter(Row(Shape(view, "С1"), "Ид"), Filter("=", "7001"));
            // A random suffix keeps the name new on every run, because saved diagrams stay on the
            // server.
            string name = "Сотрудник " + Guid.NewGuid().ToString("N").Substring(0, 6);
            Action<Form> ask = form =>
                {
                    var dialog = StartTests.Find<AskDiagramNameView>(form);
                    ((IAskDiagramNameView)dialog).Name = name;
                    dialog.Description = "Один сотрудник";
                    StartTests.Find<Button>(form, b => b.Text == "OK").PerformClick();
                };
            // The query is taken before the second change, so the loaded diagram must equal the
            // first save.
            string query = view.Query;
            // Save As asks for a name and a description and then saves.
            StartTests.WithDialogs(() => { Raise(view, "SaveAsDiagram"); return 0; }, ask);
            Assert.False(Server.IsDiagramNameAvailable(name));

            Row(Shape(view, "С1"), "Имя").Checked = true;
            // The second Save As reuses the now-taken name; the form that follows the name dialog
            // is cancelled, so the first save stays.
            StartTests.WithDialogs(() => { Raise(view, "SaveAsDiagram"); return 0; }, ask, form => form.DialogResult = DialogResult.Cancel);
            DesignerService.ShowNewQueryDesigner();
            // The diagram is loaded into a fresh designer, which becomes the active document.
            DesignerService.LoadDiagram(name);

            var loaded = (IQueryDesignerView)ViewService.ActiveDocumentView;
            Assert.NotSame(view, loaded);
            Assert.Equal(query, loaded.Query);
            Assert.True(loaded.DesigningQuery);
            DesignerService.AddObject("Сотрудник");
            // The alias counter carries on after the loaded shape С1.
            Assert.Contains("Сотрудник С2", loaded.Query);
        }

        [Fact]
        public void SavingALoadedDiagramOverwritesItOnlyWhenConfirmed()
        {
            string name = "Ученики " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The diagram is copied under a fresh name, so the original stays as it is for other
            // tests.
            Server.SaveDiagram(name, Server.LoadDiagram("Ученики с пятого класса"));
            // An empty designer, which LoadDiagram then fills.
            var view = NewDesigner();
            DesignerService.LoadDiagram(name);
            Row(Shape(view, "У1"), "Номер ЛК").Checked = true;

            // Saving over a loaded diagram asks first; Cancel leaves the stored XML without
            // LkNumber, the property behind "Номер ЛК".
            StartTests.WithDialogs(() => { Raise(view, "SaveDiagram"); return 0; }, form => form.DialogResult = DialogResult.Cancel);
            Assert.DoesNotContain("LkNumber", Server.LoadDiagram(name));
            StartTests.WithDialogs(() => { Raise(view, "SaveDiagram"); return 0; }, form => form.DialogResult = DialogResult.OK);
            // OK overwrites, and the property is stored as a string element.
            Assert.Contains("<string>LkNumber</string>", Server.LoadDiagram(name));
        }

        [Fact]
        public void DiagramNameThatNoFileCouldTakeIsRefused()
        {
            var view = NewDesigner("ОУ");
            var result = DialogResult.OK;
            StartTests.WithDialogs(() => { Raise(view, "SaveAsDiagram"); return 0; }, form =>
                {
                    var dialog = StartTests.Find<AskDiagramNameView>(form);
                    ((IAskDiagramNameView)dialog).Name = "ОУ/все";
                    dialog.Description = "Все ОУ";
                    StartTests.Find<Button>(form, b => b.Text == "OK").PerformClick();
                    // The result is read before it is reset: None means the OK click did not close
                    // the dialog.
                    result = form.DialogResult;
                    form.DialogResult = DialogResult.Cancel;
                });

            Assert.Equal(DialogResult.None, result);
            // The name is still free, so nothing was saved.
            Assert.True(Server.IsDiagramNameAvailable("ОУ/все"));
        }

        [Fact]
        public void DiagramOpensFromAFileAndKeepsItsHandEditedQuery()
        {
            var file = Path.Combine(Path.GetTempPath(), "qd-" + Guid.NewGuid().ToString("N") + ".qdd");
            // The saved XML with the filter value 5 changed to 9; ">" is escaped as &gt; there.
            File.WriteAllText(file, Server.LoadDiagram("Ученики с пятого класса").Replace("&gt;= 5 и", "&gt;= 9 и"));
            try
            {
                var view = NewDesigner();
                // OpenDiagram is a private delegate field, and it is called with the path as if
                // chosen in an open dialog.
                var open = (Action<string>)typeof(QueryDesignerView).GetField("OpenDiagram", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(view);
                open(file);

                Assert.Equal(2, view.GraphControl.Shapes.Count);
                Assert.Contains("К1.Параллель >= 9", view.Query);
                // The file kept its hand-edited query, so design mode is off.
                Assert.False(view.DesigningQuery);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void QueryRunsOnTheServerAndItsRowsShow()
        {
            // The placeholder names the current school, and it is left for the server to resolve.
            var grid = Run("выбрать У1.ФИО, К1.Параллель из Ученик У1, Класс К1 где К1.Параллель >= 5 и К1.Параллель < 10 и У1.Класс = К1 и К1.ОУ.Id = %%Текущее ОУ%%");

            // Column names are the selected expressions as written in the query.
            Assert.Equal(new[] {"У1.ФИО", "К1.Параллель"}, grid.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // The rows are sorted before comparing, so their order from the server does not
            // matter.
            Assert.Equal(new[] {"Кузнецов Алексей Дмитриевич 5", "Попова Мария Андреевна 9"},
                         grid.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]).OrderBy(s => s));
        }

        [Fact]
        public void CurrentStudyPlanKeepsTheClassesThatStudyByTheOusPlansOfTheYear()
        {
            var grid = Run("выбрать К1.Текст, К1.Учебный план из Класс К1 где К1.StudyPlan.Id = %%Текущий учебный план%%");

            Assert.Equal(new[] {"1 А: Учебный план 1 классов", "5 Б: Учебный план 5 классов", "9 А: Учебный план 9 классов"},
                         grid.Rows.Cast<DataRow>().Select(r => r[0] + ": " + r[1]).OrderBy(s => s));
        }

        [Fact]
        public void QueryTheServerCannotReadShowsAMessageAndNoRows()
        {
            bool shown = false;
            // WithDialogs returns what Run returns; the server's error shows a message box, which
            // OK closes.
            var rows = StartTests.WithDialogs(() => Run("выбрать Н1.Имя из Неизвестно Н1"), form =>
                {
                    shown = true;
                    form.DialogResult = DialogResult.OK;
                });

            Assert.True(shown);
            // A failed query leaves the grid without a source.
            Assert.Null(rows);
        }

        /// <summary>Raises a toolbar event of the designer view, as its button does.</summary>
        private static void Raise(IQueryDesignerView view, string toolbarEvent)
        {
            // Reads the event's private delegate field and calls it, as the toolbar button would.
            var handler = (Action)typeof(QueryDesignerView).GetField(toolbarEvent, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(view);
            handler();
        }

        /// <summary>Presses a key on the canvas.</summary>
        private static void Press(IQueryDesignerView view, Keys key)
        {
            // OnKeyDown is protected, so it is called through reflection to imitate a key press.
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(view.GraphControl, new object[] {new KeyEventArgs(key)});
        }

        /// <summary>Right-clicks the canvas at a point as the mouse does; gives the menu that shows.</summary>
        private static ContextMenuStrip RightClick(IQueryDesignerView view, float x, float y)
        {
            StartTests.ClickAt(view.GraphControl, MouseButtons.Right, (int)x, (int)y);
            // GraphControl keeps the menu it has just shown in its private contextMenu field.
            return (ContextMenuStrip)typeof(Netron.GraphLib.UI.GraphControl).GetField("contextMenu", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(view.GraphControl);
        }

        private static ToolStripItem Item(ToolStrip menu, string text)
        {
            return menu.Items.Cast<ToolStripItem>().Single(i => i.Text == text);
        }

        /// <summary>Runs the query from the designer and waits for the result view to fill.</summary>
        private static DataTable Run(string query)
        {
            DesignerService.StartQuery("Запрос", query);
            var view = (Control)ViewService.ActiveDocumentView;
            var grid = StartTests.Find<DataGridView>(view);
            // The first toolbar item is the abort button, enabled while the query runs.
            var abort = StartTests.Find<ToolStrip>(view).Items[0];
            var until = DateTime.Now.AddSeconds(10);
            // Pumping messages lets the result view take the rows and disable the abort button;
            // the wait ends after 10 seconds in any case.
            while (abort.Enabled && DateTime.Now < until)
                Application.DoEvents();
            return (DataTable)grid.DataSource;
        }
    }
}
