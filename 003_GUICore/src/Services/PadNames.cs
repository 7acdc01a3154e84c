/*
 * Pad id string constants grouped in a struct. Each value equals its field name, except
 * SchoolClassesPadView, whose value is SchoolClassListView.
 */
namespace GUI.Core.Services
{
    public struct PadNames
    {
		public const string QueryDesignerPadView = "QueryDesignerPadView";
        public const string WorkersPadView = "WorkersPadView";
        public const string StudyPlanPadView = "StudyPlanPadView";
        /// <summary>
        /// Anything that matches pads by id text must use this value, not the field name.
        /// </summary>
        public const string SchoolClassesPadView = "SchoolClassListView";
        public const string OrdersPadView = "OrdersPadView";
        public const string StudersPadView = "StudersPadView";
        public const string KinderPadView = "KinderPadView";
        public const string LessonsPadView = "LessonsPadView";
    }
}
