using System.Linq;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkerCard;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Worker.Stavka
{
    /// <summary>
    /// Shows a stavka with the dictionaries to choose its post and terms from and hands back the terms
    /// as edited. Validation runs on a fresh copy, so the loaded stavka stays as loaded and tells
    /// whether the editor is dirty.
    /// </summary>
    public class EditStavkaViewPresenter : EditableDocument
    {
        private readonly IEditStavkaView view;
        private DtoStavka stavka;

        public IDictionaryService DictionaryService { protected get; set; }
        public IValidator DtoStavkaValidator { private get; set; }

        public EditStavkaViewPresenter(IEditStavkaView view) : base(view)
        {
            this.view = view;
        }

        /// <summary>
        /// Set while the view is filled, so its change events do not validate half-shown terms.
        /// </summary>
        protected bool Loading { get; set; }

        public override string Title
        {
            get { return "Ставка"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            Loading = true;
            stavka = (DtoStavka) obj;
            view.JobList = DictionaryService.GetJobs();
            view.JobTypeList = DictionaryService.GetEnum<JobType, JobTypeEx>().ToList();
            view.JobCharacterList = DictionaryService.GetStrings<JobCharacter>();
            view.RatingList = DictionaryService.GetStrings<WorkerRating>();
            view.QualificationList = DictionaryService.GetStrings<QualificationType>();
            Show(stavka);
            Loading = false;
            Validate(false);
        }

        /// <summary>
        /// Shows the terms of a stavka; its post only if showPost.
        /// </summary>
        protected void Show(DtoStavka terms, bool showPost = true)
        {
            if (showPost)
            {
                view.Job = terms.Job;
                view.WorkingStartDate = terms.WorkingStartDate;
                view.WorkingEndDate = terms.WorkingEndDate;
            }
            view.JobType = terms.JobType;
            view.JobCharacter = terms.JobCharacter;
            view.StavkaPercent = terms.StavkaPercent;
            view.Money = terms.Money;
            view.ExtraMoney = terms.ExtraMoney;
            view.Rating = terms.Rating;
            view.Qualification = terms.Qualification;
            view.Department = terms.Department;
            view.ContractNumber = terms.ContractNumber;
            view.ContractDate = terms.ContractDate;
        }

        /// <summary>
        /// A new stavka of the terms shown, with what the view does not show (id, flags, trial period)
        /// taken from the loaded one.
        /// </summary>
        protected DtoStavka Collected()
        {
            return new DtoStavka
                {
                    Id = stavka.Id,
                    IsEditable = stavka.IsEditable,
                    IsFullyEditable = stavka.IsFullyEditable,
                    ValidateTrialPeriod = stavka.ValidateTrialPeriod,
                    WorkingStartDateCheck = stavka.WorkingStartDateCheck,
                    WorkingStartDateLimit = stavka.WorkingStartDateLimit,
                    TrialPeriod = stavka.TrialPeriod,
                    Job = view.Job,
                    JobType = view.JobType,
                    JobCharacter = view.JobCharacter,
                    StavkaPercent = view.StavkaPercent,
                    Money = view.Money,
                    ExtraMoney = view.ExtraMoney,
                    Rating = view.Rating,
                    Qualification = view.Qualification,
                    Department = Text(view.Department),
                    ContractNumber = Text(view.ContractNumber),
                    ContractDate = view.ContractDate,
                    WorkingStartDate = view.WorkingStartDate,
                    WorkingEndDate = view.WorkingEndDate
                };
        }

        /// <summary>
        /// Trimmed, and null when empty: spaces alone, or an empty field of a stavka that had none, do
        /// not make the editor dirty.
        /// </summary>
        protected static string Text(string text)
        {
            text = text.Trim();
            return text.Length == 0 ? null : text;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (Loading)
                return true;
            var edited = Collected();
            DtoStavkaValidator.Validate(edited, errors);
            IsDirty = !edited.Equals(stavka);
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            stavka = Collected();
            IsDirty = false;
            return stavka;
        }
    }
}
