/*
 * Builds the card's pages once and loads each from one DtoWorkerCard fetched by worker id.
 * Dirtiness is tracked by subscribing to the editable documents' IsDirtyChanged; those handlers
 * are removed before a reload. Saving asks each editable document for its data in turn and
 * collects the names of tabs whose save throws a validation exception. Only when none fails is the
 * card sent to the worker service. The lessons, vacations and orders pages are loaded but not
 * listed among EditableDocuments, so they are neither saved nor watched. SetNewRating lets the
 * attestation grid copy a rating onto every post.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Contracts.DTO;
using Contracts.DTO.WorkerCard;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using GUI.Core.Views.Worker.Address;
using GUI.Core.Views.Worker.Award;
using GUI.Core.Views.Worker.Education;
using GUI.Core.Views.Worker.Enlightenment;
using GUI.Core.Views.Worker.GeneralData;
using GUI.Core.Views.Worker.Lesson;
using GUI.Core.Views.Worker.MilitaryRegistration;
using GUI.Core.Views.Worker.Order;
using GUI.Core.Views.Worker.Qualification;
using GUI.Core.Views.Worker.SocialPrivileges;
using GUI.Core.Views.Worker.Stazh;
using GUI.Core.Views.Worker.Vacation;
using GUI.Core.Views.Worker.WorkerBonus;

namespace GUI.Core.Views.Worker.WorkerCard
{
    /// <summary>
    /// Presenter of the worker card: builds one tab per page of the card on the first load and
    /// refills the same pages on reload. Saving collects every editable page into the card and
    /// sends it in one piece; a page that fails its validation cancels the whole save.
    /// </summary>
    public class WorkerCardViewPresenter : EditableDocument
    {
        /// <summary>
        /// Tab captions also serve as the names listed when a save fails.
        /// </summary>
        public const string GeneralDataTabName = "Общие сведения";
        public const string ContactsTabName = "Контакты";
        public const string EducationTabName = "Образование";
        public const string EnlightenmentTabName = "Квалификация и преподавание";
        public const string LessonsTabName = "Занятия";
        public const string QualificationTabName = "Аттестации и переподготовка";
        public const string AwardsTabName = "Награды";
        public const string MilitaryTabName = "Воинский учет";
        public const string SocialPrivilegesTabName = "Социальные льготы";
        public const string StazhTabName = "Стаж";
        public const string VacationsTabName = "Отпуска";
        public const string BonusesTabName = "Поощрения";
        public const string OrdersTabName = "Приказы";

        private readonly IWorkerCardView view;
        /// <summary>
        /// The card last loaded. Saving writes the pages' data back into this same object, so parts
        /// no page edits, such as Stavka, go back to the service as loaded or as SetNewRating
        /// changed them.
        /// </summary>
        private DtoWorkerCard card;
        private string title = "Сотрудник";
        /// <summary>
        /// Recreated for each save; CheckForError appends a failing tab's name to it.
        /// </summary>
        private StringBuilder saveErrors;

        private WorkerGeneralDataView generalDataView;
        private BaseGridView<DtoContact, ContactsWorkerViewPresenter> contactsView;
        private EducationView educationView;
        private WorkerEnlightenmentView enlightenmentView;
        private BaseGridView<DtoLesson, LessonViewPresenter> lessonsView;
        private WorkerQualificationView qualificationView;
        private BaseGridView<DtoWorkerAward, WorkerAwardViewPresenter> awardsView;
        private MilitaryRegistrationView militaryView;
        private BaseGridView<DtoSocialPrivilege, SocialPrivelegesPresenter> socialPrivilegesView;
        private BaseGridView<DtoWorkerStazh, WorkerStazhViewPresenter> stazhView;
        private BaseGridView<DtoVacation, VacationViewPresenter> vacationsView;
        private BaseGridView<DtoWorkerBonus, WorkerBonusPresenter> bonusesView;
        private BaseGridView<DtoOrderInfo, OrderViewPresenter> ordersView;

        public IWorkerService WorkerService { private get; set; }
        public IContextService ContextService { private get; set; }

        public WorkerCardViewPresenter(IWorkerCardView view) : base(view)
        {
            this.view = view;
        }

        public override string Title
        {
            get { return title; }
        }

        /// <summary>
        /// The documents that are saved into the card, each page's grids on their own.
        /// </summary>
        private IEnumerable<IEditableDocument> EditableDocuments
        {
            get
            {
                // Built afresh on each read from the current fields, so it works only after
                // CreateTabs. The education, enlightenment and qualification pages contribute only
                // their grids. Each Document is cast to IEditableDocument, and a view whose
                // document is not one makes the enumeration throw.
                return new IDocumentView[]
                    {
                        generalDataView, contactsView, educationView.EducationDocumentsView,
                        educationView.PostGraduateDocumentView, educationView.PartTimeStudyingView,
                        enlightenmentView.OccupationView, enlightenmentView.ForeignLanguageView,
                        qualificationView.AttestationView, qualificationView.QualificationUpgradeView,
                        qualificationView.RetrainingView, awardsView, militaryView, socialPrivilegesView,
                        stazhView, bonusesView
                    }.Select(v => (IEditableDocument) v.Document);
            }
        }

        private void childIsDirtyChanged(object sender, EventArgs e)
        {
            // Recomputed from all documents rather than from the sender, so the card stays dirty
            // while any of them is.
            IsDirty = EditableDocuments.Any(d => d.IsDirty);
        }

        /// <summary>
        /// The card view is cast to ITabbedView, so it must be a tabbed view.
        /// </summary>
        private void AddTab(string caption, IDocumentView page)
        {
            ((ITabbedView) view).AddTab(caption, page);
        }

        private void CreateTabs()
        {
            // Each field is assigned inside the call, so the page is kept for loading and saving
            // as well as added as a tab.
            AddTab(GeneralDataTabName, generalDataView = new WorkerGeneralDataView());
            AddTab(ContactsTabName, contactsView = new BaseGridView<DtoContact, ContactsWorkerViewPresenter>());
            AddTab(EducationTabName, educationView = new EducationView());
            AddTab(EnlightenmentTabName, enlightenmentView = new WorkerEnlightenmentView());
            AddTab(LessonsTabName, lessonsView = new BaseGridView<DtoLesson, LessonViewPresenter>());
            // The attestation grid's presenter gets a reference back to this card so it can call
            // SetNewRating; the cast requires that grid's document to be a
            // WorkerAttestationViewPresenter.
            AddTab(QualificationTabName, qualificationView = new WorkerQualificationView());
            ((WorkerAttestationViewPresenter) qualificationView.AttestationView.Document).WorkerCardViewPresenter = this;
            AddTab(AwardsTabName, awardsView = new BaseGridView<DtoWorkerAward, WorkerAwardViewPresenter>());
            AddTab(MilitaryTabName, militaryView = new MilitaryRegistrationView());
            AddTab(SocialPrivilegesTabName, socialPrivilegesView = new BaseGridView<DtoSocialPrivilege, SocialPrivelegesPresenter>());
            AddTab(StazhTabName, stazhView = new BaseGridView<DtoWorkerStazh, WorkerStazhViewPresenter>());
            AddTab(VacationsTabName, vacationsView = new BaseGridView<DtoVacation, VacationViewPresenter>());
            AddTab(BonusesTabName, bonusesView = new BaseGridView<DtoWorkerBonus, WorkerBonusPresenter>());
            AddTab(OrdersTabName, ordersView = new BaseGridView<DtoOrderInfo, OrderViewPresenter>());
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The argument is the worker id boxed as a long.
            var id = (long) obj;
            // On a reload the documents exist and are already subscribed; removing the handlers
            // first keeps the loop after loading from attaching a second copy.
            if (generalDataView != null)
            {
                foreach (var document in EditableDocuments)
                    document.IsDirtyChanged -= childIsDirtyChanged;
            }

            card = WorkerService.GetWorkerCard(id, ContextService.Now);
            // A missing worker aborts the load before the title or any page is touched, so both
            // keep their previous state.
            if (card == null)
                throw new IxmenexException("Сотрудник не найден");
            // The title is the short name, the shared separator and the code, set before the pages
            // load.
            title = card.GeneralData.Fio.ShortFio + Utils.IdSeparator + card.GeneralData.IxmenexCode;

            ((System.Windows.Forms.Control) view).SuspendLayout();
            // Pages are created only on the first load; later loads refill the same ones.
            if (generalDataView == null)
                CreateTabs();

            generalDataView.Document.LoadDocument(card.GeneralData);
            contactsView.Document.LoadDocument(card.Contacts);
            // Composite pages receive the whole card, and each of their grids then receives its
            // own list.
            educationView.Document.LoadDocument(card);
            educationView.EducationDocumentsView.Document.LoadDocument(card.EducationDocuments);
            educationView.PostGraduateDocumentView.Document.LoadDocument(card.PostGraduateDocuments);
            educationView.PartTimeStudyingView.Document.LoadDocument(card.PartTimeStudyings);
            enlightenmentView.Document.LoadDocument(card);
            enlightenmentView.OccupationView.Document.LoadDocument(card.Occupations);
            enlightenmentView.ForeignLanguageView.Document.LoadDocument(card.ForeignLanguages);
            lessonsView.Document.LoadDocument(card.Lessons);
            qualificationView.Document.LoadDocument(card);
            qualificationView.AttestationView.Document.LoadDocument(card.Attestations);
            qualificationView.QualificationUpgradeView.Document.LoadDocument(card.QualificationUpgrades);
            qualificationView.RetrainingView.Document.LoadDocument(card.Retrainings);
            awardsView.Document.LoadDocument(card.Awards);
            militaryView.Document.LoadDocument(card.MilitaryRegistration);
            socialPrivilegesView.Document.LoadDocument(card.SocialPrivileges);
            stazhView.Document.LoadDocument(card.Stazh);
            vacationsView.Document.LoadDocument(card.Vacations);
            bonusesView.Document.LoadDocument(card.Bonuses);
            ordersView.Document.LoadDocument(card.Orders);

            // Each document is reset to clean and subscribed only afterwards, so changes raised
            // during loading or by the reset reach no handler.
            foreach (var document in EditableDocuments)
            {
                document.IsDirty = false;
                document.IsDirtyChanged += childIsDirtyChanged;
            }
            IsDirty = false;
            ((System.Windows.Forms.Control) view).ResumeLayout();
        }

        public override object ReallySaveDocument()
        {
            saveErrors = new StringBuilder();
            // Every page is saved even after another fails, so the message can list each failing
            // tab. A failing page leaves null in its field of the card object itself.
            card.GeneralData = CheckForError(() => (DtoWorkerGeneralData) generalDataView.Document.SaveDocument(), GeneralDataTabName);
            card.Contacts = SaveList<DtoContact>(contactsView, ContactsTabName);
            // The three education lists share one tab name, so that tab can appear up to three
            // times in the message.
            card.EducationDocuments = SaveList<DtoEducationDocument>(educationView.EducationDocumentsView, EducationTabName);
            card.PostGraduateDocuments = SaveList<DtoPostGraduateDocument>(educationView.PostGraduateDocumentView, EducationTabName);
            card.PartTimeStudyings = SaveList<DtoPartTimeStudying>(educationView.PartTimeStudyingView, EducationTabName);
            card.Occupations = SaveList<DtoOccupation>(enlightenmentView.OccupationView, EnlightenmentTabName);
            card.ForeignLanguages = SaveList<DtoForeignLanguage>(enlightenmentView.ForeignLanguageView, EnlightenmentTabName);
            card.Attestations = SaveList<DtoAttestation>(qualificationView.AttestationView, QualificationTabName);
            card.QualificationUpgrades = SaveList<DtoQualificationUpgrade>(qualificationView.QualificationUpgradeView, QualificationTabName);
            card.Retrainings = SaveList<DtoRetraining>(qualificationView.RetrainingView, QualificationTabName);
            card.Awards = SaveList<DtoWorkerAward>(awardsView, AwardsTabName);
            card.MilitaryRegistration = CheckForError(() => (DtoMilitaryRegistration) militaryView.Document.SaveDocument(), MilitaryTabName);
            card.SocialPrivileges = SaveList<DtoSocialPrivilege>(socialPrivilegesView, SocialPrivilegesTabName);
            card.Stazh = SaveList<DtoWorkerStazh>(stazhView, StazhTabName);
            card.Bonuses = SaveList<DtoWorkerBonus>(bonusesView, BonusesTabName);

            // Any validation error cancels the whole save: nothing reaches the service and the
            // user sees the list of tabs.
            if (saveErrors.Length != 0)
            {
                var msg = string.Format("Сохранение невозможно. Ошибки во вкладках : {0}", saveErrors);
                ((EditableTabbedDocumentView) view).ShowMessage(msg);
                // Thrown after the message is shown, so the caller sees the save as failed.
                throw new IxmenexValidationException(msg);
            }

            // The service returns the new version, which is kept on the card so the next save
            // sends it.
            card.Version = WorkerService.SaveWorkerCard(card);
            // Documents are marked clean only after the service call returns; if it throws, they
            // stay dirty.
            foreach (var document in EditableDocuments)
                document.IsDirty = false;
            IsDirty = false;
            return card;
        }

        /// <summary>
        /// The attestation grid hands on a new rating: it becomes the rating of the worker's posts.
        /// </summary>
        public void SetNewRating(DtoAttestation attestation)
        {
            // Without posts there is nothing to update, and the card stays clean.
            if (card.Stavka == null)
                return;
            foreach (var stavka in card.Stavka)
                stavka.Rating = attestation.Rating;
            // This changes the card directly rather than a page, so only this presenter's flag
            // records it; the posts are sent with the card on save.
            IsDirty = true;
        }

        private IList<T> SaveList<T>(IDocumentView page, string tabName) where T : class
        {
            // The page's result is cast to IList<T>, so the page must return a list of that
            // element type.
            return CheckForError(() => (IList<T>) ((IEditableDocument) page.Document).SaveDocument(), tabName);
        }

        /// <summary>
        /// Runs one page's save; a validation failure notes the tab and yields null.
        /// </summary>
        private T CheckForError<T>(Func<T> save, string tabName) where T : class
        {
            // Only IxmenexValidationException is caught; any other exception from a page ends the
            // save at once.
            try
            {
                return save();
            }
            catch (IxmenexValidationException)
            {
                saveErrors.AppendLine(tabName);
            }
            // Null marks the failure, and callers assign it to the card field regardless.
            return null;
        }
    }
}
