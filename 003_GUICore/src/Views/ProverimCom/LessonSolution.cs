using Contracts.DTO.ProverimCom;

namespace GUI.Core.Views.ProverimCom
{
    /// <summary>
    /// A pick of the lesson step: the lesson of the OU (Solution) chosen for a pupil's lesson of
    /// the file.
    /// </summary>
    public class LessonSolution
    {
        public ConflictingStudent Student { get; set; }
        public ConflictingLesson Lesson { get; set; }
        public LessonVariant Solution { get; set; }
    }
}
