/*
 * Drives the report screens through their menu commands, taken from the context that Start()
 * returns, and checks the text lines or grid rows each screen shows against counts worked out from
 * the shared ServerData singleton. Each test runs a show command, casts
 * ViewService.ActiveDocumentView to the screen it expects, and then works it as a user would: cell
 * menus, buttons, combo boxes and links. Where WinForms gives no public way to raise an event, the
 * test invokes the protected handler through reflection. ServerData is shared by every test, and
 * several tests change it: report statuses, orders, the OU passport, pupil and worker cards.
 * LeftPupil publishes one leaving order, caches the pupil in a static field, and the movement and
 * pupil-card tests depend on it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.DTO.Reports;
using Contracts.DTO.Reports2009;
using Contracts.DTO.StudentCard;
using Contracts.DTO.Test;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Commands;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views.Lkarta.PrintStudentCard;
using GUI.Core.Views.Orders;
using GUI.Core.Views.Orders.Student.LeaveOuOrder;
using GUI.Core.Views.Reports;
using GUI.Core.Views.Worker.T2;
using Server;
using VelneLin.BODataGridView;
using VelneLin.Generic;
using Xunit;
using static Tests.GUI.StartTests;

namespace Tests.GUI
{
    /// <summary>
    /// The report screens from their menu commands as App.config joins them, against the server
    /// stand-in: calculated reports and their states, state reports, other reports, movement,
    /// Rik83 data, and the print forms of the pupil card, T-2 and orders.
    /// </summary>
    [Collection("Spring context")]
    public class ReportsTests
    {
        /// <summary>
        /// The single ServerData instance that every test reads and several tests change, so a
        /// change made in one test stays visible to the tests that run after it.
        /// </summary>
        private static ServerData Data
        {
            get { return ServerData.Instance; }
        }

        private static IViewService ViewService
        {
            // Looked up in the context on each access rather than kept in a field, so every test
            // reaches the same service that the commands use.
            get { return (IViewService)Start()["ViewService"]; }
        }

        private static string[] ReportLines()
        {
            // The cast throws InvalidCastException when the active view is not a report document,
            // for example when a button made no report and the form stayed active.
            return ((ReportDocumentView)ViewService.ActiveDocumentView).Lines;
        }

        /// <summary>The pupils in classes of the OUs in the current study year.</summary>
        private static int Pupils(IEnumerable<long> ous)
        {
            // Only classes of the given OUs in the current study year count. A pupil whose class
            // belongs to another year is left out, and so is a pupil with no class.
            var classes = Data.SchoolClasses.Where(c => ous.Contains(c.OuId) && c.StudyYearId == Data.StudyYear.Id).Select(c => c.SchoolClass.Id).ToList();
            // A pupil counts once, however many of the chosen OUs are listed.
            return Data.Students.Count(s => s.SchoolClassId.HasValue && classes.Contains(s.SchoolClassId.Value));
        }

        private static long[] OusOf(long muoId)
        {
            // Reduces the OUs of the region to their ids, the form that Pupils takes.
            return Data.OusOfMuo(muoId).Select(o => o.Id).ToArray();
        }

        /// <summary>The cell menu the calculated reports' presenter makes for a cell, the cell selected as a right click selects it.</summary>
        private static ToolStripItemCollection CellMenu<T>(CalculatedReportView<T> view, int row, string column) where T : DtoCalculatedReportsBase, new()
        {
            // Every calculated-report view holds a BODataGridView; Find returns it from the view's
            // controls.
            var grid = Find<BODataGridView>(view);
            var source = (BODataSource<T>)grid.DataSource;
            // A null column picks index 0, the first column. Otherwise the position of the named
            // entry in the source's DisplayStyle is used, which assumes the display order matches
            // the grid's column order.
            int col = column == null ? 0 : source.DisplayStyle.IndexOf(source.DisplayStyle[column]);
            // Clears the selection before setting the current cell, so that only the target cell
            // is selected, as a right click on an unselected cell leaves it.
            grid.ClearSelection();
            grid.CurrentCell = grid[col, row];
            var args = new DataGridViewCellContextMenuStripNeededEventArgs(col, row);
            // The presenter's handler is private and is reached through reflection. It receives
            // the row's item and the event args, and it fills args.ContextMenuStrip with the menu
            // that the test then reads.
            view.Document.GetType().GetMethod("cellContextMenuStripNeeded", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(view.Document, new object[] { source[row], args });
            return args.ContextMenuStrip.Items;
        }

        private static void Click(ToolStripItemCollection menu, string text)
        {
            // Single throws when no menu item, or more than one item, has that text, so a missing
            // action fails the test at this call.
            menu.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
        }

        private static StatusType Status(long muoId, ReportType type)
        {
            // Both indexers throw KeyNotFoundException when the region has no status for that
            // report type.
            return Data.ReportStatuses[muoId][type];
        }

        [Fact]
        public void CalculatedReportsAreGeneratedShownAcceptedAndLogged()
        {
            // The command activates the calculated-reports view, and the grid's row 0 is the first
            // region in Data.Muos.
            Command<ShowCalculatedReportViewCommand>().Run();
            var view = (CalculatedReportView<DtoCalculatedReportsInfo>)ViewService.ActiveDocumentView;
            long muo = Data.Muos[0].Id;

            // Generating from the menu of the row-0 Rik76 cell should set the region's status to
            // Completed and put the newest job-log message into the view's text box.
            Click(CellMenu(view, 0, "ReportRik76"), "Генерация отчета");
            Assert.Equal(StatusType.Completed, Status(muo, ReportType.Rik76));
            Assert.Equal(Data.JobLogs.Last().Message, Find<TextBox>(view).Text);

            Click(CellMenu(view, 0, "ReportRik76"), "Просмотр отчета");
            // Splits the single total line into words with empty entries removed. The word at
            // index 3 must be the pupil count of the region's OUs.
            var total = ReportLines().Single(l => l.Contains("Всего")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(Pupils(OusOf(muo)).ToString(), total[3]);

            // Viewing made a report document active. Running the command again brings back the
            // same calculated view, which is why the view variable is reused instead of being read
            // again.
            Command<ShowCalculatedReportViewCommand>().Run();
            Click(CellMenu(view, 0, "ReportRik76"), "Принять отчет");
            Assert.Equal(StatusType.Accepted, Status(muo, ReportType.Rik76));

            string[] log = null;
            // WithDialogs runs the button click and hands the modal log form to the callback. The
            // callback copies the list items before closing the form, because they cannot be read
            // once it is closed.
            WithDialogs(() => { Find<Button>(view, b => b.Text == "Лог генерации").PerformClick(); return 0; }, form =>
                {
                    log = Find<ListBox>(form).Items.Cast<string>().ToArray();
                    form.Close();
                });
            // The log's first entry must contain the newest job-log message, which shows the list
            // puts the latest generation at the top.
            Assert.Contains(Data.JobLogs.Last().Message, log[0]);
        }

        /// <summary>
        /// The total row stands for every region; a report the stand-in does not compute ends in
        /// the error state with the reason logged; nothing computed is nothing to show.
        /// </summary>
        [Fact]
        public void CalculatedReportsOfTheTotalRowAndTheirErrors()
        {
            // Row index Data.Muos.Count lies just past the last region row, so it is the total
            // row.
            Command<ShowCalculatedReportViewCommand>().Run();
            var view = (CalculatedReportView<DtoCalculatedReportsInfo>)ViewService.ActiveDocumentView;
            int total = Data.Muos.Count;

            // Generating D4 from the total row starts the job for every region at once, which is
            // why the assertion below checks each region's status.
            Click(CellMenu(view, total, "ReportD4"), "Генерация отчета");

            Assert.All(Data.Muos, m => Assert.Equal(StatusType.Error, Status(m.Id, ReportType.D4)));
            Assert.Contains("Д-4", Data.JobLogs.Last().Message);
            // After an error, the total row's menu offers viewing and generating only, in that
            // order, with no accept item.
            Assert.Equal(new[] { "Просмотр отчета", "Генерация отчета" }, CellMenu(view, total, "ReportD4").Cast<ToolStripItem>().Select(i => i.Text));
            // Row 1 has no computed D8, so the view action's handler throws IxmenexException
            // straight out of PerformClick.
            Assert.Throws<IxmenexException>(() => Click(CellMenu(view, 1, "ReportD8"), "Просмотр отчета"));
        }

        /// <summary>Regions chosen together (with Shift or Ctrl) stay chosen on the right click that opens their menu, whose action takes them all.</summary>
        [Fact]
        public void CalculatedReportsOfSeveralRegionsAreMarkedTogether()
        {
            Command<ShowCalculatedReportViewCommand>().Run();
            var view = (CalculatedReportView<DtoCalculatedReportsInfo>)ViewService.ActiveDocumentView;
            var grid = Find<BODataGridView>(view);
            // The column is looked up by name rather than through CellMenu, because this test
            // drives the real mouse path instead of the private handler.
            int col = grid.Columns["ReportRik76Filials"].Index;
            grid.ClearSelection();
            // Selects the same column in rows 0 and 1 together, as Shift or Ctrl would.
            grid[col, 0].Selected = grid[col, 1].Selected = true;
            ContextMenuStrip menu = null;
            // The handler only keeps the menu the view raised, so the test can close it and click
            // an item after the mouse event.
            Action<DtoCalculatedReportsInfo, DataGridViewCellContextMenuStripNeededEventArgs> opened = (row, e) => menu = e.ContextMenuStrip;
            view.CellContextMenuStripNeeded += opened;
            var cell = grid.GetCellDisplayRectangle(col, 1, false);
            // Invokes Control.OnMouseDown with a right button 5 pixels inside the row-1 cell. The
            // grid has to open the menu without dropping the two-row selection.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, cell.X + 5, cell.Y + 5, 0) });
            view.CellContextMenuStripNeeded -= opened;
            // Closes the menu before clicking the item, so that no open strip is left behind for
            // later tests.
            menu.Close();
            Click(menu.Items, "Отметить отчет как ненужный");

            // Both selected regions must be marked Useless, not just the region under the mouse.
            Assert.Equal(StatusType.Useless, Status(Data.Muos[0].Id, ReportType.Rik76Filials));
            Assert.Equal(StatusType.Useless, Status(Data.Muos[1].Id, ReportType.Rik76Filials));
        }

        /// <summary>The validation runs as a task on the server: its view is followed until the task ends.</summary>
        private static void WaitForTheEnd(Control validation)
        {
            // Gives up after 10 seconds, so a task that never ends fails the assertions that
            // follow instead of hanging the run.
            var end = DateTime.Now.AddSeconds(10);
            while (Find<Button>(validation).Text != "Закрыть" && DateTime.Now < end)
            {
                // Pumps the message queue on each pass, so the view can update its button from the
                // task's progress while the test thread waits.
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        [Fact]
        public void CalculatedReports2009AreValidatedByRegion()
        {
            Command<ShowCalculatedReport2009ViewCommand>().Run();
            var view = (CalculatedReportView<DtoCalculatedReports2009Info>)ViewService.ActiveDocumentView;
            // With the calculated reports of the second region removed, the validation of row 1
            // has something to report, while row 0 should pass clean.
            Data.CalculatedReports.Remove(Data.Muos[1].Id);
            Click(CellMenu(view, 0, "ReportRik76_2009"), "Генерация отчета");

            // A null column gives the menu of the row's first cell, where the validation action
            // sits.
            Click(CellMenu(view, 0, null), "Проверка отчетов");
            var valid = (ReportValidationView)ViewService.ActiveDocumentView;
            WaitForTheEnd(valid);
            // No error rows, and the button caption has turned to the closing text, so the task
            // for row 0 ended without errors.
            Assert.Equal(0, Find<DataGridView>(valid).Rows.Count);
            Assert.Equal("Закрыть", Find<Button>(valid).Text);

            Command<ShowCalculatedReport2009ViewCommand>().Run();
            Click(CellMenu(view, 1, null), "Проверка отчетов");
            WaitForTheEnd((Control)ViewService.ActiveDocumentView);
            // The grid's DataSource is the list of errors itself, so the errors are read from it
            // directly rather than from the grid's cells.
            var errors = (IList<ReportValidationError>)Find<DataGridView>((Control)ViewService.ActiveDocumentView).DataSource;
            // The one error must come from the rule with that id and must name the region whose
            // reports were removed.
            Assert.Equal("Контроль #1", errors.Single().RuleId);
            Assert.Contains(Data.Muos[1].Name, errors.Single().Remark);

            // The region's validation is on the 2009 grid alone.
            Command<ShowCalculatedReportViewCommand>().Run();
            var old = (CalculatedReportView<DtoCalculatedReportsInfo>)ViewService.ActiveDocumentView;
            Assert.DoesNotContain(CellMenu(old, 0, null).Cast<ToolStripItem>(), i => i.Text == "Проверка отчетов");
        }

        [Fact]
        public void GosReportsAreMadeForTheChosenOus()
        {
            // The plain state report's form hides the validation button, which only the 2009 form
            // uses.
            Command<ShowGosReportViewCommand>().Run();
            var view = (GosReportView)ViewService.ActiveDocumentView;
            var ou = Data.Ous[0];
            Assert.False(Find<Button>(view, b => b.Text == "Проверить").Visible);

            // With no OU chosen, the generate button makes no report, and the form itself stays
            // active.
            view.OuSelectedList = new List<DtoOu>();
            Find<Button>(view, b => b.Text == "Сформировать").PerformClick();
            Assert.Same(view, ViewService.ActiveDocumentView);

            view.OuSelectedList = new List<DtoOu> { ou };
            Find<Button>(view, b => b.Text == "Сформировать").PerformClick();
            // Words as in the calculated report: the word at index 3 of the total line is the
            // pupil count of the chosen OU.
            var total = ReportLines().Single(l => l.Contains("Всего")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(Pupils(new[] { ou.Id }).ToString(), total[3]);
        }

        [Fact]
        public void GosReports2009AreMadeAtTheirDateAndValidated()
        {
            Command<ShowGosReport2009ViewCommand>().Run();
            var view = (GosReportView)ViewService.ActiveDocumentView;
            // The form's date starts at the current study year's state-report date.
            Assert.Equal(ContextService.StudyYear.GosReportDate, view.Date);

            Find<Button>(view, b => b.Text == "Сформировать").PerformClick();
            // The 2009 layout ends a line with the pupil total of the OUs the form had chosen by
            // default.
            Assert.Contains(ReportLines(), l => l.TrimEnd().EndsWith("Всего учащихся: " + Pupils(view.OuSelectedList.Select(o => o.Id))));

            Command<ShowGosReport2009ViewCommand>().Run();
            // The command brings back the same form, so the view variable still points at it.
            Find<Button>(view, b => b.Text == "Проверить").PerformClick();
            var valid = (ReportValidationView)ViewService.ActiveDocumentView;
            // A finished validation writes a completion line to the validation view's list.
            Assert.Contains(Find<ListBox>(valid).Items.Cast<string>(), l => l.StartsWith("Проверка завершена"));
        }

        /// <summary>The other reports' view with the report of the type chosen, and the current OU checked.</summary>
        private static IOtherReportView OtherReport(ReportType type)
        {
            // A new view: one that another test left open keeps that test's choices.
            Command<ShowOtherReportViewCommand>().Run();
            // Closing and reopening gives a form with default inputs, whatever the previous test
            // chose.
            Command<CloseActiveDocumentCommand>().Run();
            Command<ShowOtherReportViewCommand>().Run();
            var view = (OtherReportView)ViewService.ActiveDocumentView;
            // The report chooser is told apart from the other combo boxes by the type of its first
            // item, a pair of caption and ReportType.
            var reports = Find<ComboBox>(view, c => c.Items.Count > 0 && c.Items[0] is KeyValuePair<string, ReportType>);
            // Picked by its ReportType value; Single throws if the chooser lists that type twice
            // or not at all.
            reports.SelectedItem = reports.Items.Cast<KeyValuePair<string, ReportType>>().Single(p => p.Value == type);
            // Only the current context OU is checked, so the expected numbers below are filtered
            // by ContextService.OuId.
            view.OuSelectedList = Data.Ous.Where(o => o.Id == ContextService.OuId).ToList();
            return view;
        }

        private static string[] Generate(IOtherReportView view)
        {
            // Returns the lines of whatever report document the click made active, and ReportLines
            // throws if none was made.
            Find<Button>((Control)view, b => b.Text == "Сформировать").PerformClick();
            return ReportLines();
        }

        /// <summary>The first item of its kind that matches, chosen in its combo box as a user chooses it.</summary>
        private static void Choose<T>(IOtherReportView view, Func<T, bool> match)
        {
            // Finds the first combo box holding a matching item of type T, then selects that box's
            // first match.
            var combo = Find<ComboBox>((Control)view, c => c.Items.OfType<T>().Any(match));
            combo.SelectedItem = combo.Items.OfType<T>().First(match);
            // Setting SelectedItem in code raises SelectedIndexChanged but not
            // SelectionChangeCommitted, which only user input raises. The protected raiser is
            // invoked so the presenter reacts as it would to a user.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(combo, new object[] { EventArgs.Empty });
        }

        private static string[] Words(string line)
        {
            // Runs of spaces in the report's padded columns collapse here, so word indexes stay
            // stable whatever the column widths.
            return line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void OtherReportsShowTheInputsOfTheChosenReport()
        {
            var view = OtherReport(ReportType.StudentsInClass);

            // With these inputs the form makes no report, and the assertion below checks that the
            // form stays active.
            view.AddBirthDate = false;
            Find<Button>((Control)view, b => b.Text == "Сформировать").PerformClick();
            Assert.Same(view, ViewService.ActiveDocumentView);

            view.ByBirthDate = false;
            view.AddBirthDate = true;
            var lines = Generate(view);
            // The expected list is the current OU's pupils whose class belongs to the current
            // study year.
            var pupils = Data.Students.Where(s => s.OuId == ContextService.OuId && s.SchoolClassId.HasValue
                && Data.SchoolClasses.Any(c => c.SchoolClass.Id == s.SchoolClassId && c.StudyYearId == ContextService.StudyYearId)).ToList();
            // Every such pupil must appear on a line together with the birth date in the
            // day.month.year format the report prints.
            Assert.All(pupils, p => Assert.Contains(lines, l => l.Contains(p.Student.Fio) && l.Contains(p.Student.BirthDate.Value.ToString("dd.MM.yyyy"))));
            // The number of lines naming any of these pupils equals the number of pupils, so no
            // pupil is listed twice and no extra pupil line slips in.
            Assert.Equal(pupils.Count, lines.Count(l => pupils.Any(p => l.Contains(p.Student.Fio))));
        }

        private static int Marks(long lessonId, MarkValue value)
        {
            // Counts a lesson's second-quarter marks of one value, the figure the report prints
            // per group and value.
            return Data.Marks.Count(m => m.LessonId == lessonId && m.Key == (long)StandardMarkType.SecondQuarter && m.Value == value);
        }

        /// <summary>The teacher's mark types follow his classes; his pupils' marks by group, the not attested listed.</summary>
        [Fact]
        public void SubjectTeacherReportCountsTheTeachersMarksOfThePeriod()
        {
            var view = OtherReport(ReportType.SubjectTeacher);
            // Choosing the worker refills the mark-type combo with the types of his classes, so
            // the worker has to be chosen before the period.
            Choose<DtoWorker>(view, w => w.WorkerId == 7001);
            Choose<StandardMarkTypeEx>(view, t => t.Key == StandardMarkType.SecondQuarter);
            var lines = Generate(view);

            var math = Words(lines.Single(l => l.StartsWith("1 А") && l.Contains("Математика")));
            // After three leading words (the class is two words, the subject one), the next three
            // must be the class's pupil count and then the counts of fives and fours in lesson
            // 702.
            Assert.Equal(new[] { Data.ClassStudents(1001).Count(), Marks(702, MarkValue.Five), Marks(702, MarkValue.Four) }.Select(n => n.ToString()), math.Skip(3).Take(3));
            // A pupil without a mark is listed on his own line, which ends with the reason he was
            // not attested.
            Assert.Contains(lines, l => l.Contains("Иванов Иван Петрович") && l.EndsWith("не аттестован по болезни"));
        }

        [Fact]
        public void ClassRukReportListsTheClassMastersGroupedAndSigned()
        {
            var view = OtherReport(ReportType.ClassRuk);
            // With grouping on, a master's classes share one line instead of taking one line each.
            view.Group = true;
            Choose<DtoSigner>(view, s => s.StavkaId == 7001);
            var lines = Generate(view);

            // Classes are ordered by type, then letter, before grouping by the master's WorkerId,
            // so each group's titles come in the order the report joins them.
            var masters = Data.SchoolClasses.Where(c => c.OuId == ContextService.OuId && c.StudyYearId == ContextService.StudyYearId && c.Properties.ClassMaster != null)
                .OrderBy(c => c.SchoolClass.ClassType).ThenBy(c => c.SchoolClass.Letter).GroupBy(c => c.Properties.ClassMaster.WorkerId).ToList();
            Assert.NotEmpty(masters);
            // Each master's line holds his long name and his class titles joined with a comma and
            // space, and its last word is the total pupil count of those classes.
            Assert.All(masters, g => Assert.Contains(lines, l => l.Contains(g.First().Properties.ClassMaster.Fio.LongFio)
                && l.Contains(string.Join(", ", g.Select(c => c.SchoolClass.Title))) && Words(l).Last() == g.Sum(c => Data.ClassStudents(c.SchoolClass.Id).Count()).ToString()));
            var signer = Data.Workers.Single(w => w.Worker.WorkerId == 7001);
            // The closing line names the chosen signer by job title and long name.
            Assert.Contains("Ответственный за заполнение: " + signer.JobTitle + " " + signer.Worker.Fio.LongFio, lines);
        }

        [Fact]
        public void ClassMasterReportShowsEachPupilsMarksOfThePeriod()
        {
            var view = OtherReport(ReportType.ClassMaster);
            Choose<DtoSchoolClass>(view, c => c.SchoolClassId == 1001);
            Choose<StandardMarkTypeEx>(view, t => t.Key == StandardMarkType.SecondQuarter);
            var lines = Generate(view);

            var lessons = Data.ClassLessons(1001).ToList();
            var pupils = Data.ClassStudents(1001).ToList();
            // Takes every second-quarter mark that belongs to both a lesson and a pupil of class
            // 1001.
            Assert.All(Data.Marks.Where(m => m.Key == (long)StandardMarkType.SecondQuarter && lessons.Any(l => l.Id == m.LessonId) && pupils.Any(p => p.Student.Id == m.StudentId)), m =>
                {
                    // Finds the pupil's heading line, which ends with a dot, a space and the name.
                    // The lines after it, one per lesson, hold that pupil's marks.
                    int at = Array.FindIndex(lines, l => l.EndsWith(". " + pupils.Single(p => p.Student.Id == m.StudentId).Student.Fio));
                    // Among those lines, the one starting with the lesson's subject must end with
                    // the mark value as text.
                    Assert.Contains(lines.Skip(at + 1).Take(lessons.Count), l => l.Trim().StartsWith(lessons.Single(x => x.Id == m.LessonId).Subject.Subject)
                        && l.EndsWith(" " + m.Value.ToStringValue()));
                });
        }

        /// <summary>A report form refreshed (as publishing an order refreshes them all) is made again of the choices it was made of.</summary>
        [Fact]
        public void AnOtherReportRefreshedAfterTheChoicesChangedStaysTheReportItWasMadeFor()
        {
            var view = OtherReport(ReportType.ClassMaster);
            Choose<DtoSchoolClass>(view, c => c.SchoolClassId == 1001);
            Choose<StandardMarkTypeEx>(view, t => t.Key == StandardMarkType.SecondQuarter);
            // Makes the report once for class 1001 and the second quarter.
            Generate(view);

            // Only the choice on the form changes; the report on screen is not made again.
            Choose<DtoSchoolClass>(view, c => c.SchoolClassId == 1003);
            Command<RefreshActiveViewCommand>().Run();
            Assert.StartsWith("Класс: 1 А ", ReportLines()[1]);
        }

        [Fact]
        public void StudyPeriodResultCountsThePupilsByGrade()
        {
            var view = OtherReport(ReportType.StudyPeriodResult);
            Choose<StandardMarkTypeEx>(view, t => t.Key == StandardMarkType.SecondQuarter);
            var lines = Generate(view);

            // The line for the first grade. The words at indexes 2 to 4 are the grade's pupil
            // count and then the two counts checked below.
            var first = Words(lines.Single(l => l.StartsWith("1 класс")));
            var grade1 = Data.SchoolClasses.Where(c => c.OuId == ContextService.OuId && c.StudyYearId == ContextService.StudyYearId && c.SchoolClass.Number == 1);
            // Of 1 А, Smirnova has grades only, Ivanov is not attested by sickness.
            Assert.Equal(new[] { grade1.Sum(c => Data.ClassStudents(c.SchoolClass.Id).Count()).ToString(), "1", "1" }, first.Skip(2).Take(3));
            // The second word of the total line is the number of pupils in all classes of the
            // current OU.
            Assert.Equal(Pupils(new[] { ContextService.OuId }).ToString(), Words(lines.Single(l => l.StartsWith("Всего")))[1]);
        }

        /// <summary>The participants of the tests, each under his subjects' headings with the count.</summary>
        private static void AssertParticipants(string[] lines, IEnumerable<ServerData.TestParticipantRecord> participants)
        {
            // Maps a test subject's id to its text, the form in which the report prints subjects.
            Func<long, string> subject = id => Data.EgeSubjects.Single(s => s.Id == id).Text;
            // Keeps the participants whose pupil belongs to the current OU; Single throws if a
            // participant's pupil is missing from Data.
            var ours = participants.Where(p => Data.Students.Single(s => s.Student.Id == p.StudentId).OuId == ContextService.OuId).ToList();
            Assert.NotEmpty(ours);
            // Each subject heading carries the number of the OU's participants in that subject,
            // for example a subject with 3 participants ends in "(всего: 3)".
            Assert.All(ours.GroupBy(p => p.SubjectId), g => Assert.Contains(string.Format("{0} (всего: {1})", subject(g.Key), g.Count()), lines));
            // The mark is printed as the five-point mark with the hundred-point mark in brackets,
            // and only when Mark5 is above 0. With Mark5 at 0 the line shows the subject alone.
            Assert.All(ours, p => Assert.Contains(lines, l => l.Contains(Data.Students.Single(s => s.Student.Id == p.StudentId).Student.Fio)
                && l.Contains(subject(p.SubjectId) + (p.Mark5 > 0 ? string.Format(" {0} ({1})", p.Mark5, p.Mark100) : ""))));
        }

        [Fact]
        public void EgeReportListsTheGraduatesTestsParticipantsBySubject()
        {
            var lines = Generate(OtherReport(ReportType.EgeReport));

            // This report covers the tests whose participants are graduates of the full school.
            var tests = Data.Tests.Where(t => t.Test.ParticipantsType.Key == TestParticipantsType.GraduateFullSchool).Select(t => t.Test.Id).ToList();
            AssertParticipants(lines, Data.TestParticipants.Where(p => tests.Contains(p.TestId)));
        }

        [Fact]
        public void OtherTestReportListsTheChosenTestsParticipantsWithTheirMarks()
        {
            var view = OtherReport(ReportType.OtherTestReport);
            // Test id 3 is chosen in the form's test combo box before generating.
            Choose<DtoTest>(view, t => t.Id == 3);
            var lines = Generate(view);

            AssertParticipants(lines, Data.TestParticipants.Where(p => p.TestId == 3));
        }

        [Fact]
        public void WorkerAgeReportCountsTheWorkingStaffAtTheDate()
        {
            var view = OtherReport(ReportType.WorkerAge);
            var lines = Generate(view);

            // Working staff means not new, not dismissed, and with a birth date, since an age
            // needs one.
            var staff = Data.Workers.Where(w => w.OuId == ContextService.OuId && !w.IsNew && !w.Dismissed && w.BirthDate.HasValue).ToList();
            // Lines numbered under item 1 carry the totals. The word at index 3 of the first is
            // the whole staff and of the second the women.
            var totals = lines.Where(l => l.StartsWith("1.")).Select(l => Words(l)[3]).ToArray();
            Assert.Equal(new[] { staff.Count, staff.Count(w => w.Sex == Sex.Female) }.Select(n => n.ToString()), totals);
        }

        /// <summary>Only the entering orders of the period list their pupils.</summary>
        [Fact]
        public void EnteredListShowsThePupilsOfThePeriodsEnteringOrders()
        {
            var view = OtherReport(ReportType.EnteredList);
            // Builds a class-assignment order of the current OU for class 1001 with one new pupil,
            // dated as given.
            Func<DateTime, string, DtoBaseOrder> order = (date, fio) => new DtoAssignClassOrder
                {
                    OrderInfo = new DtoOrderInfo { OuId = ContextService.OuId, Date = date, OrderType = new OrderTypeEx { Key = OrderType.AssignClassOrder }, NumberWithoutPrefix = "7" },
                    SchoolClass = Data.SchoolClass(1001).SchoolClass,
                    Students = new List<DtoOrderStudent> { new DtoOrderStudent("1", fio) { Id = Data.NewId() } }
                };
            // One order falls on the period's first day and one on the day before, just outside
            // the period.
            var orders = new[] { order(view.BeginDate, "Орлов Пётр Ильич"), order(view.BeginDate.AddDays(-1), "Белов Юрий Ильич") };
            // The orders go straight into the shared order list, so the report finds them without
            // the publish path.
            Data.Orders.AddRange(orders);
            try
            {
                var lines = Generate(view);
                // The pupil of the in-period order is listed with the class 1 А and the order
                // date.
                Assert.Contains(lines, l => l.StartsWith("Орлов Пётр Ильич") && l.Contains("1 А") && l.Contains(view.BeginDate.ToString("dd.MM.yyyy")));
                Assert.DoesNotContain(lines, l => l.Contains("Белов Юрий Ильич"));
            }
            finally
            {
                // Takes the orders out again even when an assertion fails, so the other tests
                // never see them.
                foreach (var o in orders) Data.Orders.Remove(o);
            }
        }

        [Fact]
        public void InvalidsListShowsThePupilsWithADisability()
        {
            var lines = Generate(OtherReport(ReportType.InvalidsList));

            // Reads the deviation from the pupil card when there is one, otherwise from the
            // record, otherwise an empty one. A missing InvalidType gives null.
            Func<ServerData.StudentRecord, string> invalid = s => (s.Card != null ? s.Card.Deviation : s.Deviation ?? new DtoDeviation()).InvalidType?.Text;
            // A null, an empty text or the literal "нет" count as no disability.
            var disabled = Data.Students.Where(s => s.OuId == ContextService.OuId && !new[] { null, "", "нет" }.Contains(invalid(s))).ToList();
            Assert.NotEmpty(disabled);
            // Each disabled pupil's line names the pupil and ends with the disability text.
            Assert.All(disabled, s => Assert.Contains(lines, l => l.Contains(s.Student.Fio) && l.EndsWith(invalid(s))));
            Assert.DoesNotContain(lines, l => l.Contains("Иванов Иван Петрович"));
        }

        [Fact]
        public void MovementReportCountsTheChosenKindsOfClasses()
        {
            Command<ShowMovementReportCommand>().Run();
            IMovementReportView view = (MovementReportView)ViewService.ActiveDocumentView;
            var generate = Find<Button>((Control)view, b => b.Text == "Сформировать");

            // With day classes switched off, the generate click makes no report, and the form
            // stays active.
            view.DayClass = false;
            generate.PerformClick();
            Assert.Same(view, ViewService.ActiveDocumentView);

            view.DayClass = true;
            generate.PerformClick();
            // Splits on single spaces and keeps the last word, so the end-of-period count has to
            // close the line.
            var row = ReportLines().Single(l => l.StartsWith("Состоит на конец периода")).Split(' ').Last();
            Assert.Equal(Pupils(view.OuSelectedList.Select(o => o.Id)).ToString(), row);
        }

        /// <summary>
        /// Static, so the leaving order is published once for the whole class, and every test that
        /// calls LeftPupil shares the same pupil.
        /// </summary>
        private static ServerData.StudentRecord left;

        /// <summary>Морозова of 11 А leaves the OU by a published order of today ("Смена места жительства"), once.</summary>
        private static ServerData.StudentRecord LeftPupil()
        {
            // A later call reuses the pupil instead of publishing a second order, which that pupil
            // could no longer be given.
            if (left == null)
            {
                var view = OrdersTests.NewStudentOrder("Морозова", "О выбытии из ОУ");
                // The order is signed before the leaving view's choice is made and before it is
                // published.
                OrdersTests.Sign(view);
                // The leaving view's combo box that has no selection yet gets its first item, so
                // the order can be published.
                Find<ComboBox>(Find<LeaveOuOrderView>(view), c => c.SelectedIndex < 0).SelectedIndex = 0;
                OrdersTests.Publish(view);
                // The record is read back after publishing, so it reflects what the order did to
                // the pupil.
                left = Data.Students.Single(s => s.Student.Fio == "Морозова Ксения Олеговна");
            }
            return left;
        }

        [Fact]
        public void MovementReportTakesTheStartFromThePeriodsOrders()
        {
            // Makes sure the leaving order exists, whichever test ran first.
            LeftPupil();
            Command<ShowMovementReportCommand>().Run();
            Find<Button>(Active, b => b.Text == "Сформировать").PerformClick();
            var lines = ReportLines();
            // Adds up the last word of every line that starts with the given prefix, since a
            // movement can span several lines, one per reason.
            Func<string, int> total = reason => lines.Where(l => l.StartsWith(reason)).Sum(l => int.Parse(l.Split(' ').Last()));

            Assert.Contains(lines, l => l.StartsWith("Выбыло: Смена места жительства Муниципальное ОУ"));
            // Start equals end minus arrivals plus departures. For example, 30 at the end with 2
            // arrived and 1 left gives 29 at the start.
            Assert.Equal(total("Состоит на конец периода") - total("Прибыло: ") + total("Выбыло: "), total("Состояло на начало периода"));
        }

        [Fact]
        public void Rik83RowsAreTheWorkingStaffWithPostAgeAndStazh()
        {
            Command<ShowRik83DataHelperViewCommand>().Run();
            var rows = ((IRik83DataHelperView)ViewService.ActiveDocumentView).Data;
            var staff = Data.Workers.Where(w => w.OuId == ContextService.OuId && !w.IsNew && !w.Dismissed).ToList();
            // The rows are exactly the working staff in the same order, compared id by id.
            Assert.Equal(staff.Select(w => w.Worker.WorkerId), rows.Select(r => r.WorkerId));

            // The first row belongs to the first working worker in Data.
            var director = staff[0];
            var birth = director.BirthDate.Value;
            Assert.Equal(director.JobTitle, rows[0].Job);
            // Age in full years: for a worker born in June and checked in March 44 years later,
            // AddYears(44) lands after now, so the age is 43.
            Assert.Equal(Data.Now.Year - birth.Year - (Data.Now < birth.AddYears(Data.Now.Year - birth.Year) ? 1 : 0), rows[0].Age);
            // Stazh is the years of the worker's single stazh entry of the general type; Single
            // throws if that entry is missing or repeated.
            Assert.Equal(director.Stazh.Single(s => s.StazhType == "Общий").StazhYears, rows[0].Stazh);
        }

        [Fact]
        public void Rik83ProfileSubjectChosenInTheCellIsSaved()
        {
            Command<ShowRik83DataHelperViewCommand>().Run();
            IRik83DataHelperView view = (Rik83DataHelperView)ViewService.ActiveDocumentView;
            var grid = Find<DataGridView>((Control)view);
            // Chosen in the cell as a user does, then the row is left.
            grid.CurrentCell = grid.Rows[0].Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.DataPropertyName == "ProfileSubject");
            Assert.True(grid.BeginEdit(true));
            var combo = (ComboBox)grid.EditingControl;
            // Picks the subject by its exact display text.
            combo.SelectedIndex = combo.FindStringExact("Математика");
            // Moving to another row commits the edited value to the row, which is why the row
            // index is checked before saving.
            grid.CurrentCell = grid[0, 1];
            Assert.Equal(1, grid.CurrentCell.RowIndex);
            Find<Button>((Control)view, b => b.Text == "Сохранить").PerformClick();

            // The refresh reloads the rows, so the value is read back from what was saved rather
            // than from the grid.
            Command<RefreshActiveViewCommand>().Run();
            Assert.Equal(Rik83SubjectType.Math, view.Data[0].ProfileSubject);
        }

        /// <summary>The pupil card's link of that text, clicked.</summary>
        private static void ClickCardLink(ServerData.StudentRecord record, string text)
        {
            // Opens the pupil card as a document, and the link is looked up on it by its text.
            ViewService.ShowLKarta(record.Student.StudentId);
            var link = Find<LinkLabel>((Control)ViewService.ActiveDocumentView, l => l.Text == text);
            // LinkLabel has no public way to raise a click, so the protected OnLinkClicked is
            // invoked with the first link.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        [Fact]
        public void PupilCardIsPrintedFromItsGeneralData()
        {
            // Takes a pupil who has a class, since the card's print needs the class data.
            var record = Data.Students.First(s => s.SchoolClassId.HasValue);
            ClickCardLink(record, "Личная карта");

            Assert.IsType<PrintStudentCardView>(ViewService.ActiveDocumentView);
            // The surname is the first word of Fio and ends the surname line.
            Assert.Contains(ReportLines(), l => l.StartsWith("Фамилия:") && l.EndsWith(record.Student.Fio.Split(' ')[0]));
            Assert.Contains(ReportLines(), l => l.EndsWith(record.Student.BirthDate.Value.ToString("dd.MM.yyyy")));
        }

        [Fact]
        public void PupilCardPrintsTheParentsAddressesOuEnrolmentAndLeaving()
        {
            var record = LeftPupil();
            // The OU's address is set in its passport and saved before the card opens, so the
            // print reads it from the saved passport.
            var ous = (IOuService)Start()["OuService"];
            var passport = ous.GetPassport(Data.Ous[0].Id);
            passport.GeneralData.Address = new DtoAddress("620000", "Свердловская", "Свердловская", "г.", "Екатеринбург", "ул.", "Ленина", "1", null, null, null);
            ous.SavePassport(passport);
            ClickCardLink(record, "Личная карта");
            // The card's mother and actual address are changed on the shared record after the card
            // opened, and the refresh below has to pick them up.
            record.Card.Family.Mother = new DtoParent(new Fio("Морозова", "Ольга", "Ивановна"), null, null, Sex.Female);
            record.Card.FaktAddress = new DtoAddress("620001", "Свердловская", "Свердловская", "г.", "Екатеринбург", "ул.", "Мира", "5", null, "7", null);

            Command<RefreshActiveViewCommand>().Run();
            var lines = ReportLines();
            // The mother's line is compared after trimming, with the fixed spacing the print uses
            // between label and name.
            Assert.Contains(lines, l => l.Trim() == "Мать         Морозова Ольга Ивановна");
            Assert.Contains(lines, l => l.Trim() == "Проживание: " + record.Card.FaktAddress);
            // Compared without trimming, so the label's padding has to match the print exactly.
            Assert.Contains(lines, l => l == "Адрес ОУ:          " + passport.GeneralData.Address);
            // Enrolment is shown as the earliest begin date among the study years in Data.
            Assert.Contains(lines, l => l == "Дата зачисления:   " + Data.StudyYears.Min(y => y.BeginDate).ToString("dd.MM.yyyy"));
            // The leaving line carries the order number and ends with the reason and the kind of
            // OU the pupil left for.
            Assert.Contains(lines, l => l.StartsWith("Сведения о выбытии: приказ № ") && l.EndsWith(", Смена места жительства, Муниципальное ОУ"));
        }

        [Fact]
        public void PupilMarksArePrintedFromTheMarksOfTheYear()
        {
            // Кузнецов's class 1002 takes Russian, mathematics and English; he has a 5 in Russian's first quarter (data file).
            var record = Data.Students.Single(s => s.Student.StudentId == 5003);
            ClickCardLink(record, "Оценки");

            var lines = ReportLines();
            Assert.Contains(lines, l => l.StartsWith("Учащийся: " + record.Card.Fio.LongFio));
            // The regex needs row 1, the subject, any whitespace, then a 5 followed by a space, so
            // the first-quarter mark is the first mark column.
            Assert.Contains(lines, l => System.Text.RegularExpressions.Regex.IsMatch(l, @"^ 1  Русский язык\s+5 "));
            Assert.Contains(lines, l => l.StartsWith(" 3  Английский язык"));
        }

        [Fact]
        public void ReportIsPrintedFromItsPreview()
        {
            // The marks print of pupil 5003 is opened, and its preview then has a print button.
            ClickCardLink(Data.Students.Single(s => s.Student.StudentId == 5003), "Оценки");
            bool printed = false;
            WithDialogs(() => { Find<Button>(Active, b => b.Text == "Печать").PerformClick(); return 0; }, form =>
                {
                    // Sent to the printer, not to the preview; stopped there, as the tests' machine may have no printer
                    // (then the preview says so in a message box over it).
                    var preview = Application.OpenForms.OfType<PrintPreviewDialog>().Single();
                    // At BeginPrint, a StandardPrintController cancels the job and sets the flag
                    // in one assignment. Other controllers let the job go on without setting it.
                    preview.Document.BeginPrint += (sender, e) => { if (preview.Document.PrintController is StandardPrintController) e.Cancel = printed = true; };
                    var toolBar = Find<ToolBar>(preview);
                    // The preview's toolbar click is raised through the protected OnButtonClick
                    // with its first button.
                    typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(toolBar, new object[] { new ToolBarButtonClickEventArgs(toolBar.Buttons[0]) });
                    // Closes every modal form, taken in reverse of their order in OpenForms, so no
                    // dialog stays open for later tests.
                    foreach (var open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).Reverse().ToList()) open.Close();
                });
            Assert.True(printed);
        }

        [Fact]
        public void T2CardIsPrintedFromTheWorkersGeneralData()
        {
            var record = Data.Workers[0];
            // Opens the worker's document, and its T-2 link is then clicked through reflection, as
            // the pupil card's link is.
            ViewService.ShowWorker(record.Worker.WorkerId);
            var link = Find<LinkLabel>((Control)ViewService.ActiveDocumentView, l => l.Text == "Личная карточка (Т-2)");
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });

            Assert.IsType<T2View>(ViewService.ActiveDocumentView);
            Assert.Contains(ReportLines(), l => l.Contains("Фамилия: " + record.Worker.Fio.Family));
            Assert.Contains(ReportLines(), l => l.Contains("Табельный номер: " + record.Worker.TabelNumber));

            // The birth place is changed on the shared worker card, and the refresh must show it
            // in the printed form.
            record.Card.GeneralData.BirthPlace = "Казань";
            Command<RefreshActiveViewCommand>().Run();
            Assert.Contains(ReportLines(), l => l.Contains("Место рождения: Казань"));
        }

        private static DtoStudentOrder Order()
        {
            // An enrolment order of one pupil in 1 А. The other tests do not read this data; it
            // only feeds the print form.
            return new DtoStudentOrder(1, new DtoOrderInfo { OrderType = new OrderTypeEx { Key = OrderType.EnterNewOrder, Text = "О зачислении" }, Date = new DateTime(2026, 9, 1), OuName = "Школа № 1" })
                {
                    Students = new List<DtoOrderStudent> { new DtoOrderStudent("5001", "Иванов Иван Петрович") { SchoolClass = "1 А" } }
                };
        }

        [Fact]
        public void OrderPrintFormShowsTheOrderAndIssuesIt()
        {
            string[] lines = null;
            string caption = null;
            // WithDialogs returns the modal form's result. The callback copies the lines and
            // clicks the one button that is not the print button.
            var result = WithDialogs(() => ViewService.ShowOrderReportForm(Order(), OrderViewMode.Create), form =>
                {
                    var view = Find<OrderPrintFormView>(form);
                    lines = view.Lines;
                    var issue = Find<Button>(view, b => b.Text != "Печать");
                    caption = issue.Text;
                    issue.PerformClick();
                });

            // Clicking the issue button closes the form with OK.
            Assert.Equal(DialogResult.OK, result);
            // In create mode the issue button shows the presenter's create caption.
            Assert.Equal(OrderPrintFormViewPresenter.CreateButtonCaption, caption);
            Assert.Contains(lines, l => l.Trim() == "О зачислении");
            Assert.Contains(lines, l => l.Contains("Иванов Иван Петрович") && l.Contains("1 А"));
        }

        /// <summary>The print form's caption follows its mode, and a form without a mode is refused.</summary>
        [Fact]
        public void OrderPrintFormNeedsItsMode()
        {
            // Shown by name with the order alone and no OrderViewMode, the form refuses with an
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => ViewService.ShowModal("OrderPrintFormView", Order()));
        }

        [Fact]
        public void ReportWithoutATemplateIsRefused()
        {
            var reportViewService = (IReportViewService)Start()["ReportViewService"];
            // D4 has no template, and the exception message names the report type.
            var e = Assert.Throws<ArgumentException>(() => reportViewService.GetTemplate(ReportType.D4));
            Assert.Contains("D4", e.Message);
        }

        [Fact]
        public void StateColorerColoursOnlyTheReportCellsThatHaveAState()
        {
            var colorer = new ReportStateColorer();
            // A row whose only state is D4 in error.
            var row = new DtoCalculatedReportsInfo { ReportStatus = new Dictionary<ReportType, StatusType> { { ReportType.D4, StatusType.Error } } };
            Func<string, Color> back = property => ((SolidBrush)colorer.GetBrushes(row, property).BackBrush).Color;

            // The cell of a report that has a state gets its state's colour, here light coral for
            // an error.
            Assert.Equal(Color.FromKnownColor(KnownColor.LightCoral), back("ReportD4"));
            // A report column with no state, and a column that is not a report at all, both keep a
            // white background.
            Assert.Equal(Color.White, back("ReportD6"));
            Assert.Equal(Color.White, back("RegionName"));
        }
    }
}
