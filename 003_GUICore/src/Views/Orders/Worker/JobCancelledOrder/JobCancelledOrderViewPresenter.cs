using System.Linq;
using Contracts.DTO.Orders;
using Contracts.Services;
using GUI.Core.Views.Orders.Worker.DirectorCancelledOrder;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Worker.JobCancelledOrder
{
    /// <summary>
    /// The director cancelled order's data and the post that ends: the worker's open posts are
    /// listed by name, and the one named is asked of the server when the order is checked.
    /// </summary>
    public class JobCancelledOrderViewPresenter : DirectorCancelledOrderViewPresenter
    {
        private readonly IJobCancelledOrderView view;
        public IWorkerService WorkerService { private get; set; }
        public IContextService ContextService { private get; set; }

        /// <summary>
        /// The view shows the director cancelled order's fields too (JobCancelledOrderView derives
        /// from that view).
        /// </summary>
        public JobCancelledOrderViewPresenter(IJobCancelledOrderView view) : base((IDirectorCancelledOrderView)view)
        {
            this.view = view;
        }

        private long WorkerId
        {
            get { return dto.Workers[0].WorkerId; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            base.ReallyLoadDocument(obj);
            var stavkas = WorkerService.GetWorkerOpenStavks(WorkerId, ContextService.Now).Select(s => s.JobPosition).ToList();
            // A published order's post has ended: it stays listed, so the order can be edited.
            if (dto.Stavka != null && !stavkas.Contains(dto.Stavka.JobPosition))
                stavkas.Insert(0, dto.Stavka.JobPosition);
            view.StavkaList = stavkas;
            view.Stavka = dto.Stavka != null ? dto.Stavka.JobPosition : stavkas.FirstOrDefault();
        }

        public override string Title
        {
            get { return "Приказ об увольнении"; }
        }

        /// <summary>
        /// The director cancelled order's checks, and a post must be chosen.
        /// </summary>
        protected override bool DoValidation(ValidationErrors errors)
        {
            if (string.IsNullOrEmpty(view.Stavka))
                errors.AddError("Stavka", new ErrorMessage("EmptyField"));
            return base.DoValidation(errors) && errors.IsEmpty;
        }

        protected override void CollectData(DtoJobCancelledOrder order)
        {
            base.CollectData(order);
            if (string.IsNullOrEmpty(view.Stavka))
                order.Stavka = null;
            else if (dto.Stavka == null || dto.Stavka.JobPosition != view.Stavka)
                order.Stavka = WorkerService.GetWorkerOpenStavkaByJobPosition(WorkerId, view.Stavka, ContextService.Now);
        }
    }
}
