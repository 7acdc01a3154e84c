using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.DTO.WorkerCard;
using Contracts.Services;
using GUI.Core.Views.Worker.Stavka;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Worker.JobSwitchOrder
{
    /// <summary>
    /// The switch's new post is a stavka shown as the stavka editor shows one; the worker's open posts
    /// are offered as the old one, and choosing one for a new order brings its terms over to the new post
    /// (all but the post itself and its dates). The whole order is validated, on a fresh copy as the
    /// editor does.
    /// </summary>
    public class JobSwitchOrderViewPresenter : EditStavkaViewPresenter
    {
        private readonly IJobSwitchOrderView view;
        private DtoJobSwitchOrder dto;
        // An order made already keeps its new terms when its old post is chosen again.
        private bool newOrder;

        public IWorkerService WorkerService { private get; set; }
        public IContextService ContextService { private get; set; }
        public IValidator DtoJobSwitchOrderValidator { private get; set; }

        /// <summary>
        /// The view is the stavka editor with the switch's fields (JobSwitchOrderView).
        /// </summary>
        public JobSwitchOrderViewPresenter(IJobSwitchOrderView view) : base((IEditStavkaView) view)
        {
            this.view = view;
            view.OldStavkaChanged += OnOldStavkaChanged;
        }

        public override string Title
        {
            get { return "Приказ о переводе на другую должность"; }
        }

        private void OnOldStavkaChanged(object sender, EventArgs e)
        {
            if (!Loading && newOrder && view.OldStavka != null)
                Show(view.OldStavka, false);
        }

        /// <summary>
        /// An order that names its old post (one already made) offers only that one.
        /// </summary>
        protected override void ReallyLoadDocument(object obj)
        {
            Loading = true;
            dto = (DtoJobSwitchOrder) obj;
            newOrder = dto.OldStavka == null;
            view.SwitchTypes = DictionaryService.GetStrings<JobCharacter>();
            view.SwitchType = dto.SwitchType;
            view.SwitchReason = dto.SwitchReason;
            view.StavkaList = dto.OldStavka != null
                ? new List<DtoStavka> { dto.OldStavka }
                : WorkerService.GetWorkerOpenStavks(dto.Workers[0].WorkerId, ContextService.Now);
            base.ReallyLoadDocument(dto.Stavka);
        }

        private void CollectSwitch(DtoJobSwitchOrder order)
        {
            order.OldStavka = view.OldStavka;
            order.SwitchType = view.SwitchType;
            order.SwitchReason = Text(view.SwitchReason);
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (Loading)
                return true;
            var order = new DtoJobSwitchOrder { Stavka = Collected() };
            CollectSwitch(order);
            DtoJobSwitchOrderValidator.Validate(order, errors);
            IsDirty = !order.Equals(dto);
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            dto.Stavka = (DtoStavka) base.ReallySaveDocument();
            CollectSwitch(dto);
            return dto;
        }
    }
}
