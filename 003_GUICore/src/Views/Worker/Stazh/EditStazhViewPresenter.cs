/*
 * Backs the dialog that recalculates a worker's stazh for a new date. Loading shows the stored
 * date and years/months/days as the old values, copies them into the new fields, then sets the new
 * date to the current time. Whenever the view reports a change of the new date, the old values are
 * projected to that date with StazhOnDate, and the result fills the new fields. Saving writes only
 * the new date and counts into the loaded object.
 */
namespace GUI.Core.Views.Worker.Stazh
{
    using System;
    using Contracts.DTO.WorkerCard;
    using Contracts.Services;
    using Contracts.Utils;
    using Documents;
    using Spring.Validation;

    public class EditStazhViewPresenter : EditableDocument
    {
        private readonly IEditStazhView view;
        private DtoWorkerStazh stazh;
        private IValidator validator;
        private IContextService contextService;

        public IContextService ContextService
        {
            set { contextService = value; }
        }

        public IValidator StazhValidator
        {
            set { validator = value; }
        }

        /// <summary>
        /// Example: if the new date is cleared, the new years, months and days all become 0.
        /// Otherwise the recalculated values replace them, and the old fields are left unchanged.
        /// </summary>
        private void OnNewStazhChanged(object sender, EventArgs arg)
        {
            if (view.NewDate != null)
            {
                DtoWorkerStazh st = new DtoWorkerStazh();
                st.StazhDate = view.OldDate;
                st.StazhYears = view.OldYear;
                st.StazhMonths = view.OldMonth;
                st.StazhDays = view.OldDay;

                st = st.StazhOnDate(view.NewDate.Value);

                view.NewYear = st.StazhYears;
                view.NewMonth = st.StazhMonths;
                view.NewDay = st.StazhDays;
            }
            else
            {
                view.NewYear = 0;
                view.NewMonth = 0;
                view.NewDay = 0;
            }
        }
        /// <summary>
        /// False while ReallyLoadDocument fills the view, so DoValidation adds no errors of its own
        /// during loading.
        /// </summary>
        private bool validateEnabled = true;

        public EditStazhViewPresenter(IEditStazhView view)
            : base(view)
        {
            this.view = view;
            // Subscribing here means every later assignment to NewDate, including the one during
            // loading, can trigger recalculation.
            view.NewDateChanged += OnNewStazhChanged;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (validateEnabled)
            {
                var st = new DtoWorkerStazh();
                CollectInfo(st);
                validator.Validate(st, errors);
            }

            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            CollectInfo(stazh);

            return stazh;
        }

        /// <summary>
        /// Reads only the new fields; the old values never reach the saved object.
        /// </summary>
        private void CollectInfo(DtoWorkerStazh st)
        {
            st.StazhDate = view.NewDate;
            st.StazhYears = view.NewYear;
            st.StazhMonths = view.NewMonth;
            st.StazhDays = view.NewDay;
        }

        public override string Title
        {
            // Only valid after a document has been loaded, since it reads the loaded object.
            get { return stazh.StazhType; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            stazh = (DtoWorkerStazh)obj;
            validateEnabled = false;
            view.OldDate = stazh.StazhDate;
            view.OldYear = stazh.StazhYears;
            view.OldMonth = stazh.StazhMonths;
            view.OldDay = stazh.StazhDays;
            view.NewYear = stazh.StazhYears;
            view.NewMonth = stazh.StazhMonths;
            view.NewDay = stazh.StazhDays;
            // Set last so any recalculation starts from the old values already placed in the view;
            // contextService must be assigned before loading.
            view.NewDate = contextService.Now;
            validateEnabled = true;
        }
    }
}
