/*
 * Turns a job granted order into the director's appointment. It picks the director's job from the
 * dictionary and puts it on the order's stavka before the base load shows the stavka in the
 * editor. It then limits the editor's job list to that one job.
 */
using System.Linq;
using Contracts.DTO.Orders;
using Contracts.DTO.WorkerCard;
using Contracts.Services;
using GUI.Core.Views.Orders.Worker.JobGrantedOrder;

namespace GUI.Core.Views.Orders.Worker.DirectorGrantedOrder
{
    /// <summary>
    /// A job granted order whose post is the director's (DtoJob.DirectorJobId): the editor offers no other.
    /// </summary>
    public class DirectorGrantedOrderViewPresenter : JobGrantedOrderViewPresenter
    {
        public IDictionaryService DictionaryService { private get; set; }

        /// <summary>
        /// Hands the base class the view's stavka editor and a callback that shows a stavka through
        /// the view's Stavka setter.
        /// </summary>
        public DirectorGrantedOrderViewPresenter(IDirectorGrantedOrderView view)
            : base(view, view.EditStavkaView, stavka => view.Stavka = stavka)
        {
        }

        public override string Title
        {
            get { return "Приказ о назначении директора"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The list is empty if no job has DtoJob.DirectorJobId. In that case FirstOrDefault
            // below leaves the stavka's Job null.
            var director = DictionaryService.GetJobs().Where(job => job.Id == DtoJob.DirectorJobId).ToList();
            var stavka = ((DtoJobSuggestedOrder) obj).Stavka;
            // The job is set before the base load, because that load shows the stavka in the
            // editor at once.
            stavka.Job = director.FirstOrDefault();
            base.ReallyLoadDocument(obj);
            // Runs after the base load, so the editor's job list and selection end up holding only
            // the director's job.
            editStavkaView.JobList = director;
            editStavkaView.Job = stavka.Job;
        }
    }
}
