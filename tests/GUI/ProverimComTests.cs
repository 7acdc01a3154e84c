using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.ProverimCom;
using GUI.Core.Commands;
using GUI.Core.Services;
using GUI.Core.Views.ProverimCom;
using Xunit;
using static Tests.GUI.StartTests;

namespace Tests.GUI
{
    /// <summary>
    /// The ProverimCom exchange as the program opens it from its menu, against the server stand-in.
    /// </summary>
    [Collection("Spring context")]
    public class ProverimComTests
    {
        [Fact]
        public void ExportWritesTheOusPupilsAndTheirLessonsToTheChosenFile()
        {
            var viewService = (IViewService)Start()["ViewService"];
            Command<ExportProverimComCommand>().Run();
            var view = (ExportProverimComView)viewService.ActiveDocumentView;
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pcom");
            try
            {
                Assert.True(view.ExportToFile);
                var start = Find<Button>(view, b => b.Text == "Начать экспорт");
                Assert.False(start.Enabled);
                WithDialogs(() =>
                    {
                        Find<Button>(view, b => b.Text == "Выбрать файл ...").PerformClick();
                        return 0;
                    },
                    form =>
                    {
                        Find<ComboBox>(form, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                        var save = Find<Button>(form, b => b.Text == "Save");
                        form.BeginInvoke((Action)save.PerformClick);
                    });
                Assert.Equal(path, view.Path);
                Assert.True(start.Enabled);
                start.PerformClick();

                // The export writes the file on a worker thread.
                var until = DateTime.Now.AddSeconds(20);
                while (!(File.Exists(path) && File.ReadAllText(path).Contains("lesson\t")) && DateTime.Now < until)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                var lines = File.ReadAllLines(path);
                Assert.Contains(lines, l => l.StartsWith("student\t5001\tИванов\tИван\tПетрович\t"));
                Assert.Contains(lines, l => l.StartsWith("lesson\t"));
                Assert.DoesNotContain(lines, l => l.Contains("Васильев"));
            }
            finally
            {
                File.Delete(path);
                Command<CloseActiveDocumentCommand>().Run();
            }
        }

        [Fact]
        public void StatisticsListsTheLessonsMarksOfEveryTypeAndFiltersByTheChosenOne()
        {
            var viewService = (IViewService)Start()["ViewService"];
            Command<ShowProverimComStatCommand>().Run();
            var view = (ProverimComStatView)viewService.ActiveDocumentView;
            try
            {
                var grid = Find<DataGridView>(view);
                Func<ProverimComStat[]> rows = () => grid.Rows.Cast<DataGridViewRow>().Select(r => (ProverimComStat)r.DataBoundItem).ToArray();
                var combo = Find<ComboBox>(view);
                Assert.Null(combo.SelectedItem);
                var first = combo.Items.Cast<StandardMarkTypeEx>().Single(t => t.Key == StandardMarkType.FirstQuarter);
                var all = rows();
                Assert.Contains(all, r => r.Subject == "Русский язык" && r.MarkType == first.Text && r.Count >= 1);

                combo.SelectedItem = first;
                var filtered = rows();
                Assert.NotEmpty(filtered);
                Assert.All(filtered, r => Assert.Equal(first.Text, r.MarkType));
                Assert.Contains(all, r => r.MarkType != first.Text);
            }
            finally
            {
                Command<CloseActiveDocumentCommand>().Run();
            }
        }
    }
}
