/*
 * Presents one pupil's card as a tabbed, editable document. ReallyLoadDocument fetches the card by
 * id through StudentService. On the first load it creates the child tab views and stores their
 * documents in loadedDocuments, keyed by tab name. On every load it feeds each child its part of
 * the card, choosing which tab groups appear and which are read-only from the current user's
 * privileges and whether that user is the class master. The presenter's IsDirty follows its
 * editable children through IsDirtyChanged handlers, which are unhooked during a load and hooked
 * again afterwards. ReallySaveDocument pulls each permitted tab's value back into the card through
 * CheckForError, which collects validation failures in saveErrors, and sends the card to
 * StudentService only when no tab failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.StudentCard;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using Client;
using GUI.Core.Documents;
using GUI.Core.Views.Lkarta.Address;
using GUI.Core.Views.Lkarta.AdditionalInfo;
using GUI.Core.Views.Lkarta.Award;
using GUI.Core.Views.Lkarta.Achievment;
using GUI.Core.Views.Lkarta.Deviation;
using GUI.Core.Views.Lkarta.Education;
using GUI.Core.Views.Lkarta.Family;
using GUI.Core.Views.Lkarta.GeneralData;
using GUI.Core.Views.Lkarta.Orders;
using GUI.Core.Views.Lkarta.OutClassActivity;
using System.Text;

namespace GUI.Core.Views.Lkarta.Lkarta
{
    public class LkartaViewPresenter : EditableDocument
    {
        #region fields
        /// <summary>
        /// These names double as keys into loadedDocuments, so each must be unique; Contacts and
        /// PhysDataName key documents that get no tab of their own, taken from AddressView.Contacts
        /// and DeviationView.PhysicalData.
        /// </summary>
        public const string GeneralDataTabName = "Общие сведения";
        public const string FamilyTabName = "Семья";
        public const string AddressesTabName = "Адреса";
        public const string Contacts = "Контакты";
        public const string DeviationsTabName = "Особенности развития";
        public const string AwardsTabName = "Награды";
        public const string OutClassActivityTabName = "Внеклассная деятельность";
        public const string AchievmentsTabName = "Достижения";
        public const string AfterSchoolTabName = "Дополнительно";
        public const string PhysDataName = "Физические данные";
        public const string OrdersName = "Приказы";
        public const string EducationName = "Обучение";

        private readonly ILkartaView view;
        private DtoStudentCard card;
        /// <summary>
        /// Cleared on each load that includes the orders group, so the education history is loaded
        /// lazily the first time its tab is opened after that load.
        /// </summary>
        private bool eduHistoryLoaded;
        /// <summary>
        /// Recreated at the start of every save; CheckForError appends one line per tab whose save
        /// threw a validation exception.
        /// </summary>
        private StringBuilder saveErrors;

        /// <summary>
        /// Rebuilt by filtering loadedDocuments on every access, so it always reflects documents
        /// added since; indexing it throws KeyNotFoundException for a tab that was never created or
        /// whose document is not editable.
        /// </summary>
        private Dictionary<string, IEditableDocument> loadedEditableDocuments
        {
            get
            {
                return loadedDocuments.Where(pair => pair.Value is IEditableDocument)
                    .ToDictionary(pair => pair.Key, pair => (IEditableDocument) pair.Value);
            }
        }

        private string title = "Ученик";
        /// <summary>
        /// Entries are added only on the first load, or on the first load that finds the pupil
        /// graduated; later loads reuse the same documents.
        /// </summary>
        private readonly Dictionary<string, IDocument> loadedDocuments = new Dictionary<string, IDocument>();
        #endregion

        #region constructors
        public LkartaViewPresenter(ILkartaView view) : base(view)
        {
            this.view = view;
        }
        #endregion

        /// <summary>
        /// Must be set before any load or save; it supplies the card, the class-master check and
        /// the save itself.
        /// </summary>
        public IStudentService StudentService {private get; set;}

        #region event handlers

        /// <summary>
        /// Passed to AddTab for the education tab; loads the current card into it at most once per
        /// load of the card.
        /// </summary>
        private void View_OnEduHistoryOpened(object sender, EventArgs e)
        {
            if (!eduHistoryLoaded)
            {
                loadedDocuments[EducationName].LoadDocument(card);
                eduHistoryLoaded = true;
            }
        }

        /// <summary>
        /// Recomputes from all editable children rather than from the sender, so one child turning
        /// clean does not hide another child that is still dirty.
        /// </summary>
        private void childViewsIsDirtyChanged(object sender, EventArgs e)
        {
            IsDirty = loadedEditableDocuments.Any(pair => pair.Value.IsDirty);
        }

        #endregion
        #region inherited

        public override string Title { get { return title; } }

        protected override void ReallyLoadDocument(object obj)
        {
            // The argument must be a boxed long pupil id; any other type throws
            // InvalidCastException.
            var id = (long) obj;
            // тут имеет смысл выключить All Layout Engine, если список будет довольно большой
            // с ним определенно по-другому
            view.SuspendLayout();

            // Handlers are removed so that the LoadDocument calls below do not push dirty-change
            // events into this presenter; they are added back after all tabs are loaded.
            foreach (var pair in loadedEditableDocuments)
            {
                pair.Value.IsDirtyChanged -= childViewsIsDirtyChanged;
            }

            card = StudentService.GetStudentCard(id);
            if (card == null)
                throw new IxmenexException("Ученик не найден");

            bool atLeastOneTabLoaded = false;
            bool isCurrentUserClassMaster =
                StudentService.IsCurrentUserClassMaster(id);
            title = card.Fio.ShortFio + Utils.IdSeparator + card.IxmenexCode;
            // Общие сведения
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.ViewPupilGenDataTab) 
                || 
                (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.ViewGenDataTabInformationAboutPupil)
                 && isCurrentUserClassMaster))
            {
                // Tabs are built only on the first load, because a second Add with the same key
                // would throw ArgumentException; on reload the existing documents are simply
                // loaded again.
                if (!Reloading)
                {
                    var generalDataView = new GeneralDataView();
                    loadedDocuments.Add(GeneralDataTabName, generalDataView.Document);
                    ((ITabbedView) view).AddTab(GeneralDataTabName, generalDataView);
                    var familyView = new FamilyView();
                    loadedDocuments.Add(FamilyTabName, familyView.Document);
                    ((ITabbedView) view).AddTab(FamilyTabName, familyView);
                    var addressView = new AddressView();
                    var contacts = addressView.Contacts;
                    loadedDocuments.Add(AddressesTabName, addressView.Document);
                    loadedDocuments.Add(Contacts, contacts.Document);
                    ((ITabbedView) view).AddTab(AddressesTabName, addressView);
                }

                loadedDocuments[GeneralDataTabName].LoadDocument(card);
                loadedDocuments[FamilyTabName].LoadDocument(card.Family);
                loadedDocuments[AddressesTabName].LoadDocument(card);
                loadedDocuments[Contacts].LoadDocument(card.Contacts);

                // Only the contacts document gets a read-only setting in this group. Example: a
                // user without UseOfPupilGenDataTab but with UseOfGenDataTabInformationAboutPupil
                // who is class master gets true && (false || false) = false, so contacts stay
                // editable.
                loadedEditableDocuments[Contacts].IsReadOnly =
                    !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.UseOfPupilGenDataTab) &&
                    (!RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.UseOfGenDataTabInformationAboutPupil) ||
                     !isCurrentUserClassMaster);
                atLeastOneTabLoaded = true;
            }

            // Особенности развития
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.ViewPupilSpecDevTab) 
                || 
                (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.ViewSpecDevTabInformationAboutPupil)
                 && isCurrentUserClassMaster))
            {
                if (!Reloading)
                {
                    var deviationView = new DeviationView();
                    var physData = deviationView.PhysicalData;
                    loadedDocuments.Add(DeviationsTabName, deviationView.Document);
                    loadedDocuments.Add(PhysDataName, physData.Document);
                    ((ITabbedView) view).AddTab(DeviationsTabName, deviationView);
                }
                loadedDocuments[DeviationsTabName].LoadDocument(card.Deviation);
                loadedDocuments[PhysDataName].LoadDocument(card.PhysicalData);
                // Same rule as for contacts, using the special-development privileges; only the
                // physical-data document is made read-only.
                loadedEditableDocuments[PhysDataName].IsReadOnly =
                    !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.UseOfPupilSpecDevTab)
                    &&
                    (!RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.UseOfSpecDevTabInformationAboutPupil) ||
                     !isCurrentUserClassMaster);
                atLeastOneTabLoaded = true;
            }

            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.ViewPupilOrdersTab) 
                || 
                (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.ViewOrdersTabInformationAboutPupil)
                 && isCurrentUserClassMaster))
            {
                if (!Reloading)
                {
                    var ordersView = new BaseGridView<DtoOrderInfo, OrdersViewPresenter>();
                    loadedDocuments.Add(OrdersName, ordersView.Document);
                    ((ITabbedView)view).AddTab(OrdersName, ordersView);

                    var educationView = new EducationView();
                    loadedDocuments.Add(EducationName, educationView.Document);
                    ((ITabbedView)view).AddTab(EducationName, educationView, View_OnEduHistoryOpened);
                }

                // Education is not loaded here; resetting the flag makes View_OnEduHistoryOpened
                // load this card when the tab is next opened.
                eduHistoryLoaded = false;
                loadedDocuments[OrdersName].LoadDocument(card.Orders);

                atLeastOneTabLoaded = true;
            }

            // Награды, Внеклассная деятельность, Достижения, Дополнительное
            var awardsAllowed = RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.ViewPupilAwardsTab)
                                ||
                                (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.ViewAwardsTabInformationAboutPupil) &&
                                 isCurrentUserClassMaster);

            if (awardsAllowed)
            {
                // Computed once and applied to the awards, out-of-class and achievement grids, but
                // not to the additional tab.
                var readOnly = !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.UseOfPupilAwardsTab)
                               &&
                               (!RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.UseOfAwardsTabInformationAboutPupil) ||
                                !isCurrentUserClassMaster);


                if (!Reloading)
                {
                    var awardsView = new BaseGridView<DtoAward, AwardViewPresenter>();
                    loadedDocuments.Add(AwardsTabName, awardsView.Document);
                    ((ITabbedView)view).AddTab(AwardsTabName, awardsView);

                    var oCAView = new BaseGridView<DtoOutClassActivity, OutClassActivityViewPresenter>();
                    loadedDocuments.Add(OutClassActivityTabName, oCAView.Document);
                    ((ITabbedView)view).AddTab(OutClassActivityTabName, oCAView);

                    var achievView = new BaseGridView<DtoAchievment, AchievementViewPresenter>();
                    loadedDocuments.Add(AchievmentsTabName, achievView.Document);
                    ((ITabbedView) view).AddTab(AchievmentsTabName, achievView);

                    // The additional tab is created here if the pupil is graduated at the first
                    // load; otherwise it is created below on the first load that finds the pupil
                    // graduated.
                    if (card.AfterSchoolActivities.IsGraduated)
                    {
                        var addInfoView = new AdditionalInfoView();
                        loadedDocuments.Add(AfterSchoolTabName, addInfoView.Document);
                        ((ITabbedView)view).AddTab(AfterSchoolTabName, addInfoView);
                    }
                }

                loadedEditableDocuments[AwardsTabName].LoadDocument(card.Awards);
                loadedEditableDocuments[AwardsTabName].IsReadOnly = readOnly;

                loadedDocuments[OutClassActivityTabName].LoadDocument(card.OutClassActivities);
                loadedEditableDocuments[OutClassActivityTabName].IsReadOnly = readOnly;

                loadedDocuments[AchievmentsTabName].LoadDocument(card.Achievements);
                loadedEditableDocuments[AchievmentsTabName].IsReadOnly = readOnly;

                // When the pupil is not graduated, an additional tab that already exists is
                // neither loaded nor removed.
                if (card.AfterSchoolActivities.IsGraduated)
                {
                    if (!loadedDocuments.ContainsKey(AfterSchoolTabName))
                    {
                        var addInfoView = new AdditionalInfoView();
                        loadedDocuments.Add(AfterSchoolTabName, addInfoView.Document);
                        ((ITabbedView)view).AddTab(AfterSchoolTabName, addInfoView);
                    }
                    loadedDocuments[AfterSchoolTabName].LoadDocument(card.AfterSchoolActivities);
                }

                atLeastOneTabLoaded = true;
            }

            // Hooked only after every child has been loaded, so loading itself never marks the
            // presenter dirty.
            foreach (var pair in loadedEditableDocuments)
            {
                pair.Value.IsDirtyChanged += childViewsIsDirtyChanged;
            }

            // Marks the freshly loaded card clean regardless of any flag the children set while
            // their handlers were unhooked.
            IsDirty = false;
            view.ResumeLayout();

            // Thrown only after layout has resumed, so the view is back in normal layout even when
            // no tab group was permitted.
            if (!atLeastOneTabLoaded)
                throw new InsufficientPrivilegeException("Не хватает привилегий!");
        }


        /// <summary>
        /// Save groups follow the Use privileges, and the class-master test here reads
        /// card.IsClassMaster rather than calling the service. Every permitted tab is saved whether
        /// or not it was edited.
        /// </summary>
        public override object ReallySaveDocument()
        {
            saveErrors = new StringBuilder();
            bool changed = false;
            
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.UseOfPupilGenDataTab)
                ||
                (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.UseOfGenDataTabInformationAboutPupil) &&
                 card.IsClassMaster))
            {
                // The return values of the general-data and address saves are not used; only a
                // validation failure from them matters here.
                CheckForError(() => loadedEditableDocuments[GeneralDataTabName].SaveDocument(), GeneralDataTabName);
                CheckForError(() => loadedEditableDocuments[AddressesTabName].SaveDocument(), AddressesTabName);
                // On a validation failure CheckForError returns null and that null is stored in
                // the card, but the saveErrors check below then throws before anything is sent.
                card.Family =
                    CheckForError(() => (DtoFamily) loadedEditableDocuments[FamilyTabName].SaveDocument(), FamilyTabName);
                changed = true;
            }

            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.UseOfPupilSpecDevTab)
                ||
                (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.UseOfSpecDevTabInformationAboutPupil) &&
                 card.IsClassMaster))
            {
                card.Deviation = CheckForError(() => (DtoDeviation) loadedEditableDocuments[DeviationsTabName].SaveDocument(), DeviationsTabName);
                card.PhysicalData =
                    CheckForError(() => (IList<DtoPhysicalData>)loadedEditableDocuments[PhysDataName].SaveDocument(),
                              String.Format("{0}: физические данные", DeviationsTabName));
                changed = true;
            }

            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.UseOfPupilAwardsTab)
                ||
                (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.UseOfAwardsTabInformationAboutPupil) &&
                 card.IsClassMaster))
            {
                card.Awards = CheckForError(() => (IList<DtoAward>)loadedEditableDocuments[AwardsTabName].SaveDocument(), AwardsTabName);
                card.OutClassActivities = CheckForError(
                    ()=>(IList<DtoOutClassActivity>)loadedEditableDocuments[OutClassActivityTabName].SaveDocument(), OutClassActivityTabName);
                card.Achievements = CheckForError(
                    () => (IList<DtoAchievment>) loadedEditableDocuments[AchievmentsTabName].SaveDocument(), AchievmentsTabName);
                // Present only once the additional tab has been created.
                if (loadedDocuments.ContainsKey(AfterSchoolTabName))
                {
                    card.AfterSchoolActivities =
                        CheckForError(() => (DtoAfterSchoolActivities) loadedEditableDocuments[AfterSchoolTabName].SaveDocument(),
                            AfterSchoolTabName);
                    
                }
                changed = true;
            }

            // Failures are gathered across all groups first. For example, if family and awards
            // both fail, the message lists both tab names on separate lines before the exception
            // stops the save.
            if (saveErrors.Length != 0)
            {
                var msg = string.Format("Сохранение невозможно. Ошибки во вкладках : {0}", saveErrors);
                view.ShowMessage(msg);
                throw new IxmenexValidationException(msg);
            }

            // Changed is true whenever any save group was permitted, even if nothing was edited;
            // the version returned by the service is written back into the card.
            if (changed)
                card.Version = StudentService.SaveStudentCard(card);

            IsDirty = false;

            // Children are cleared one by one; any IsDirtyChanged they raise recomputes the
            // presenter flag from children that are all clean by then, so it stays false.
            foreach (var pair in loadedEditableDocuments)
            {
                pair.Value.IsDirty = false;
            }

            return card;
        }

        /// <summary>
        /// Catches only IxmenexValidationException, recording errMsg in saveErrors; any other
        /// exception propagates and aborts the whole save. Returns null on failure or when no
        /// delegate is given, which the class constraint permits.
        /// </summary>
        private T CheckForError<T>(SaveDelegate<T> saveDelegate, string errMsg) where T : class
        {
            try
            {
                if (saveDelegate != null)
                    return saveDelegate();
            }
            catch (IxmenexValidationException)
            {
                saveErrors.AppendLine(errMsg);
            }
            return null;
        }

        private delegate T SaveDelegate<T>();
        #endregion
    }
}
