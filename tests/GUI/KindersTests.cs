/*
 * Drives the kindergarten screens of the running client: each test runs the command or
 * view-service call a user would trigger, reads the controls StartTests.Find locates, and checks
 * the result through StudentService. xUnit builds a new instance per test, so the constructor's
 * switch to the kindergarten's OU and Dispose's closing of documents and switch back bracket every
 * test. The last test deletes the child it adds, which keeps the senior group at zero children for
 * the pad test.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Commands;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views.KinderLkarta.Lkarta;
using GUI.Core.Views.KinderPad;
using GUI.Core.Views.Lkarta.GeneralData;
using GUI.Core.Views.NewKinders;
using Spring.WinForms;
using Xunit;

namespace Tests.GUI
{
    /// <summary>
    /// The kinder pad, the kinder card and new kinders, from their commands, in the data file's
    /// kindergarten (OU 103).
    /// </summary>
    [Collection("Spring context")]
    public class KindersTests : IDisposable
    {
        private const long Kindergarten = 103;
        /// <summary>
        /// The OU that was active before the test, kept so Dispose can restore it for tests in
        /// other classes.
        /// </summary>
        private readonly long startOu;

        public KindersTests()
        {
            startOu = StartTests.ContextService.OuId;
            StartTests.ContextService.ChangeOu(Kindergarten);
        }

        /// <summary>
        /// Each pass closes the active document, with IsDirty cleared first so the close finds
        /// nothing to save; the loop stops once no document is active, and only then is the
        /// starting OU restored.
        /// </summary>
        public void Dispose()
        {
            while (ViewService.ActiveDocumentView != null)
            {
                var document = ViewService.ActiveDocumentView.Document as IEditableDocument;
                if (document != null) document.IsDirty = false;
                ViewService.CloseActiveDocument();
            }
            StartTests.ContextService.ChangeOu(startOu);
        }

        /// <summary>
        /// Looked up by name in the context StartTests.Start() returns, on every access rather than
        /// cached.
        /// </summary>
        private static IViewService ViewService
        {
            get { return (IViewService)StartTests.Start()["ViewService"]; }
        }

        private static IStudentService StudentService
        {
            get { return (IStudentService)StartTests.Start()["StudentService"]; }
        }

        [Fact]
        public void PadShowsTheGroupsWithTheirChildren()
        {
            StartTests.Command<ShowKinderPadCommand>().Run();
            // The pad is searched for within the main form App.Instance.Form, not within the
            // active document.
            var pad = StartTests.Find<KinderPadView>((Form)App.Instance.Form);
            var groups = StartTests.Find<TreeView>(pad).Nodes.Cast<KinderGroupTreeNode>().ToList();

            // A group node shows the group's name and its child count; the empty senior group's
            // node is grey, and stays at 0 because the new-kinders test deletes the child it adds.
            Assert.Contains(groups, n => n.Text == "Средняя (2)");
            Assert.Contains(groups, n => n.Text == "Старшая (0)" && n.ForeColor == System.Drawing.Color.Gray);

            ViewService.ShowDocument("KinderListView", "Средняя");
            var list = StartTests.Find<DataGridView>((Control)ViewService.ActiveDocumentView);
            Assert.Equal("Группа Средняя", ViewService.ActiveDocumentView.Document.Title);
            // The two rows match the count of two shown in the group's node.
            Assert.Equal(2, list.Rows.Count);
        }

        [Fact]
        public void CardOpensTheChildAndSavesHisData()
        {
            // Single requires the junior group to hold exactly one child and throws otherwise.
            long id = StudentService.GetKinderListByGroup("Младшая").Single().Id;
            ViewService.ShowKinderLKarta(id);
            var card = (KinderLkartaView)ViewService.ActiveDocumentView;
            IGeneralDataView general = StartTests.Find<GeneralDataView>(card);

            Assert.Equal("Орлова", general.FioFamily);
            general.BirthPlace = "Казань";
            // Saved through the command, as the menu would; the card is then read back through the
            // service and the document must be clean.
            StartTests.Command<SaveActiveViewCommand>().Run();

            Assert.Equal("Казань", StudentService.GetStudentCard(id).BirthPlace);
            Assert.False(card.Document.IsDirty);
        }

        [Fact]
        public void NewKindersJoinTheirGroupAndAnEmptyNameIsRefused()
        {
            StartTests.Command<AddNewKindersCommand>().Run();
            var view = (NewKindersView)ViewService.ActiveDocumentView;
            Func<string, Button> button = text => StartTests.Find<Button>(view, b => b.Text == text);

            view.Family = "Зайцев";
            view.Sex = Sex.Male;
            view.Birthdate = new DateTime(2022, 6, 1);
            view.Group = "Старшая";
            // Without a first name the entry is rejected: exactly one error text, and no child is
            // stored in the group.
            button("Добавить").PerformClick();
            Assert.Equal(new[] {"Поле должно быть заполнено"}, Errors(view));
            Assert.Empty(StudentService.GetKinderListByGroup("Старшая"));

            view.Name = "Егор";
            button("Добавить").PerformClick();
            Assert.Empty(Errors(view));
            button("Сохранить").PerformClick();
            Assert.False(view.Document.IsDirty);

            var saved = StudentService.GetKinderListByGroup("Старшая").Single();
            // No patronymic was entered, so the list's text ends in a space after the first name.
            Assert.Equal("Зайцев Егор ", saved.Fio);
            Assert.True(StudentService.GetStudentCard(saved.Id).Newbie);
            // Deleted so the senior group is empty again, for this test's next run and for the pad
            // test's count of 0.
            StudentService.DeleteNewStudent(saved.Id);
        }

        /// <summary>The texts the view's error marks show.</summary>
        private static string[] Errors(EditableDocumentView view)
        {
            // EditableDocumentView keeps its ErrorProvider in a private field, read here by
            // reflection.
            var provider = (ErrorProvider)typeof(EditableDocumentView)
                .GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            // Mono's GetError adds a mark beside the control it is asked of: the fields are listed first.
            var fields = Controls(view).Where(c => c is TextBox || c is ComboBox || c is DateTimePicker).ToList();
            // Controls without an error give an empty text and are dropped, leaving the error
            // texts in control order.
            return fields.Select(provider.GetError).Where(e => !string.IsNullOrEmpty(e)).ToArray();
        }

        private static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            // Depth-first: each control is yielded before its own children, so fields nested at
            // any depth are reached.
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (var child in Controls(control)) yield return child;
            }
        }
    }
}
