/*
 * Picks grid brushes for lesson rows. The background is always GhostWhite, and the text is grey
 * for a lesson whose Tariff flag is false.
 */
using System.Drawing;
using Contracts.DTO.StudyPlan;
using VelneLin;

namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    public class LessonTarifficationColorer : IBOColorer
    {
        #region IBOColorer Members

        public BOBrushes GetBrushes(object obj, string property)
        {
            BOBrushes result = new BOBrushes();

            DtoLessonInStudyPlan lesson = obj as DtoLessonInStudyPlan;

            result.BackBrush = new SolidBrush(Color.FromKnownColor(KnownColor.GhostWhite));
            // A null or non-lesson object fails this test, so it falls to the else branch and gets
            // normal WindowText coloring.
            if (obj is DtoLessonInStudyPlan && lesson != null && !lesson.Tariff)
            {
                result.ForeBrush = new SolidBrush(Color.FromKnownColor(KnownColor.GrayText));
            }
            else
            {
                result.ForeBrush = new SolidBrush(Color.FromKnownColor(KnownColor.WindowText));
            }

            return result;
        }

        #endregion
    }
}
