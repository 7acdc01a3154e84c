/*
 * Shows a study plan as two grids in a horizontal split, subject hours above and lessons below,
 * and turns toolbar clicks, row selection, cell edits and double clicks into events for the
 * StudyPlanViewPresenter made in the constructor. The presenter answers through the setters and
 * through SetHoursError and SetLessonsError, which write validation messages as row error text.
 * HoursStyle and LessonsStyle have to be set before Hours and Lessons, because each data source is
 * built with the style held at that moment. Events that carry an item are dropped when no item is
 * at hand.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.StudyPlan;
using GUI.Core.Documents;
using Spring.Validation;
using Spring.WinForms.Events;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;

namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    /// <summary>
    /// A study plan: its hours by subject area above (the hours are edited in the grid), its
    /// lessons below, each with the buttons that add, fill, edit and remove them.
    /// </summary>
    public class StudyPlanView : EditableDocumentView, IStudyPlanView
    {
        /// <summary>
        /// The hours grid is editable in place, but rows are not added in it; adding goes through
        /// AddHoursEvent, and an ended cell edit raises HoursChangedEvent.
        /// </summary>
        private readonly BODataGridView hoursGrid = new BODataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, MultiSelect = false };
        /// <summary>
        /// Lessons are never edited in cells: a change goes through the toolbar or a double click
        /// and the lesson events.
        /// </summary>
        private readonly BODataGridView lessonsGrid = new BODataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true,
            MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        private readonly Label hoursInfo = new Label { Dock = DockStyle.Bottom, Height = 20 };
        private readonly Label lessonInfo = new Label { Dock = DockStyle.Bottom, Height = 20 };
        /// <summary>
        /// The styles are read only when Hours or Lessons is set, so a later style change does not
        /// restyle the grid until the data is set again.
        /// </summary>
        private ClassDisplayStyle hoursStyle;
        private ClassDisplayStyle lessonsStyle;
        /// <summary>
        /// Both halves of the lesson info label are kept, so that each setter can rebuild the whole
        /// text with the other half.
        /// </summary>
        private string lessonInfo1, lessonInfo2;

        public StudyPlanView()
        {
            var hoursTools = new ToolStrip();
            hoursTools.Items.Add("Добавить часы", null, (s, e) => raise(AddHoursEvent));
            // When the grid gives no selected item (null), raise drops the event, so
            // RemoveHoursEvent handlers never get a null item.
            hoursTools.Items.Add("Удалить часы", null, (s, e) => raise(RemoveHoursEvent, hoursGrid.SelectedItem<DtoSubjectHours>()));
            var lessonTools = new ToolStrip();
            lessonTools.Items.Add("Заполнить занятия", null, (s, e) => raise(FillLessonsEvent));
            lessonTools.Items.Add("Добавить занятие", null, (s, e) => raise(AddLessonEvent));
            lessonTools.Items.Add("Занятие экстерната", null, (s, e) => raise(AddExternLessonEvent));
            lessonTools.Items.Add("Изменить занятие", null, (s, e) => raise(EditLessonEvent, lessonsGrid.SelectedItem<DtoLessonInStudyPlan>()));
            lessonTools.Items.Add("Удалить занятие", null, (s, e) => raise(RemoveLessonEvent, lessonsGrid.SelectedItem<DtoLessonInStudyPlan>()));
            // Each grid is added before its label and toolbar, so the docked label and toolbar
            // take their edges first and the Fill grid takes what is left.
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(hoursGrid);
            split.Panel1.Controls.Add(hoursInfo);
            split.Panel1.Controls.Add(hoursTools);
            split.Panel2.Controls.Add(lessonsGrid);
            split.Panel2.Controls.Add(lessonInfo);
            split.Panel2.Controls.Add(lessonTools);
            Controls.Add(split);
            // Raised each time the selection moves; a move to no row is dropped by raise.
            hoursGrid.SelectionChanged += delegate { raise(HoursSelectedEvent, hoursGrid.SelectedItem<DtoSubjectHours>()); };
            // Fires whenever an hours cell leaves edit mode, even with its value unchanged, and
            // carries no item.
            hoursGrid.CellEndEdit += delegate { raise(HoursChangedEvent); };
            // A row index of -1 is the header row, so a double click there opens nothing.
            lessonsGrid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) raise(EditLessonEvent, lessonsGrid.SelectedItem<DtoLessonInStudyPlan>()); };
            // The presenter is made last, after every control and handler is in place.
            Presenter = new StudyPlanViewPresenter(this);
        }

        /// <summary>
        /// With no subscribers the handler is null and nothing happens.
        /// </summary>
        private void raise(EventHandler handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// The event is dropped when the item is null as well, so typed handlers always get an
        /// item.
        /// </summary>
        private void raise<T>(EventHandler<EventArgs<T>> handler, T data) where T : class
        {
            if (handler != null && data != null) handler(this, new EventArgs<T>(data));
        }

        public IList<DtoSubjectHours> Hours
        {
            set
            {
                // Null empties the grid; otherwise the list is wrapped with the current hours
                // style, and columns are sized to their content with the last one filling the
                // width.
                hoursGrid.DataSource = value == null ? null : new BODataSource<DtoSubjectHours>(value, hoursStyle);
                hoursGrid.AutoResizeColumnsLastColumnFill(DataGridViewAutoSizeColumnsMode.AllCells);
            }
        }

        public IList<DtoLessonInStudyPlan> Lessons
        {
            set
            {
                lessonsGrid.DataSource = value == null ? null : new BODataSource<DtoLessonInStudyPlan>(value, lessonsStyle);
                lessonsGrid.AutoResizeColumnsLastColumnFill(DataGridViewAutoSizeColumnsMode.AllCells);
            }
        }

        public string HoursInfo
        {
            set { hoursInfo.Text = value; }
        }

        public string LessonInfo1
        {
            // The two halves are joined by four spaces; a half not set yet is null and adds
            // nothing, so LessonInfo1 "A" alone gives "A" and four spaces.
            set { lessonInfo1 = value; lessonInfo.Text = lessonInfo1 + "    " + lessonInfo2; }
        }

        public string LessonInfo2
        {
            set { lessonInfo2 = value; lessonInfo.Text = lessonInfo1 + "    " + lessonInfo2; }
        }

        public event EventHandler AddHoursEvent;
        public event EventHandler<EventArgs<DtoSubjectHours>> RemoveHoursEvent;
        public event EventHandler<EventArgs<DtoSubjectHours>> HoursSelectedEvent;
        public event EventHandler HoursChangedEvent;
        public event EventHandler FillLessonsEvent;
        public event EventHandler AddLessonEvent;
        public event EventHandler AddExternLessonEvent;
        public event EventHandler<EventArgs<DtoLessonInStudyPlan>> EditLessonEvent;
        public event EventHandler<EventArgs<DtoLessonInStudyPlan>> RemoveLessonEvent;

        public void SetHoursError(DtoSubjectHours subjectHours, ValidationErrors errors)
        {
            setRowError(hoursGrid, subjectHours, errors);
        }

        public void SetLessonsError(DtoLessonInStudyPlan lesson, ValidationErrors errors)
        {
            setRowError(lessonsGrid, lesson, errors);
        }

        /// <summary>
        /// Finds the item's row by its index in the grid's data source and does nothing when there
        /// is no data or the item is not in it. Every message of every provider is joined with
        /// newlines, so empty errors give empty text and clear the row's earlier error mark.
        /// </summary>
        private void setRowError(BODataGridView grid, object item, ValidationErrors errors)
        {
            if (grid.DataSource == null) return;
            int row = grid.DataSource.IndexOf(item);
            if (row < 0) return;
            var messages = new List<string>();
            foreach (string provider in errors.Providers)
                foreach (string message in errors.GetResolvedErrors(provider, MessageSource))
                    messages.Add(message);
            grid.Rows[row].ErrorText = string.Join("\n", messages.ToArray());
        }

        public DialogResult AskUser(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The caption is fixed; the button the user pressed is returned for the caller to act
            // on.
            return MessageBox.Show(message, "КИАСУО", buttons, icon);
        }

        public ClassDisplayStyle HoursStyle
        {
            // Only stored; it takes effect the next time Hours is set.
            set { hoursStyle = value; }
        }

        public ClassDisplayStyle LessonsStyle
        {
            set { lessonsStyle = value; }
        }
    }
}
