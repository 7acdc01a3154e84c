/*
 * Presenter for the physical-data editor. ReallyLoadDocument fills the view's lists from the
 * dictionary service and copies the incoming DtoPhysicalData into the controls. DoValidation reads
 * the controls into a scratch DTO and runs the validator, and ReallySaveDocument copies them back
 * into the loaded DTO. DictionaryService and PhysicalDataValidator must be assigned from outside
 * before loading or validating.
 */
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Lkarta.PhysicalData
{
    public class AddPhysicalDataViewPresenter : EditableDocument
    {
        const string title = "Добавление физических данных";
        private readonly IAddPhysicalDataView view;
        private DtoPhysicalData physicalData;
        public IDictionaryService DictionaryService { private get; set; }
        public IValidator PhysicalDataValidator { private get; set; }

        /// <summary>
        /// Stays false only while ReallyLoadDocument pushes values into the view, whose change
        /// handlers call FireValidate on half-filled fields.
        /// </summary>
        private bool validateEnabled = true;

        #region конструктор
        public AddPhysicalDataViewPresenter(IAddPhysicalDataView view)
            : base(view)
        {
            this.view = view;
        }
        #endregion

        #region IDocumentPresenter Members
        /// <summary>
        /// Validates a new DTO rather than the loaded one, so a check never alters the record.
        /// While loading, the validator is skipped and the result only says whether errors was
        /// already empty.
        /// </summary>
        protected override bool DoValidation(ValidationErrors errors)
        {
            if (validateEnabled)
            {
                var phys = new DtoPhysicalData();
                CollectInfo(phys);

                PhysicalDataValidator.Validate(phys, errors);
            }
            return errors.IsEmpty;
        }
        #endregion

        #region IHaveAssessment Members
        /// <summary>
        /// ReallyLoadDocument must have run first, or physicalData is null. The returned object is
        /// the instance given to load, now overwritten with the view's values.
        /// </summary>
        public override object ReallySaveDocument()
        {
            Validate(true);

            CollectInfo(physicalData);

            return physicalData;
        }

        /// <summary>
        /// Here view.Height is the interface property, not the control's pixel height.
        /// </summary>
        private void CollectInfo(DtoPhysicalData phys)
        {
            phys.BearingType = view.SelectedBearing;
            phys.HasChronicalDecease = view.HasChronicalDecease;
            phys.HealthGroupType = view.SelectedHealthGroup;
            phys.HearingType = view.SelectedHearing;
            phys.PtLessonGroupType = view.SelectedPTLessonGroup;
            phys.SpeechDefectType = view.SelectedSpeechDefect;
            phys.Date = view.InspectionDate;
            phys.Height = view.Height;
            phys.Weight = view.Weight;
            phys.Vision = view.Vision;
        }


        public override string Title
        {
            get { return title; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            physicalData = (DtoPhysicalData)obj;
            validateEnabled = false;

            // Lists are filled before selections are set, because a combo can only select an item
            // present in its data source.
            view.BearingList = DictionaryService.GetStrings<BearingType>();
            view.HealthGroupList = DictionaryService.GetStringsOrdered<HealthGroupType>();
            view.HearingList = DictionaryService.GetStrings<HearingType>();
            view.PTLessonGroupList = DictionaryService.GetStrings<PTLessonGroupType>();
            view.SpeechDefectList = DictionaryService.GetStrings<SpeechDefectType>();
            view.VisionTypeList = DictionaryService.GetStrings<VisionType>();


            view.SelectedBearing = physicalData.BearingType;
            view.HasChronicalDecease = physicalData.HasChronicalDecease;
            view.SelectedHealthGroup = physicalData.HealthGroupType;
            view.SelectedHearing = physicalData.HearingType;
            view.SelectedPTLessonGroup = physicalData.PtLessonGroupType;
            view.SelectedSpeechDefect = physicalData.SpeechDefectType;
            view.InspectionDate = physicalData.Date;
            view.Height = physicalData.Height;
            view.Weight = physicalData.Weight;
            view.Vision = physicalData.Vision;

            validateEnabled = true;
        }
        #endregion        
    }
}
