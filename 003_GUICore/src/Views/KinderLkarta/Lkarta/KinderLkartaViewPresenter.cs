/*
 * Presenter for a preschooler's card, made of six tab views: four card tabs (general data, family,
 * addresses, contacts) and two deviation tabs (deviations, physical data). ReallyLoadDocument
 * fetches the card by id, refuses cards that are missing or not Newbie, and loads each allowed
 * tab, read-only when the matching edit privilege is absent. Tabs report their dirty state back,
 * and it is combined into the card's IsDirty. ReallySaveDocument collects each editable tab's
 * data, gathers validation failures from every tab into one message, and then sends the card to
 * StudentService. After a class change it closes itself and refreshes the views that list kinders.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Client;
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudentCard;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Services.RefreshFilters;

namespace GUI.Core.Views.KinderLkarta.Lkarta
{
    public class KinderLkartaViewPresenter : EditableDocument
    {
        private readonly IKinderLkartaView view;

        public IStudentService StudentService { private get; set; }

        public IViewService ViewService { private get; set; }
        
        private string title = "Дошкольник";
        /// <summary>
        /// Starts as an empty card so the field is never null. ReallyLoadDocument replaces it with
        /// the server's card, and ReallySaveDocument fills its Family, Deviation and PhysicalData
        /// from the tabs before sending it.
        /// </summary>
        private DtoStudentCard studentCard = new DtoStudentCard();
        /// <summary>
        /// These flags are read once, at construction, so a later privilege change does not change
        /// which tabs are wired, loaded or saved.
        /// </summary>
        private readonly bool hasCardTabs;
        private readonly bool hasDeviationTabs;

        public KinderLkartaViewPresenter(IKinderLkartaView view) : base(view)
        {
            this.view = view;
            // The view makes the card's and the deviations' tabs only under these privileges.
            hasCardTabs = RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.LKARTA_READ, Privilege.LKARTA_WRITE);
            hasDeviationTabs = RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.DEVIATION_READ, Privilege.DEVIATION_WRITE);
            // Every tab the user may see reports dirty changes here, so that an edit in any tab
            // marks the whole card as dirty.
            if (hasCardTabs)
            {
                this.view.Addreses.IsDirtyChanged += new EventHandler<EventArgs>(childViewsIsDirtyChanged);
                this.view.Contacts.IsDirtyChanged += new EventHandler<EventArgs>(childViewsIsDirtyChanged);
                this.view.Family.IsDirtyChanged += new EventHandler<EventArgs>(childViewsIsDirtyChanged);
                this.view.GeneralData.IsDirtyChanged += new EventHandler<EventArgs>(childViewsIsDirtyChanged);
            }
            if (hasDeviationTabs)
            {
                this.view.Deviations.IsDirtyChanged += new EventHandler<EventArgs>(childViewsIsDirtyChanged);
                this.view.PhysicalData.IsDirtyChanged += new EventHandler<EventArgs>(childViewsIsDirtyChanged);
            }
        }

        private void childViewsIsDirtyChanged(object sender, EventArgs e)
        {
            // This is recomputed from all the tabs shown on every change, so a tab going clean
            // leaves the card dirty while any other tab still has edits.
            IsDirty = hasCardTabs && (view.Addreses.IsDirty || view.Contacts.IsDirty || view.Family.IsDirty || view.GeneralData.IsDirty) ||
                      hasDeviationTabs && (view.Deviations.IsDirty || view.PhysicalData.IsDirty);
        }

        public override string Title
        {
            get { return title; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The document argument must be a boxed long kinder id; any other type fails this
            // cast.
            long kinderId = (long) obj;
            studentCard = StudentService.GetStudentCard(kinderId);

            if (studentCard == null)
                throw new IxmenexException("Ученик не найден");

            // Only cards flagged Newbie are opened here; any other card is refused with an error.
            if (!studentCard.Newbie)
                throw new IxmenexException("Ученик не является дошкольником");

            title = studentCard.Fio.ShortFio;
            
            bool isLkartaEditable = RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.KindersLkartaEdit);
            // Tabs get data only when they exist and the user holds the kinder view or edit
            // privilege. For example, a user with view but not edit gets all four card tabs loaded
            // read-only.
            if (hasCardTabs && (isLkartaEditable || RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.KindersLkartaView)))
            {
                view.GeneralData.LoadDocument(studentCard);
                view.GeneralData.IsReadOnly = !isLkartaEditable;
                view.Family.LoadDocument(studentCard.Family);
                view.Family.IsReadOnly = !isLkartaEditable;
                view.Addreses.LoadDocument(studentCard);
                view.Addreses.IsReadOnly = !isLkartaEditable;
                view.Contacts.LoadDocument(studentCard.Contacts);
                view.Contacts.IsReadOnly = !isLkartaEditable;
            }

            bool isDevEditable = RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.KindersDeviationEdit);
            if (hasDeviationTabs && (isDevEditable || RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.KindersDeviationView)))
            {
                view.Deviations.LoadDocument(studentCard.Deviation);
                view.Deviations.IsReadOnly = !isDevEditable;
                view.PhysicalData.LoadDocument(studentCard.PhysicalData);
                view.PhysicalData.IsReadOnly = !isDevEditable;
            }
        }

        /// <summary>
        /// Holds the names of the tabs that failed validation during the current save. It is
        /// recreated at the start of each ReallySaveDocument, the only caller of CheckForError.
        /// </summary>
        private StringBuilder saveErrors;

        private delegate T SaveDelegate<T>();

        /// <summary>
        /// Runs one tab's save and returns its result. A validation exception appends errMsg as a
        /// line and yields null, while any other exception propagates and stops the save. The class
        /// constraint is what lets null serve as the failure value.
        /// </summary>
        private T CheckForError<T>(SaveDelegate<T> saveDelegate, string errMsg) where T : class
        {
            try
            {
                return saveDelegate();
            }
            catch (IxmenexValidationException)
            {
                saveErrors.AppendLine(errMsg);
            }
            return null;
        }
        

        public override object ReallySaveDocument()
        {
            saveErrors = new StringBuilder();

            if (hasCardTabs && RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.KindersLkartaEdit))
            {
                // The results of these two calls are not assigned. The calls still run the tabs'
                // validation, so a failure here lists the tab and blocks the save.
                CheckForError(() => view.GeneralData.SaveDocument(), KinderLkartaView.GeneralDataTabName);
                CheckForError(() => view.Addreses.SaveDocument(), KinderLkartaView.AddressesTabName);
                studentCard.Family = CheckForError(() => (DtoFamily)view.Family.SaveDocument(), KinderLkartaView.FamilyTabName);
            }
            
            if (hasDeviationTabs && RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.KindersDeviationEdit))
            {
                studentCard.Deviation = CheckForError(() => (DtoDeviation)view.Deviations.SaveDocument(), KinderLkartaView.DeviationsTabName);
                studentCard.PhysicalData = CheckForError(() => (System.Collections.Generic.IList<Contracts.DTO.DtoPhysicalData>)view.PhysicalData.SaveDocument(), KinderLkartaView.DeviationsTabName + ": физические данные");
            }
            
            // Every editable tab is tried before this check, so the message lists all failing tabs
            // at once; failures in Family and Deviations give two lines. The exception leaves the
            // card unsaved and still dirty.
            if (saveErrors.Length > 0)
            {
                string message = string.Format("Сохранение невозможно. Ошибки во вкладках : {0}", saveErrors);
                view.ShowError(message);
                throw new IxmenexValidationException(message);
            }

            // Any one of the three kinder edit privileges allows the server call, including
            // contacts edit alone.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.KindersLkartaEdit) ||
                RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.KindersDeviationEdit) ||
                RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.KindersContactsEdit))
            {
                // A non-null TempClassType means the class is being changed, which needs the
                // user's confirmation. Any answer but Yes skips the save, yet the card is still
                // returned.
                if (studentCard.TempClassType == null || view.Ask("После изменения класса дошкольник станет новым учеником.\r\nПродолжить ?") == DialogResult.Yes)
                {
                    // The version returned by the server is stored on the card, so the next save
                    // sends the current version.
                    studentCard.Version = StudentService.SaveKinderCard(studentCard);
                    IsDirty = false;
                    if (hasCardTabs)
                    {
                        view.Addreses.IsDirty = false;
                        view.Contacts.IsDirty = false;
                    }
                    if (hasDeviationTabs)
                    {
                        view.Deviations.IsDirty = false;
                        view.PhysicalData.IsDirty = false;
                    }

                    // A class change makes the kinder a new student, as the question above states.
                    // So the active document is closed, and the kinder pad, the students pad and
                    // the kinder list are refreshed.
                    if (studentCard.TempClassType != null)
                    {
                        ViewService.CloseActiveDocument();
                        ViewService.RefreshByFilters(new DocTypeFilter<KinderPad.KinderPadViewPresenter>(), new DocTypeFilter<StudersPad.StudersPadViewPresenter>(), new DocTypeFilter<KinderPad.KinderListViewPresenter>());
                    }
                }
            }

            return studentCard;
        }
    }
}
