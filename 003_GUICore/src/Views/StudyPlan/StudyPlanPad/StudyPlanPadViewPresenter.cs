/*
 * Presenter of the study plan pad grid, listing the class study plans of the study year held by
 * ContextService. A double click opens the plan as a document by its StudyPlanForClassId. The add
 * button shows AddStudyPlanView modally and, on OK, creates the plan from the dialog's saved DTO
 * and reloads the grid. When the view also implements IStudyPlanPadView, its copy button opens
 * CopyStudyPlanView as a modal dialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.StudyPlan;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.WinForms.Events;
using VelneLin;
using EventArgs = System.EventArgs;

namespace GUI.Core.Views.StudyPlan.StudyPlanPad
{
    /// <summary>
    /// The pad of the class study plans of the current study year: a double click opens the plan,
    /// add creates one through the add dialog, copy opens the copy dialog.
    /// </summary>
    public class StudyPlanPadViewPresenter : BaseGridViewPresenter<DtoStudyPlanForClassPad>
    {
        public IStudyPlanService StudyPlanService { private get; set; }
        public IContextService ContextService { private get; set; }

        public StudyPlanPadViewPresenter()
        {
            title = "Учебные планы";
            Style = new ClassDisplayStyle("Name:caption=Учебный план;r=true", "ClassNumber:caption=Параллель;r=true",
                                          "IsFiveDay:caption=Пятидневка;r=true;bool=да,");
        }

        public override IBaseGridView<DtoStudyPlanForClassPad> View
        {
            set
            {
                base.View = value;
                // Only a view that is also an IStudyPlanPadView has the copy button; other grid
                // views get just the base behaviour.
                var padView = value as IStudyPlanPadView;
                if (padView != null)
                {
                    padView.CopyStudyPlan += (sender, e) => ViewService.ShowModal("CopyStudyPlanView", null, "Копирование учебного плана");
                }
            }
        }

        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoStudyPlanForClassPad> e)
        {
            ViewService.ShowDocument("StudyPlanView", e.Data.StudyPlanForClassId);
        }

        protected override void ViewAddRecordClick(object sender, EventArgs e)
        {
            var addView = ViewService.GetView<IEditableDocumentView>("AddStudyPlanView");
            if (ViewService.ShowModal(addView, null) == DialogResult.OK)
            {
                // The dialog's document is saved only after OK, and its result is cast to
                // DtoAddStudyPlan, so the add view's presenter must return that type.
                StudyPlanService.CreateStudyPlanForClass((DtoAddStudyPlan) addView.Document.SaveDocument());
                ReloadDocument();
            }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The obj argument is ignored: the plans are always fetched for the current study
            // year.
            base.ReallyLoadDocument(StudyPlanService.GetStudyPlansForClasses(ContextService.StudyYear.Id));
        }

        public override object ReallySaveDocument()
        {
            return view.DataList;
        }
    }
}
