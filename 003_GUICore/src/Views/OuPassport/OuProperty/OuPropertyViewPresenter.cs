/*
 * Loads a DtoStudyingSchedule into the study schedule view. At save, it writes back only the
 * chosen overall schedule and does not copy the per-class rows. While settingData is true, the
 * view's change events are ignored, so filling the view at load does not mark the section dirty.
 */
using Contracts.DTO.Dictionaries;
using Contracts.DTO.OuPassport;
using Contracts.Services;
using GUI.Core.Documents;
using VelneLin;

namespace GUI.Core.Views.OuPassport.OuProperty
{
    /// <summary>
    /// Edits the study schedule it is loaded with and returns that same object from save.
    /// </summary>
    public class OuPropertyViewPresenter : EditableDocument
    {
        private readonly IOuPropertyView view;
        private DtoStudyingSchedule schedule;
        /// <summary>
        /// This is true only while the view is being filled during load.
        /// </summary>
        private bool settingData;

        /// <summary>
        /// This is set from outside and read on each load to fill the schedule list.
        /// </summary>
        public IDictionaryService DictionaryService { private get; set; }

        public OuPropertyViewPresenter(IOuPropertyView view) : base(view)
        {
            this.view = view;
            view.StudyingScheduleChanged += (sender, e) => { if (!settingData) IsDirty = true; };
            view.GridItemChanged += (sender, e) => { if (!settingData) IsDirty = true; };
        }

        public override string Title
        {
            get { return "Срок обучения"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            settingData = true;
            schedule = (DtoStudyingSchedule) obj;
            // The list is filled before the selection is set, because filling it clears any
            // selection.
            view.StudyingScheduleList = DictionaryService.GetEnum<StudyingSchedule, StudyingScheduleEx>();
            view.StudyingSchedule = schedule.StudyingSchedule;
            // The style is set before the rows, since the view uses it only when the rows are
            // assigned.
            view.Style = new ClassDisplayStyle(
                new FieldDefinition("SchoolClass", "Класс", true),
                new FieldDefinition("IsSchedule11", "11 лет", false, CellStyle.CheckBox),
                new FieldDefinition("IsSchedule12", "12 лет", false, CellStyle.CheckBox),
                new FieldDefinition("IsFinal", "Выпускной", false, CellStyle.CheckBox));
            view.ClassStudyingShedules = schedule.ClassStudyingSchedules;
            settingData = false;
        }

        public override object ReallySaveDocument()
        {
            // A schedule with nothing selected is stored as null.
            schedule.StudyingSchedule = view.StudyingSchedule;
            return schedule;
        }
    }
}
