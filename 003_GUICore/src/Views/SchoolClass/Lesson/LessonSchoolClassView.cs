/*
 * Grid of DtoSchoolClassLesson rows with single selection that raises SelectionChanged with the
 * lesson of the current row.
 */
using System;
using Contracts.DTO.SchoolClass;
using Spring.WinForms.Events;

namespace GUI.Core.Views.SchoolClass.Lesson
{
    /// <summary>
    /// The lesson grid: reports the lesson of the current row whenever it changes.
    /// </summary>
    public class LessonSchoolClassView : BaseGridView<DtoSchoolClassLesson, LessonSchoolClassViewPresenter>, ILessonSchoolClassView
    {
        public LessonSchoolClassView()
        {
            dataGrid.MultiSelect = false;
            dataGrid.SelectionChanged += gridSelectionChanged;
        }

        public event EventHandler<EventArgs<DtoSchoolClassLesson>> SelectionChanged;

        private void gridSelectionChanged(object sender, EventArgs e)
        {
            var row = dataGrid.CurrentRow;
            // Skips when no one listens, no row is current, nothing is bound, or the current row
            // lies past the data, such as a new-row line.
            if (SelectionChanged == null || row == null || dataGrid.DataSource == null || row.Index >= dataGrid.DataSource.Count)
            {
                return;
            }
            SelectionChanged(this, new EventArgs<DtoSchoolClassLesson>((DtoSchoolClassLesson) dataGrid.DataSource[row.Index]));
        }
    }
}
