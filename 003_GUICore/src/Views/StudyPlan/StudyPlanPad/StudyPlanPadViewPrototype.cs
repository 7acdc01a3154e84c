/*
 * Declares an empty grid view class that binds study plan pad rows to their presenter.
 */
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudyPlan;
using Spring.Validation;

namespace GUI.Core.Views.StudyPlan.StudyPlanPad
{
	public class StudyPlanPadViewPrototype : BaseGridView<DtoStudyPlanForClassPad, StudyPlanPadViewPresenter>
	{
		public StudyPlanPadViewPrototype()
		{
		}
	}
}
