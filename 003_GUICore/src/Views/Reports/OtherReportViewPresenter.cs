/*
 * Drives a Windows Forms screen for generating miscellaneous reports: it fills the view with lists
 * and defaults, shows or hides parameter controls to suit the chosen report, and turns a Generate
 * press into a report-building delegate. ReallyLoadDocument loads the data and must run before the
 * handlers do real work, because it fills the mark-type dictionary they read. The isSettingData
 * flag makes the view's event handlers return early while loading, and loading ends by calling
 * OnReportChanged once. OnGeneratePressed validates the view's inputs for the selected report,
 * copies them into locals and passes a closure over them to ViewService.ShowReportForm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Contracts.DTO;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Services;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.Reports
{
    /// <summary>
    /// Presenter for the view; the services are filled in through their setters and are only read
    /// inside this class.
    /// </summary>
    public class OtherReportViewPresenter : Document
    {
        public IReportService ReportService { private get; set; }
        public IContextService ContextService { private get; set; }
        public IOuService OuService { private get; set; }
        public IViewService ViewService { private get; set; }
        public IIconService IconService { private get; set; }
        public IDictionaryService DictionaryService { private get; set; }
        public IWorkerService WorkerService { private get; set; }
        public ISchoolClassService SchoolClassService { private get; set; }
        public ITestService TestService { private get; set; }
        /// <summary>
        /// True while ReallyLoadDocument writes to the view, so that events raised by those writes
        /// are ignored.
        /// </summary>
        private bool isSettingData;
        private readonly IOtherReportView view;
        /// <summary>
        /// Maps a checkbox state to one mask character, so true gives '1' and false gives '0'.
        /// </summary>
        private readonly Func<bool, char> toMask = b => b ? '1' : '0';
        /// <summary>
        /// Mark types with their extended data, loaded once in ReallyLoadDocument; filtered for
        /// teachers and shown whole for class-master and study-period reports.
        /// </summary>
        private EnumDict<StandardMarkType, StandardMarkTypeEx> markTypeExs;

        /// <summary>
        /// Subscribes to all four view events here, so the handlers are live from construction,
        /// before any data is loaded.
        /// </summary>
        public OtherReportViewPresenter(IOtherReportView view)
        {
            this.view = view;
            view.GeneratePressed += OnGeneratePressed;
            view.ReportChanged += OnReportChanged;
            view.TeacherSelected += TeacherSelected;
            view.StudentsInClassCheckBoxesChanged += OnStudentsInClassCheckBoxesChanged;
        }

        /// <summary>
        /// Reports back through e.Data whether the count of '1' characters in the students-in-class
        /// mask is at most five.
        /// </summary>
        void OnStudentsInClassCheckBoxesChanged(EventArgs<bool> e)
        {
            e.Data = GenerateMaskForStudentInClassReport().Count(t => t == '1') <= 5;
        }

        /// <summary>
        /// Each visibility flag is recomputed from the selected report alone, so switching reports
        /// hides controls that no longer apply.
        /// </summary>
        void OnReportChanged()
        {
            if (isSettingData)
                return;
            var type = view.SelectedReport;

            if (!type.HasValue)
                return;

            var paramType = type.Value.ParamType();
            view.PeriodControlVisible = paramType == ReportParamType.Period;
            view.DateControlVisible = paramType == ReportParamType.Date;
            view.TeacherControlVisible = type.Value == ReportType.SubjectTeacher;
            view.StudyPeriodControlVisible = type.Value.NeedStudyPeriod();

            view.GroupAndSignerControlVisible = type.Value == ReportType.ClassRuk;
            view.MovementControlVisible = type.Value == ReportType.Movement;
            view.ClassControlVisible = type.Value == ReportType.StudentsInClass || type.Value == ReportType.ClassMaster;
            view.StudentsInClassControlVisible = type.Value == ReportType.StudentsInClass;
            view.EgeControlVisible = type.Value == ReportType.EgeReport || type.Value == ReportType.OtherTestReport;
            view.OtherTestControlVisible = type.Value == ReportType.OtherTestReport;
            // Mark types are reset only for these report types; other reports leave the list as it
            // was.
            if (type.Value == ReportType.SubjectTeacher)
            {
                view.StandardMarkTypes = new List<StandardMarkTypeEx>();
            }
            if (type.Value == ReportType.ClassMaster || type.Value == ReportType.StudyPeriodResult)
            {
                view.StandardMarkTypes = markTypeExs;
            }
            view.OuListPanelVisible = type.Value.NeedOuList();
        }

        void OnGeneratePressed()
        {
            if (isSettingData)
                return;
            var type = view.SelectedReport;
            // The && binds tighter than ||, so an empty OU selection blocks only reports that need
            // an OU list.
            if (!type.HasValue || type.Value.NeedOuList() && view.OuSelectedList.Count == 0)
                return;
            // Each check below returns without generating when its report lacks a required input.
            // For example, Movement needs at least one of the three class kinds ticked.
            if (type == ReportType.SubjectTeacher && (!view.SelectedTeacher.HasValue || !view.SelectedStandardMarkType.HasValue))
                return;
            if (type == ReportType.Movement && !view.CorClass && !view.DayClass && !view.EvnClass)
                return;
            if (type == ReportType.ClassMaster && (!view.SelectedClass.HasValue || !view.SelectedStandardMarkType.HasValue))
                return;
            if (type == ReportType.StudyPeriodResult && (!view.SelectedStandardMarkType.HasValue))
                return;
            if (type == ReportType.OtherTestReport && (!view.SelectedTestId.HasValue))
                return;
            if (type == ReportType.StudentsInClass && !StudentInClassParams().Any(t => t))
                return;
            // The generator is wrapped in a delegate and handed to the report form, which calls it
            // again on each refresh: it takes the view's values as they are when the button is
            // pressed, not the ones the view shows by then.
            var ous = view.OuSelectedList;
            var date = view.Date;
            var beginDate = view.BeginDate;
            var endDate = view.EndDate;
            var schoolClass = view.SelectedClass;
            var markType = view.SelectedStandardMarkType;
            var egeBySubjects = view.EgeBySubjects;
            Func<DtoReport> dtoReportFunc = null;
            switch (type.Value)
            {
                case ReportType.SubjectTeacher:
                    var teacher = view.SelectedTeacher.Value;
                    // ContextService.Now is read inside the closure, so each refresh uses the time
                    // of that call rather than the time of the press.
                    dtoReportFunc = () => ReportService.GenerateSubjectTeacherReport(teacher, markType.Value, ContextService.Now);
                    break;
                case ReportType.ClassRuk:
                    bool group = view.Group;
                    var signer = view.Signer;
                    dtoReportFunc = () => ReportService.GenerateClassRukReport(group, signer, date);
                    break;
                case ReportType.Movement:
                    // Copied so that later changes to the checkboxes do not alter what a refresh
                    // generates.
                    bool cor = view.CorClass, day = view.DayClass, evn = view.EvnClass;
                    dtoReportFunc = () => ReportService.GenerateMovementReport(cor, day, evn, beginDate, endDate, ous);
                    break;
                case ReportType.StudentsInClass:
                    Sex? sex;
                    // When both sex boxes are ticked, or neither is, sex is passed as null;
                    // otherwise the ticked one is used.
                    if (view.Female == view.Male)
                        sex = null;
                    else
                        sex = view.Male ? Sex.Male : Sex.Female;
                    bool byBirthDate = view.ByBirthDate;
                    var birthPeriod = new Period(view.FromBirthDate, view.ToBirthDate);
                    // For example, with only AddDocument and AddParents ticked the mask is
                    // "10100".
                    var mask = GenerateMaskForStudentInClassReport();
                    dtoReportFunc = () => ReportService.GenerateStudentInClassReport(schoolClass, sex, byBirthDate, birthPeriod, mask);
                    break;
                case ReportType.ClassMaster:
                    dtoReportFunc = () => ReportService.GenerateClassMasterReport(schoolClass.Value, markType.Value);
                    break;
                case ReportType.StudyPeriodResult:
                    dtoReportFunc = () => ReportService.GenerateStudyPeriodResultReport(ous, date, markType.Value);
                    break;
                case ReportType.EgeReport:
                    dtoReportFunc = () => ReportService.GenerateEgeReport(ous, egeBySubjects);
                    break;
                case ReportType.OtherTestReport:
                    var testId = view.SelectedTestId.Value;
                    dtoReportFunc = () => ReportService.GenerateOtherTestReport(ous, egeBySubjects, testId);
                    break;
            }
            // Report types without their own case fall back to a generator chosen by parameter
            // kind: date, period or study year.
            if (dtoReportFunc == null)
            {
                switch (type.Value.ParamType())
                {
                    case ReportParamType.Date:
                        dtoReportFunc = () => ReportService.GenerateDateReport(type.Value, ous, date);
                        break;
                    case ReportParamType.Period:
                        dtoReportFunc = () => ReportService.GeneratePeriodReport(type.Value, ous, beginDate, endDate);
                        break;
                    default:
                        // StudyYearId is read when the delegate runs, not when the button is
                        // pressed.
                        dtoReportFunc = () => ReportService.GenerateOtherReport(type.Value, ous, ContextService.StudyYearId);
                        break;
                }
            }
            ViewService.ShowReportForm(dtoReportFunc);
        }

        /// <summary>
        /// The order of these five flags fixes the character positions in the mask sent to the
        /// report service, so reordering them changes the report's meaning.
        /// </summary>
        IEnumerable<bool> StudentInClassParams()
        {
            yield return view.AddDocument;
            yield return view.AddLivingAddress;
            yield return view.AddParents;
            yield return view.AddHealth;
            yield return view.AddBirthDate;
        }


        string GenerateMaskForStudentInClassReport()
        {
            // Builds the mask by appending one character per flag, starting from an empty string.
            return StudentInClassParams().Aggregate(string.Empty, (result, next) => result + toMask(next));
        }

        /// <summary>
        /// Rebuilds the offered mark types from the study period types of the chosen teacher's
        /// lessons; with no teacher selected, the list is emptied.
        /// </summary>
        void TeacherSelected()
        {
            var teacherId = view.SelectedTeacher;
            if (teacherId.HasValue)
            {
                IList<StudyPeriodType> types = WorkerService.GetTeacherLessonsStudyPeriodTypes(teacherId.Value);
                List<StandardMarkType> standardMarkTypeExs = new List<StandardMarkType>();
                foreach (StudyPeriodType type in types)
                {
                    standardMarkTypeExs.AddRange(type.MarkTypes());
                }
                // The year mark is always offered, even when the teacher has no lessons or the
                // study period types give no mark types.
                standardMarkTypeExs.Add(StandardMarkType.Year);

                // A teacher whose lessons span several study period types can produce the same
                // mark type more than once, so duplicates are removed before filtering.
                IEnumerable<StandardMarkType> distinctMarkTypes = standardMarkTypeExs.Distinct();
                // Keeps only the dictionary entries whose key is a standard mark type and appears
                // in the teacher's list, so the dictionary's order is kept.
                view.StandardMarkTypes = markTypeExs.Where(t => t.Key.IsStandard() && distinctMarkTypes.Contains(t.Key)).ToList();
                return;
            }
            view.StandardMarkTypes = new List<StandardMarkTypeEx>();
        }


        protected override void ReallyLoadDocument(object obj)
        {
            // Set before any view property is written, because writing lists and checkboxes can
            // raise the view's events.
            isSettingData = true;
            view.GenerateButtonIcon = IconService.GetBitmap("PencilIcon");
            // An OU-level server offers only its own OU; any other server type offers all OUs of
            // the current region.
            IList<DtoOu> ous = ContextService.ServerType == Contracts.Services.ApplicationServerType.Ou ? new List<DtoOu> { OuService.GetCurrent() } : OuService.GetCurrentRegionOus();
            view.OuAllList = ous;

            IList<ReportTypeEx> reportTypeExs = ReportService.GetReportList(ReportGroupType.OtherReports);
            view.ReportList = reportTypeExs.Select(t => new KeyValuePair<string, ReportType>(t.Text, t.Key)).ToList();
            view.PeriodControlVisible = false;
            view.DateControlVisible = false;
            view.TeacherControlVisible = false;
            view.StudyPeriodControlVisible = false;
            view.GroupAndSignerControlVisible = false;
            view.MovementControlVisible = false;
            view.ClassControlVisible = false;
            view.StudentsInClassControlVisible = false;
            view.EgeControlVisible = false;
            view.OtherTestControlVisible = false;

            var year = ContextService.StudyYear;
            view.BeginDate = year.BeginDate;
            view.EndDate = year.EndDate;
            view.Date = ContextService.Now;
            // Must be loaded before OnReportChanged runs below, since that handler may hand this
            // dictionary to the view.
            markTypeExs = DictionaryService.GetEnum<StandardMarkType, StandardMarkTypeEx>();

            view.Teachers = WorkerService.GetTeachers();
            view.Signers = WorkerService.GetSigners();
            view.CorClass = false;
            // By default only day classes are ticked for the movement report, so it can be
            // generated without touching these boxes.
            view.DayClass = true;
            view.EvnClass = false;
            view.EgeBySubjects = true;

            view.Classes = SchoolClassService.GetSchoolClasses();
            // Both sexes are ticked at start, which sends a null sex to the students-in-class
            // report.
            view.Female = true;
            view.Male = true;
            view.ByBirthDate = true;
            view.FromBirthDate = ContextService.Now;
            view.ToBirthDate = ContextService.Now;
            // All five extra-data flags start unticked, so the students-in-class report cannot be
            // generated until at least one is ticked.
            view.AddDocument = false;
            view.AddLivingAddress = false;
            view.AddParents = false;
            view.AddHealth = false;
            view.AddBirthDate = false;
            view.Tests = TestService.GetAllForReport(ContextService.GetAppServerId());
            view.Group = true;
            // Cleared before OnReportChanged is called, since that handler returns at once while
            // the flag is set; the call then shows the controls for whichever report the view has
            // selected.
            isSettingData = false;
            OnReportChanged();
        }
        /// <summary>
        /// Fixed Russian caption shown as the document's title.
        /// </summary>
        public override string Title { get { return "Другая отчетность"; } }
    }
}
