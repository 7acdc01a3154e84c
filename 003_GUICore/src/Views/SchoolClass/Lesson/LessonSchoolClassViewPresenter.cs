/*
 * Sets up the base grid presenter for lessons with a default title and columns. It re-raises the
 * view's row selection and the base double-click handling as its own SelectionChanged and
 * DoubleClick events, with the presenter as sender.
 */
using System;
using Contracts.DTO.SchoolClass;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.SchoolClass.Lesson
{
    /// <summary>
    /// Grid of a class's lessons (or of the extern lessons): passes on which lesson is chosen and
    /// which one is double-clicked. The title is set by whoever opens it.
    /// </summary>
    public class LessonSchoolClassViewPresenter : BaseGridViewPresenter<DtoSchoolClassLesson>
    {
        public LessonSchoolClassViewPresenter()
        {
            title = "Предметы";
            Style = new ClassDisplayStyle("LessonName:caption=Предмет", "Fio:caption=Учитель",
                                          "FederalHours:caption=Федеральные часы", "RegionHours:caption=Региональные часы",
                                          "SchoolHours:caption=Школьные часы", "TotalStudent:caption=Учеников");
        }

        public event EventHandler<EventArgs<DtoSchoolClassLesson>> SelectionChanged;
        public event EventHandler<EventArgs<DtoSchoolClassLesson>> DoubleClick;

        public override IBaseGridView<DtoSchoolClassLesson> View
        {
            set
            {
                base.View = value;
                var lessonView = value as ILessonSchoolClassView;
                // Only views that implement ILessonSchoolClassView report selection. Other views
                // still get the base wiring but raise no SelectionChanged.
                if (lessonView != null)
                {
                    lessonView.SelectionChanged += (sender, e) => { if (SelectionChanged != null) SelectionChanged(this, e); };
                }
            }
        }

        public void SetTitle(string newTitle)
        {
            title = newTitle;
        }

        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoSchoolClassLesson> e)
        {
            // The base reaction runs before listeners of DoubleClick are told.
            base.ViewDoubleClickReactionNeeded(sender, e);
            if (DoubleClick != null) DoubleClick(this, e);
        }
    }
}
