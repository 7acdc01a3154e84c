/*
 * Handles the finder view's two events. A search sends the five fields to the portal and puts the
 * pupils found into the view. Choosing a pupil fetches the card with the same fields and its Id,
 * loads the card's Value, reports its Key and refreshes the views. The services are set through
 * properties and must be in place before either event fires.
 */
using Contracts.DTO.Portal;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Services.RefreshFilters;

namespace GUI.Core.Views.XmlCardFinder
{
    /// <summary>
    /// Finds a pupil's card on the portal by name and document, and loads the chosen card as the
    /// card-file command does.
    /// </summary>
    public class XmlFinderViewPresenter : Document
    {
        private readonly IXmlFinderView view;

        /// <summary>
        /// Setter-only properties: the presenter can read these services, but outside code can only
        /// assign them.
        /// </summary>
        public IPortalService PortalService { private get; set; }
        public IStudentService StudentService { private get; set; }
        public IViewService ViewService { private get; set; }

        public XmlFinderViewPresenter(IXmlFinderView view)
        {
            this.view = view;
            view.Find += find;
            view.GetXmlCard += getXmlCard;
        }

        private void find()
        {
            view.Students = PortalService.FindStudents(view.StudentFamily, view.StudentName, view.StudentSurname,
                                                       view.DocSeria, view.DocNumber).Students;
        }

        private void getXmlCard(DtoRequestedStudent student)
        {
            // The fields are read again now, so they hold whatever the boxes contain at the double
            // click, together with the chosen row's Id.
            var card = PortalService.GetStudent(view.StudentFamily, view.StudentName, view.StudentSurname,
                                                view.DocSeria, view.DocNumber, student.Id);
            StudentService.LoadXmlStudentCard(card.Value);
            view.ShowMessage(string.Format("Загрузка личной карты ученика '{0}' завершена.", card.Key), "КИАСУО");
            // A filter that accepts everything refreshes every view.
            ViewService.RefreshByFilters(new CustomRefreshFilter(_ => true));
        }

        public override string Title
        {
            get { return "Поиск личной карты"; }
        }

        /// <summary>
        /// Nothing to load: the presenter gets its data from the view's events.
        /// </summary>
        protected override void ReallyLoadDocument(object obj)
        {
        }
    }
}
