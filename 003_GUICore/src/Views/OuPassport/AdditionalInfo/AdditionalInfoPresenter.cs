/*
 * Presenter for an additional-information form that moves a DtoAdditionalInfo into the view, fills
 * its dropdown lists and later reads the edited values back out. ReallyLoadDocument stores the
 * loaded DTO and fills the view. DoValidation builds a fresh DTO from the view, checks it with the
 * injected validator and compares it field by field with the loaded DTO to set IsDirty.
 * ReallySaveDocument returns the DTO that the latest validation produced. DictionaryService and
 * the validator must be assigned before loading or validating, because both are used without null
 * checks.
 */
using System;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.OuPassport;
using Contracts.Services;
using GUI.Core.Documents;

namespace GUI.Core.Views.OuPassport.AdditionalInfo
{
    public class AdditionalInfoPresenter: EditableDocument 
    {
        readonly IAdditioanlInfoView view;
        IDictionaryService dictionaryService;
        private Spring.Validation.IValidator validator;
        public Spring.Validation.IValidator OuPassportAdditionalInfoValidator {
            get {
                return validator;
            }
            set {
                validator = value;
            }
        }

        private DtoAdditionalInfo dtoAddInfo;
        public DtoAdditionalInfo DtoAddInfo
        {
            get
            {
                return dtoAddInfo;
            }
            set
            {
                dtoAddInfo = value;
            }
        }

        public IDictionaryService DictionaryService
        {
            set
            {
                dictionaryService = value;
            }
        }

        /// <summary>
        /// Reloads the subclass choices whenever the class selection changes, so the subclass list
        /// always belongs to the selected class. A cleared class clears the list.
        /// </summary>
        void OnOuClassChanged(object sender, EventArgs arg)
        {
            if (view.OuClass != null)
                view.OuSubClassList = dictionaryService.GetSubclassList(view.OuClass.Value);
            else
                view.OuSubClassList = null;
        }

        public AdditionalInfoPresenter(IAdditioanlInfoView view): base(view)
        {
            this.view = view;
            // Subscribed once, in the constructor, so subclass lists follow class changes for the
            // presenter's whole lifetime.
            view.OuClassChanged += OnOuClassChanged;
        }

        private DtoAdditionalInfo CollectInfo()
        {
            DtoAdditionalInfo info = new DtoAdditionalInfo
            {
                AttestationOuDate = view.AttestationOuDate,
                Email = view.Email,
                Fax = view.Faks,
                JuridicalForm = view.JuridicalFormType,
                NumberUstavOu = view.NumberUstavOu,
                OpenOuDate = view.OpenOuDate,
                OrganOpenOu = view.OrganOpenOu,
                OrganUstavOu = view.OrganUstavOu,
                OuClass = view.OuClass,
                OuSubclass = view.OuSubClass,
                Phone = view.Phone,
                PropertyType = view.PropertyType,
                UstavOuDate = view.UstavOuDate,
                Vedomstvo = view.Vedomstvo,
                WebSite = view.Webpage,
            };
            if (info.Email != null)
                info.Email = info.Email.Trim().ToLower();
            if (info.WebSite != null)
                info.WebSite = info.WebSite.Trim().ToLower();
            // An entirely empty form yields null rather than an empty DTO.
            if (info.IsEmpty) return null;
            return info;
        }

        private DtoAdditionalInfo validatedDto;
        /// <summary>
        /// Returns the DTO that DoValidation last stored in validatedDto, so the saved value is
        /// whatever the most recent validation collected from the view.
        /// </summary>
        public override object 	ReallySaveDocument()
        {
            Validate(true); 
            return validatedDto;
        }

        /// <summary>
        /// True while ReallyLoadDocument is writing into the view. During that time DoValidation
        /// reports success without reading the partly filled form.
        /// </summary>
        private bool settingData; 
        protected override bool DoValidation(Spring.Validation.ValidationErrors errors)
        {
            if (settingData) return true;
            validatedDto = CollectInfo();
            validator.Validate(validatedDto, errors);
            IsDirty = !(dtoAddInfo.AttestationOuDate == validatedDto.AttestationOuDate
                && dtoAddInfo.Email == validatedDto.Email
                && dtoAddInfo.Fax == validatedDto.Fax
                && dtoAddInfo.JuridicalForm == validatedDto.JuridicalForm
                && dtoAddInfo.NumberUstavOu == validatedDto.NumberUstavOu
                && dtoAddInfo.OpenOuDate == validatedDto.OpenOuDate
                && dtoAddInfo.OrganOpenOu == validatedDto.OrganOpenOu
                && dtoAddInfo.OrganUstavOu == validatedDto.OrganUstavOu
                && dtoAddInfo.OuClass == validatedDto.OuClass
                && dtoAddInfo.OuSubclass == validatedDto.OuSubclass
                && dtoAddInfo.Phone == validatedDto.Phone
                && dtoAddInfo.PropertyType == validatedDto.PropertyType
                && dtoAddInfo.UstavOuDate == validatedDto.UstavOuDate
                && dtoAddInfo.Vedomstvo == validatedDto.Vedomstvo
                && dtoAddInfo.WebSite == validatedDto.WebSite);
            return errors.IsEmpty;
        }

        public override string Title
        {
            get { return "Дополнительные сведения"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            settingData = true;
            DtoAdditionalInfo dtoAddInfo = obj as DtoAdditionalInfo;
            // A null or non-DTO argument becomes an empty DTO, so dtoAddInfo is never null once
            // loading finishes, which DoValidation's comparison needs.
            if (dtoAddInfo == null) dtoAddInfo = new DtoAdditionalInfo();
            this.dtoAddInfo = dtoAddInfo;
            view.Email = dtoAddInfo.Email;
            view.Faks = dtoAddInfo.Fax;
            view.Phone = dtoAddInfo.Phone;
            view.Webpage = dtoAddInfo.WebSite;
            view.OpenOuDate = dtoAddInfo.OpenOuDate;
            view.UstavOuDate = dtoAddInfo.UstavOuDate;
            view.AttestationOuDate = dtoAddInfo.AttestationOuDate;
            view.OrganOpenOu = dtoAddInfo.OrganOpenOu;
            view.OrganUstavOu = dtoAddInfo.OrganUstavOu;
            view.NumberUstavOu = dtoAddInfo.NumberUstavOu;

            // The lists are filled before their selected values are assigned, so each selection
            // has matching items in its list.
            view.VedomstvoList = dictionaryService.GetStrings<BossInstitutionType>();
            view.PropertyTypeList = dictionaryService.GetStrings<PropertyType>();
            view.JuridicalFormTypeList = dictionaryService.GetStrings<JuridicalFormType>();
            view.OuClassList = dictionaryService.GetEnum<OuClass, OuClassEx>();
            // OuClass is assigned before OuSubClass. If the view raises OuClassChanged here, the
            // subclass list is filled before the subclass is selected.
            view.OuClass = dtoAddInfo.OuClass;
            view.OuSubClass = dtoAddInfo.OuSubclass;
            view.PropertyType = dtoAddInfo.PropertyType;
            view.JuridicalFormType = dtoAddInfo.JuridicalForm;
            view.Vedomstvo = dtoAddInfo.Vedomstvo;
            // Cleared only at the end, so validation resumes once every field and list has been
            // set.
            settingData = false;
        }
    }
}
