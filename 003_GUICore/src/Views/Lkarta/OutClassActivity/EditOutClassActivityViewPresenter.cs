/*
 * Loads one out-of-class activity DTO into the edit view, validates what the user enters and
 * writes it back into the same DTO on save. ReallyLoadDocument fills the dictionary lists before
 * the selections and keeps isSettingData true meanwhile, so change events raised while filling the
 * controls do not run the validator on a half-filled form. The dictionary service and validator
 * arrive through setters, and the loaded DTO is held between load and save.
 */
using Contracts.DTO;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;
using ActivityType = Contracts.DTO.Dictionaries.OutClassActivityType;
using ActivityPlaceType = Contracts.DTO.Dictionaries.OutClassActivityPlaceType;

namespace GUI.Core.Views.Lkarta.OutClassActivity
{
    public class EditOutClassActivityViewPresenter : EditableDocument
    {
        private readonly IEditOutClassActivityView view;
        private IDictionaryService dictionaryService;
        private IValidator validator;
        /// <summary>
        /// Starts true so that nothing reaches the validator before the first load has finished.
        /// </summary>
        private bool isSettingData = true;

        public IValidator OutClassActivityValidator
        {
            set { validator = value; }
        }

        private DtoOutClassActivity outClassActivity;

        public EditOutClassActivityViewPresenter(IEditOutClassActivityView view)
            : base(view)
        {
            this.view = view;
        }

        #region Properties

        public IDictionaryService DictionaryService
        {
            get { return dictionaryService; }
            set { dictionaryService = value; }
        }

        private readonly string title = "Добавление внеклассной деятельности";

        #endregion

        #region override

        /// <summary>
        /// Validates a throwaway DTO built from the current inputs, so the record being edited only
        /// changes on save; while data is being set it just reports whether the errors collection
        /// is already empty.
        /// </summary>
        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                DtoOutClassActivity outClass = new DtoOutClassActivity();  
                CollectInfo(outClass);
                validator.Validate(outClass, errors);
            }
            return errors.IsEmpty;
        }

        #endregion

        private void CollectInfo(DtoOutClassActivity outClass)
        {
            outClass.ActivityPlaceType = view.SelectedOutClassActivityPlaceType;
            outClass.ActivityType = view.SelectedOutClassActivityType;
            outClass.Date = view.ActivityDate;
            // Trimmed so leading or trailing spaces are neither saved nor seen by the validator.
            outClass.GroupName = view.GroupName.Trim();
        }

        public override object ReallySaveDocument()
        {
            // Copies the inputs into the DTO given to ReallyLoadDocument and returns that same
            // instance, so the caller that supplied it sees the edits in place.
            Validate(true);
            CollectInfo(outClassActivity);
            return outClassActivity;
        }


        public override string Title
        {
            get{return title;}
        }

        protected override void ReallyLoadDocument(object obj)
        {
            outClassActivity = (DtoOutClassActivity) obj;
            isSettingData = true;
            // Lists come before the selected values so the items to select are already in the
            // combo boxes' data sources.
            view.OutClassActivityTypeList = DictionaryService.GetStrings<ActivityType>();
            view.OutClassActivityPlaceTypeList = DictionaryService.GetStrings<ActivityPlaceType>();
            view.ActivityDate = outClassActivity.Date;
            view.GroupName = outClassActivity.GroupName;
            view.SelectedOutClassActivityPlaceType = outClassActivity.ActivityPlaceType;
            view.SelectedOutClassActivityType = outClassActivity.ActivityType;
            
            // Only from here on do input changes reach the validator.
            isSettingData = false;
        }

    }
}
