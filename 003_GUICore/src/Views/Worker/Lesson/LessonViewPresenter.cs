/*
 * Shows a worker's lessons in a three-column grid, painted by LessonColorer, which uses red text
 * for any lesson with 41 or more students.
 */
using System;
using Contracts.DTO.WorkerCard;
using System.Windows.Forms;
using System.Drawing;
using VelneLin;

namespace GUI.Core.Views.Worker.Lesson
{
    public class LessonViewPresenter : BaseGridViewPresenter<DtoLesson>
    {
        public LessonViewPresenter()
        {
            // The mask is filled with a property name and a caption for each column, and it names
            // LessonColorer by type and assembly for the colouring.
            string mask = "{0}: Caption = {1}; R = true; Color = GUI.Core.Views.Worker.Lesson.LessonColorer, GUI.Core";
            Style = new ClassDisplayStyle(new string[]
            {
                String.Format(mask, "Subject", "Предмет"),
                String.Format(mask, "GroupToDisplay", "Группа"),
                String.Format(mask, "HoursToDisplay", DtoLesson.HoursLegend)
            });
        }

        public override IBaseGridView<DtoLesson> View
        {
            set
            {
                base.View = value;
                // The toolbar and full-row selection are set only for a non-null view; a null view
                // is just passed to the base.
                if (value != null)
                {
                    value.ToolbarVisible = false;
                    value.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                }
            }
        }

        public override string Title
        {
            get { return "Занятия"; }
        }
    }

    public class LessonColorer : IBOColorer
    {
        private BOBrushes normal;
        private BOBrushes highlighted;

        public LessonColorer()
        {
            // Both brush sets share one background brush, so only the text colour differs.
            SolidBrush back = new SolidBrush(Color.WhiteSmoke);

            normal = new BOBrushes();
            normal.ForeBrush = new SolidBrush(Color.Black);
            normal.BackBrush = back;

            highlighted = new BOBrushes();
            highlighted.BackBrush = back;
            highlighted.ForeBrush = new SolidBrush(Color.Red);
        }

        #region IBOColorer Members

        public BOBrushes GetBrushes(object obj, string property)
        {
            DtoLesson dto = (DtoLesson)obj;
            // The threshold is inclusive: 40 students get black text, 41 get red. The property
            // name is ignored, so every column of a row gets the same colour.
            if (dto.TotalStudents >= 41)
                return highlighted;

            return normal;
        }

        #endregion
    }
}
