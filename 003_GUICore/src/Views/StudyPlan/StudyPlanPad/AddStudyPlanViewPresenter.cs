/*
 * Presenter for the dialog that adds a study plan. Loading takes a study plan DTO and fills the
 * view: class types come from the dictionary service, and federal plans are filtered by class
 * type. Changing the class type later refreshes the federal plans and the default name. Saving
 * validates the document and then copies the view's values into the stored DTO. DictionaryService
 * and AddStudyPlanValidator are assigned through properties after construction, so they must be
 * set before loading or validating.
 */
using Contracts.DTO.Dictionaries;
using Spring.Validation;
using Contracts.Services;
using Contracts.DTO.StudyPlan;

namespace GUI.Core.Views.StudyPlan.StudyPlanPad
{
	public class AddStudyPlanViewPresenter : Documents.EditableDocument
	{
		private DtoAddStudyPlan studyPlan = new DtoAddStudyPlan();
		private readonly string title = "Добавление учебного плана";
		private readonly IAddStudyPlan view;
		private IDictionaryService dictionaryService;

		/// <summary>
		/// While false, DoValidation skips the validator; ReallyLoadDocument clears it while it
		/// fills the view.
		/// </summary>
		private bool validateEnabled = true;

		private IValidator addStudyPlanValidator;

		public AddStudyPlanViewPresenter(IAddStudyPlan view)
			: base(view)
		{
			this.view = view;
			view.ClassTypeChanged += OnClassTypeChanged;
		}

		public IDictionaryService DictionaryService
		{
			get { return dictionaryService; }
			set { dictionaryService = value; }
		}

		public IValidator AddStudyPlanValidator
		{
			set { addStudyPlanValidator = value; }
		}

		private void OnClassTypeChanged(object sender, System.EventArgs arg)
		{
			var features = dictionaryService.GetFederalPlansByClassType(view.ClassType);
			// A null or empty result clears both the list and the selection; otherwise the first
			// plan is preselected.
			if (features == null || features.Count == 0)
			{
				view.federalStudyPlanList = null;
				view.federalStudyPlan = null;
			}
			else
			{
				view.federalStudyPlanList = features;
				view.federalStudyPlan = features[0];
			}
			view.NameStudyPlan = GetDefaultPlanName(view.ClassType);
		}

		public override object ReallySaveDocument()
		{
			Validate(true);
			CollectInfo(studyPlan);
			return studyPlan;
		}

		public override string Title => title;

		/// <inheritdoc />
		protected override bool DoValidation(ValidationErrors errors)
		{
			if (validateEnabled)
			{
				// Validation runs on a fresh DTO, so the stored studyPlan keeps its values when
				// the check fails.
				DtoAddStudyPlan newStudyPlan = new DtoAddStudyPlan();
				CollectInfo(newStudyPlan);
				addStudyPlanValidator.Validate(newStudyPlan, errors);
			}

			return errors.IsEmpty;
		}

		protected override void ReallyLoadDocument(object obj)
		{
			studyPlan = (DtoAddStudyPlan)obj;
			if (studyPlan == null)
				studyPlan = new DtoAddStudyPlan();

            // A missing class type falls back to ClassType._0, so the lookups below always receive
            // a value.
            studyPlan.ClassType = studyPlan.ClassType ?? ClassType._0;

			validateEnabled = false;
			view.ClassTypeList = dictionaryService.GetEnum<ClassType, ClassTypeEx>();
			view.ClassType = studyPlan.ClassType;
			var list = dictionaryService.GetFederalPlansByClassType(studyPlan.ClassType);
			view.federalStudyPlanList = list;
			var federalStudyPlan = list != null && list.Count > 0 ? list[0] : null;
			view.federalStudyPlan = federalStudyPlan;
			view.IsFiveDay = studyPlan.IsFiveDay;
			view.NameStudyPlan = GetDefaultPlanName(studyPlan.ClassType);
			validateEnabled = true;
		}

		private void CollectInfo(DtoAddStudyPlan sp)
		{
			sp.ClassType = view.ClassType;
			sp.IsFiveDay = view.IsFiveDay;
			sp.Name = view.NameStudyPlan.Trim();
			// An Id of 0 records that no federal plan is selected.
			sp.IdFederalPlan = view.federalStudyPlan == null ? 0 : view.federalStudyPlan.Id;
		}

		public static string GetDefaultPlanName(ClassType? type)
		{
			// The enum's numeric value is placed in the name, so a type whose value is 5 gives "УП
			// 5 класса"; null gives null.
			return type.HasValue ? $"УП {(int) type.Value} класса" : null;
		}
	}
}
