/*
 * A general report form. It has a report drop-down with a generate button, a column of input rows
 * below it, and a checked institution list docked on the left. The rows cover period, date,
 * teacher, study period, grouping and signer, class kinds, class, pupil filters with extra
 * columns, EGE, and test. The OtherReportViewPresenter created at the end of the constructor fills
 * the drop-downs and shows or hides each row and the institution panel through the *Visible
 * setters. It reads choices back through getters that return an id, or null when nothing is
 * picked. The view forwards ReportChanged, TeacherSelected and GeneratePressed.
 * StudentsInClassCheckBoxesChanged lets the presenter refuse a newly checked extra-column box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.DTO.Test;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.Reports
{
    /// <summary>
    /// Other reports: the report, and a panel of inputs for each kind of report, each shown when
    /// the presenter says the chosen report reads it; the OUs on the left.
    /// </summary>
    public class OtherReportView : DocumentViewBase, IOtherReportView
    {
        private readonly OuCheckList ous = new OuCheckList { Dock = DockStyle.Fill };
        private readonly Panel ouPanel = new Panel { Dock = DockStyle.Left, Width = 300 };
        private readonly FlowLayoutPanel inputs = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        private readonly ComboBox reports = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300, DisplayMember = "Key" };
        private readonly Button generate = new Button { Text = "Сформировать", AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText };
        /// <summary>
        /// The helper gives all five pickers the same short format and width.
        /// </summary>
        private readonly DateTimePicker beginDate = Picker(), endDate = Picker(), date = Picker(), fromBirthDate = Picker(), toBirthDate = Picker();
        /// <summary>
        /// The string given to each combo is its DisplayMember, the item property shown in the
        /// list.
        /// </summary>
        private readonly ComboBox teachers = Combo("ShortFio"), markTypes = Combo("Text"), signers = Combo("ShortFio"), classes = Combo("Title"), tests = Combo("Text");
        private readonly CheckBox egeBySubjects = Check("По предметам"), group = Check("Сгруппировать"), corClass = Check("Коррекционные"),
            dayClass = Check("Дневные"), evnClass = Check("Вечерние"), female = Check("Девочки"), male = Check("Мальчики"),
            byBirthDate = Check("По дате рождения"), addDocument = Check("Документ"), addLivingAddress = Check("Адрес проживания"),
            addParents = Check("Родители"), addHealth = Check("Здоровье"), addBirthDate = Check("Дата рождения");
        /// <summary>
        /// Each row container is kept so that a Visible setter can hide the whole line, labels
        /// included.
        /// </summary>
        private readonly Control periodPanel, datePanel, teacherPanel, studyPeriodPanel, groupPanel, movementPanel, classPanel, studentsPanel, egePanel, testPanel;

        public OtherReportView()
        {
            Size = new Size(900, 500);
            // Only the birth-date bounds get a check box, so they can stay unset; while unchecked,
            // FromBirthDate and ToBirthDate read null.
            fromBirthDate.ShowCheckBox = toBirthDate.ShowCheckBox = true;
            periodPanel = Row("Период с", beginDate, "по", endDate);
            datePanel = Row("На дату", date);
            teacherPanel = Row("Учитель", teachers);
            studyPeriodPanel = Row("Учебный период", markTypes);
            groupPanel = Row(group, "Подписывает", signers);
            movementPanel = Row("Классы", corClass, dayClass, evnClass);
            classPanel = Row("Класс", classes);
            studentsPanel = Row(female, male, byBirthDate, "с", fromBirthDate, "по", toBirthDate, "Добавить:", addDocument, addLivingAddress, addParents, addHealth, addBirthDate);
            egePanel = Row(egeBySubjects);
            testPanel = Row("Тестирование", tests);
            // The report row has no Visible setter, so it stays shown whatever report is picked.
            inputs.Controls.Add(Row("Отчет", reports, generate));
            // The column flows top-down, so the rows appear in this order, and a hidden row closes
            // its gap.
            inputs.Controls.AddRange(new[] { periodPanel, datePanel, teacherPanel, studyPeriodPanel, groupPanel, movementPanel, classPanel, studentsPanel, egePanel, testPanel });

            // This also fires when ReportList selects the first entry in code, so the presenter
            // hears ReportChanged after each refill, not only on user picks.
            reports.SelectedIndexChanged += (sender, e) => { if (ReportChanged != null) ReportChanged(); };
            // SelectionChangeCommitted fires only when the user picks a teacher, not when Teachers
            // refills the list.
            teachers.SelectionChangeCommitted += (sender, e) => { if (TeacherSelected != null) TeacherSelected(); };
            generate.Click += (sender, e) => { if (GeneratePressed != null) GeneratePressed(); };
            foreach (var box in new[] { addDocument, addLivingAddress, addParents, addHealth, addBirthDate })
            {
                // Each handler captures its own box, so the answer is applied to the box that
                // changed.
                var check = box;
                check.CheckedChanged += (sender, e) =>
                    {
                        // Data starts as the box's new state. With no handler attached, or a
                        // handler that leaves Data alone, a check therefore stands.
                        var args = new EventArgs<bool>(check.Checked);
                        // When a refused box is turned back off below, this handler runs again
                        // with false and the event fires once more; an unchecked box is never
                        // reset, so this stops there.
                        if (StudentsInClassCheckBoxesChanged != null) StudentsInClassCheckBoxesChanged(args);
                        // The presenter answers whether the boxes now checked are allowed.
                        if (check.Checked && !args.Data) check.Checked = false;
                    };
            }
            // Inside the left panel, the list fills the space left under the label, which is added
            // after it and docked to the top.
            ouPanel.Controls.Add(ous);
            ouPanel.Controls.Add(new Label { Text = "Образовательные учреждения", Dock = DockStyle.Top });
            // The inputs column fills whatever the left panel, added after it and docked first,
            // leaves over; while ouPanel is hidden, the column takes the full width.
            Controls.Add(inputs);
            Controls.Add(ouPanel);
            Presenter = new OtherReportViewPresenter(this);
        }

        private static DateTimePicker Picker()
        {
            return new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 };
        }

        private static ComboBox Combo(string displayMember)
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 250, DisplayMember = displayMember };
        }

        private static CheckBox Check(string text)
        {
            return new CheckBox { Text = text, AutoSize = true };
        }

        /// <summary>A line of inputs; a string stands for its label.</summary>
        private static Control Row(params object[] items)
        {
            // Rows never wrap; a wide row such as the pupils row grows to its full width and is
            // scrolled within the AutoScroll column.
            var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            foreach (var item in items)
                row.Controls.Add(item as Control ?? new Label { Text = (string)item, AutoSize = true, Anchor = AnchorStyles.Left });
            return row;
        }

        private static void Fill<T>(ComboBox combo, IEnumerable<T> items)
        {
            // Refilling drops the previous selection, so the matching Selected… getter returns
            // null until the user picks again.
            combo.Items.Clear();
            foreach (var item in items) combo.Items.Add(item);
        }

        private static DateTime? Value(DateTimePicker picker)
        {
            // An unchecked picker reads as null whatever date it shows; a checked one gives its
            // calendar day without the time.
            return picker.Checked ? picker.Value.Date : (DateTime?)null;
        }

        private static void SetValue(DateTimePicker picker, DateTime? value)
        {
            // For null, the picker only gets unchecked and keeps its old date, which Value then
            // hides by returning null.
            picker.Checked = value.HasValue;
            if (value.HasValue) picker.Value = value.Value;
        }

        public IList<DtoOu> OuAllList { set { ous.All = value; } }
        public IList<DtoOu> OuSelectedList { get { return ous.Selected; } set { ous.Selected = value; } }
        public IList<DtoWorker> Teachers { set { Fill(teachers, value); } }
        public IList<StandardMarkTypeEx> StandardMarkTypes { set { Fill(markTypes, value); } }
        public IList<DtoSigner> Signers { set { Fill(signers, value); } }
        public IList<DtoSchoolClass> Classes { set { Fill(classes, value); } }
        public IList<DtoTest> Tests { set { Fill(tests, value); } }

        public IList<KeyValuePair<string, ReportType>> ReportList
        {
            set
            {
                Fill(reports, value);
                // Unlike the other drop-downs, the report list selects its first entry after every
                // fill.
                if (reports.Items.Count > 0) reports.SelectedIndex = 0;
            }
        }

        public ReportType? SelectedReport
        {
            // Unboxes the selected KeyValuePair to its ReportType, or returns null when nothing is
            // selected.
            get { return reports.SelectedItem == null ? (ReportType?)null : ((KeyValuePair<string, ReportType>)reports.SelectedItem).Value; }
        }

        public event Action GeneratePressed;

        public bool EgeControlVisible { set { egePanel.Visible = value; } }
        public bool EgeBySubjects { get { return egeBySubjects.Checked; } set { egeBySubjects.Checked = value; } }
        public bool PeriodControlVisible { set { periodPanel.Visible = value; } }
        public DateTime BeginDate { get { return beginDate.Value.Date; } set { beginDate.Value = value; } }
        public DateTime EndDate { get { return endDate.Value.Date; } set { endDate.Value = value; } }
        public bool DateControlVisible { set { datePanel.Visible = value; } }
        public DateTime Date { get { return date.Value.Date; } set { date.Value = value; } }
        public bool TeacherControlVisible { set { teacherPanel.Visible = value; } }
        /// <summary>
        /// This and the other Selected… getters cast SelectedItem to the type their list was filled
        /// with and return that item's id.
        /// </summary>
        public long? SelectedTeacher { get { return teachers.SelectedItem == null ? (long?)null : ((DtoWorker)teachers.SelectedItem).WorkerId; } }
        public bool StudyPeriodControlVisible { set { studyPeriodPanel.Visible = value; } }
        public StandardMarkType? SelectedStandardMarkType { get { return markTypes.SelectedItem == null ? (StandardMarkType?)null : ((StandardMarkTypeEx)markTypes.SelectedItem).Key; } }
        public bool GroupAndSignerControlVisible { set { groupPanel.Visible = value; } }
        public bool Group { get { return group.Checked; } set { group.Checked = value; } }
        /// <summary>
        /// For a signer, the id returned is the StavkaId of the chosen DtoSigner.
        /// </summary>
        public long? Signer { get { return signers.SelectedItem == null ? (long?)null : ((DtoSigner)signers.SelectedItem).StavkaId; } }
        public bool OuListPanelVisible { set { ouPanel.Visible = value; } }
        public bool MovementControlVisible { set { movementPanel.Visible = value; } }
        public bool CorClass { get { return corClass.Checked; } set { corClass.Checked = value; } }
        public bool DayClass { get { return dayClass.Checked; } set { dayClass.Checked = value; } }
        public bool EvnClass { get { return evnClass.Checked; } set { evnClass.Checked = value; } }
        public bool ClassControlVisible { set { classPanel.Visible = value; } }
        public long? SelectedClass { get { return classes.SelectedItem == null ? (long?)null : ((DtoSchoolClass)classes.SelectedItem).SchoolClassId; } }
        public bool StudentsInClassControlVisible { set { studentsPanel.Visible = value; } }
        public long? SelectedTestId { get { return tests.SelectedItem == null ? (long?)null : ((DtoTest)tests.SelectedItem).Id; } }
        public bool OtherTestControlVisible { set { testPanel.Visible = value; } }
        public bool Female { get { return female.Checked; } set { female.Checked = value; } }
        public bool Male { get { return male.Checked; } set { male.Checked = value; } }
        public bool ByBirthDate { get { return byBirthDate.Checked; } set { byBirthDate.Checked = value; } }
        /// <summary>
        /// Both birth-date bounds go through Value and SetValue, so null on either side means the
        /// picker is unchecked.
        /// </summary>
        public DateTime? FromBirthDate { get { return Value(fromBirthDate); } set { SetValue(fromBirthDate, value); } }
        public DateTime? ToBirthDate { get { return Value(toBirthDate); } set { SetValue(toBirthDate, value); } }
        public bool AddDocument { get { return addDocument.Checked; } set { addDocument.Checked = value; } }
        public bool AddLivingAddress { get { return addLivingAddress.Checked; } set { addLivingAddress.Checked = value; } }
        public bool AddParents { get { return addParents.Checked; } set { addParents.Checked = value; } }
        public bool AddHealth { get { return addHealth.Checked; } set { addHealth.Checked = value; } }
        public bool AddBirthDate { get { return addBirthDate.Checked; } set { addBirthDate.Checked = value; } }

        public event Action<EventArgs<bool>> StudentsInClassCheckBoxesChanged;
        public event Action ReportChanged;
        public event Action TeacherSelected;

        public Bitmap GenerateButtonIcon { set { generate.Image = value; } }
    }
}
