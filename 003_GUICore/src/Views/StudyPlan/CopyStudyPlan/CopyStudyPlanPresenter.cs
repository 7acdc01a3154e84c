/*
 * Copies earlier study plans for classes. Loading fills the group-subject enumeration, the study
 * years, the plans of the default year and the subject hours of that year's first plan. Changing
 * the year or plan on the view refreshes the dependent lists through studyPlanService. Saving
 * copies every plan the user checked. Both services are set through property setters and must be
 * in place before loading or handling any view event.
 */
using System;
using Contracts.Services;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.StudyPlan.CopyStudyPlan
{
    /// <summary>
    /// штуки для копирования учебных планов
    /// </summary>
    public class CopyStudyPlanPresenter : EditableDocument
    {
        IDictionaryService dictionaryService;
        ICopyStudyPlanView view;
        IStudyPlanService studyPlanService;

        public IDictionaryService DictionaryService { set { dictionaryService = value; } }

        public CopyStudyPlanPresenter(ICopyStudyPlanView view)
        {
            this.view = view;
            view.StudyPlanChanged += OnStudyPlanChanged;
            view.StudyYearChanged += OnStudyYearChanged;
        }

        void OnStudyYearChanged(object sender, EventArgs e)
        {
            // Replaces only the plan list for the new year; subject hours are refreshed only when
            // the view raises StudyPlanChanged.
            view.StudyPlanList = studyPlanService.GetStudyPlansForClasses(view.StudyYear.Id);
        }

        void OnStudyPlanChanged(object sender, EventArgs e)
        {
            if (view.StudyPlan != null)
            {
                view.SubjectHoursList = studyPlanService.GetSubjHoursForPlan(view.StudyPlan.StudyPlanForClassId);
            }
            else
            {
                // With no plan selected the hours list is cleared rather than keeping the previous
                // plan's hours.
                view.SubjectHoursList = null;
            }
        }

        public override string Title
        {
            get { return "Скопировать старый учебный план"; }
        }

        public IStudyPlanService StudyPlanService
        {
            set { studyPlanService = value; }
        }

        /// <summary>
        /// Загрузка документа
        /// </summary>
        protected override void ReallyLoadDocument(Object obj)
        {
            view.GroupSubjectList = dictionaryService.GetEnum<GroupSubject, GroupSubjectEx>();
            var yearList = dictionaryService.GetAllStudyYears(false);
            // At least one study year is required, because an empty list makes this index throw.
            // With two or more years the second entry is the default: of three years, index 1 is
            // chosen. With a single year, index 0 is used.
            var year = yearList[0];
            if (yearList.Count > 1)
            {
                year = yearList[1];
            }
            view.StudyYearList = yearList;
            var studyPlanList = studyPlanService.GetStudyPlansForClasses(year.Id);
            view.StudyPlanList = studyPlanList;
            // Hours are loaded for the first plan only when the year has plans; otherwise the
            // hours list is not set here.
            if (studyPlanList != null && studyPlanList.Count > 0)
            {
                view.SubjectHoursList = studyPlanService.GetSubjHoursForPlan(studyPlanList[0].StudyPlanForClassId);
            }
            // The year is assigned only after the lists that depend on it have been filled.
            view.StudyYear = year;
        }

        public override object ReallySaveDocument()
        {
            var studyPlanList = view.CheckedStudyPlans;
            // Nothing is copied when the view reports no checked list, and an empty list copies
            // nothing as well.
            if (studyPlanList==null)
            {
                return null;
            }
            foreach (var item in studyPlanList)
            {
                // Each checked plan is copied by its StudyPlanForClassId, with one service call
                // per plan, in the view's order.
                studyPlanService.CopyPlan(item.StudyPlanForClassId);
            }
            // Returns null whether or not anything was copied.
            return null;    
        }
    }
}
