/*
 * A read-only pane showing the contents of a pupil information message in five tabs: marks,
 * awards, achievements, physical data and deviations. The presenter fills the study-year and
 * school combos; choosing a year or a school raises StudyYearSelected or OuSelected for the
 * presenter. Marks are shown in a grid built with the style set before them. The other tabs are
 * grids with fixed columns bound to plain lists, and the deviation combos are disabled, so they
 * only show the selected value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.MigrationMessages.Xml;
using GUI.Core.Controls;
using GUI.Core.Documents;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;

namespace GUI.Core.Views.MigrationMessages
{
    /// <summary>
    /// The pane of a pupil's information message: his marks by study year and school, awards,
    /// achievements, physical data and deviations, one tab each.
    /// </summary>
    public class StudentInformationMessageView : DocumentViewBase, IStudentInformationMessageView
    {
        private readonly ComboBox studyYears = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 },
            ous = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
        private readonly BODataGridView marks = new BODataGridView { Dock = DockStyle.Fill, ReadOnly = true };
        /// <summary>
        /// Each grid is given alternating property names and headers: the award grid gets four
        /// columns, AwardDate first.
        /// </summary>
        private readonly DataGridView awards = Grid("AwardDate", "Дата", "Name", "Награда", "GivenBy", "Кем выдана", "Reason", "Основание");
        private readonly DataGridView achievements = Grid("ActionDate", "Дата", "Action", "Мероприятие", "Subject", "Предмет", "Level", "Уровень", "Result", "Результат");
        private readonly DataGridView physicalDatas = Grid("InspectionDate", "Дата осмотра", "Height", "Рост", "Weight", "Вес", "HealthGroup", "Группа здоровья",
            "PtLessonGroup", "Группа физкультуры", "Vision", "Зрение", "Hearing", "Слух", "Bearing", "Осанка", "SpeechDefect", "Речь", "HasChronicalDecease", "Хронические заболевания");
        private readonly ComboBox health = FormFields.Combo(270), invalid = FormFields.Combo(270), behavior = FormFields.Combo(270), development = FormFields.Combo(270);
        private ClassDisplayStyle markStyle;

        public StudentInformationMessageView()
        {
            var tabs = new TabControl { Dock = DockStyle.Fill };
            var marksPage = new TabPage("Успеваемость");
            var choice = new Panel { Dock = DockStyle.Top, Height = 40 };
            FormFields.Field(choice, 10, 10, "Учебный год", 100, studyYears);
            FormFields.Field(choice, 10, 220, "ОУ", 260, ous);
            marksPage.Controls.Add(marks);
            marksPage.Controls.Add(choice);
            var deviations = new TabPage("Особенности развития");
            // Disabled, so the deviation values can be read but not changed.
            foreach (var box in new[] { health, invalid, behavior, development }) box.Enabled = false;
            FormFields.Column(deviations, 180, "Особенности здоровья", health, "Инвалидность", invalid, "Отклонения в поведении", behavior, "Отклонения в развитии", development);
            tabs.TabPages.AddRange(new[] { marksPage, Page("Награды", awards), Page("Достижения", achievements), Page("Физические данные", physicalDatas), deviations });
            Controls.Add(tabs);
            studyYears.SelectedIndexChanged += (sender, e) =>
                {
                    // SelectedItem is null while the list is being cleared, so clearing raises
                    // nothing.
                    if (studyYears.SelectedItem != null && StudyYearSelected != null) StudyYearSelected((int) studyYears.SelectedItem);
                };
            ous.SelectedIndexChanged += (sender, e) =>
                {
                    // Sends the year chosen in the other combo together with the school name.
                    if (ous.SelectedItem != null && OuSelected != null) OuSelected((int) studyYears.SelectedItem, (string) ous.SelectedItem);
                };
            Presenter = new StudentInformationMessageViewPresenter(this);
            AutoWire(Presenter, "StudentInformationMessageViewPresenter");
        }

        private static DataGridView Grid(params string[] columns)
        {
            // AutoGenerateColumns is off, so only the listed columns appear, whatever other
            // properties the bound items have.
            var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoGenerateColumns = false };
            // i steps by 2: for the award grid, i = 0, 2, 4 and 6 give four columns, each named
            // and bound by columns[i] and headed by columns[i + 1].
            for (int i = 0; i < columns.Length; i += 2)
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = columns[i], DataPropertyName = columns[i], HeaderText = columns[i + 1], Width = 120 });
            return grid;
        }

        private static TabPage Page(string text, Control grid)
        {
            var page = new TabPage(text);
            page.Controls.Add(grid);
            return page;
        }

        /// <summary>
        /// The list is put in the combo's items, so that the value set next is found there before
        /// the pane is on a form; the first is chosen where asked.
        /// </summary>
        private static void Fill(ComboBox combo, IEnumerable items, bool first = false)
        {
            combo.Items.Clear();
            foreach (var item in items) combo.Items.Add(item);
            // Selecting index 0 raises SelectedIndexChanged, so the first year or school is
            // reported as soon as its list arrives.
            if (first && combo.Items.Count > 0) combo.SelectedIndex = 0;
        }

        public event Action<long, string> OuSelected;

        public event Action<long> StudyYearSelected;

        public IList<XmlAward> Awards { set { awards.DataSource = value; } }

        public IList<XmlAchievement> Achievments { set { achievements.DataSource = value; } }

        public IList<XmlPhysicalData> PhysicalDatas { set { physicalDatas.DataSource = value; } }

        /// <summary>
        /// Set before the marks: their grid is built with it.
        /// </summary>
        public ClassDisplayStyle MarkStyle { set { markStyle = value; } }

        /// <summary>
        /// Wrapped with the style held at this moment; a later MarkStyle changes nothing until the
        /// next Marks.
        /// </summary>
        public IList<MarkWrapper> Marks { set { marks.DataSource = new BODataSource<MarkWrapper>(value, markStyle); } }

        public HealthDeviationType HealthDeviationType { set { health.SelectedItem = value; } }

        public IList<HealthDeviationType> HealhDeviationList { set { Fill(health, value); } }

        public InvalidType InvalidType { set { invalid.SelectedItem = value; } }

        public IList<InvalidType> InvalidList { set { Fill(invalid, value); } }

        public BehaviorDeviationType BehaviorDeviationType { set { behavior.SelectedItem = value; } }

        public IList<BehaviorDeviationType> BehaviorDeviationList { set { Fill(behavior, value); } }

        public DevelopmentDeviationType? DevelopmentDeviationType
        {
            // Matched by key among the list items. Before the list is set, or when no item has the
            // key, nothing ends up selected.
            set { development.SelectedItem = development.Items.Cast<DevelopmentDeviationTypeEx>().FirstOrDefault(d => d.Key.Equals(value)); }
        }

        public IList<DevelopmentDeviationTypeEx> DevelopmentDeviationList { set { Fill(development, value); } }

        /// <summary>
        /// The years are boxed ints, which is what the year handler unboxes.
        /// </summary>
        public int[] StudyYears { set { Fill(studyYears, value, true); } }

        public string[] Ous { set { Fill(ous, value, true); } }
    }
}
