/*
 * Recomputes workers' seniority (stazh) values to a chosen date and saves them. On load, and only
 * with the right privilege, a supplied delegate yields workers. WorkerService turns each worker
 * into a calculation row, and the view's date defaults to ContextService.Now. When the view raises
 * Calculate, each selected stazh kind of every row is moved to the view's date. Validation runs
 * the injected validator over all rows, and saving sends the whole list back through
 * WorkerService.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GUI.Core.Documents;
using GUI.Core.Services;
using Contracts.Services;
using Contracts.DTO;
using Spring.Validation;
using Contracts;

namespace GUI.Core.Views.StazhCalculate
{
    public class StazhCalculateViewPresenter : EditableDocument
    {
        private const string title = "Пересчет стажа";
        private readonly IStazhCalculateView view;

       
        public IWorkerService WorkerService { private get; set; }

        public IContextService ContextService { private get; set; }

        public IValidator StazhCalculateValidator { private get; set; }

        public StazhCalculateViewPresenter(IStazhCalculateView view)
            : base(view)
        {
            this.view = view;
            view.Calculate += new EventHandler(Calculate);
            
        }

        private void Calculate(Object sender, EventArgs e)
        {
            
            // Without a calculation date nothing is recomputed and IsDirty is left as it was.
            if (!view.DateCalculate.HasValue)
                return;
            foreach (Contracts.DTO.StazhCalculate.DtoStazhCalculate item in view.AllWorkerList)
            {
                // A stazh kind is recomputed only when it has a value and its flag on the view is
                // set. StazhDate is read through .Value, so a non-empty stazh is expected to carry
                // a date.
                if (!item.GeneralStazh.IsEmpty && view.Total)
                {
                    // Only the date parts are compared, so a stazh dated the same day at 09:00 as
                    // a calculation date at 00:00 is left unchanged.
                    if (item.GeneralStazh.StazhDate.Value.Date != view.DateCalculate.Value.Date)
                    {
                        item.GeneralStazh = item.GeneralStazh.StazhOnDate(view.DateCalculate.Value);
                    }
                }
                if (!item.ContinuousStazh.IsEmpty && view.Uninterrupted)
                {
                    if (item.ContinuousStazh.StazhDate.Value.Date != view.DateCalculate.Value.Date)
                    {
                        item.ContinuousStazh = item.ContinuousStazh.StazhOnDate(view.DateCalculate.Value);
                    }
                }
                if (!item.ExtraPayStazh.IsEmpty && view.ExtraPaid)
                {
                    if (item.ExtraPayStazh.StazhDate.Value.Date != view.DateCalculate.Value.Date)
                    {
                        item.ExtraPayStazh = item.ExtraPayStazh.StazhOnDate(view.DateCalculate.Value);
                    }
                }
                if (!item.PedagogStazh.IsEmpty && view.Pedagog)
                {
                    if (item.PedagogStazh.StazhDate.Value.Date != view.DateCalculate.Value.Date)
                    {
                        item.PedagogStazh = item.PedagogStazh.StazhOnDate(view.DateCalculate.Value);
                    }
                }
                // This is set inside the loop, so the document becomes dirty whenever the list has
                // at least one row, even if no stazh was changed.
                this.IsDirty = true;
            }
            
        }

        protected override void ReallyLoadDocument(Object obj)
        {
            if (Client.RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.StazhCalculate,Privilege.StazhView))
            {
                if (obj != null)
                {
                    // obj must be a Func<object> that returns an IList<DtoWorker>; any other shape
                    // throws InvalidCastException. A null obj or missing privileges leaves the
                    // view untouched.
                    Func<object> getter = (Func<object>)obj;
                    IList<DtoWorker> list = (IList<DtoWorker>)getter();

                    view.DateCalculate = ContextService.Now;
                    view.AllWorkerList = list.Select(t => WorkerService.FillCalculateStazh(new Contracts.DTO.StazhCalculate.DtoStazhCalculate() { Fio = t.Fio, WorkerId = t.Id })).ToList();
                }
            } 
        }

        public override string Title
        {
            get { return title; }
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            bool result = true;
            if (view.AllWorkerList != null)
                result = view.AllWorkerList.All(t => StazhCalculateValidator.Validate(t, errors));
            this.IsDirty = true;

            return result;


        }

        public override object ReallySaveDocument()
        {
            this.Validate(true);
            // The full list is passed to the service, including rows that were not recomputed.
            WorkerService.SaveCalculateStazh(view.AllWorkerList);
            this.IsDirty = false;
            // Returns the same list instance that was just saved.
            return view.AllWorkerList;
        }
    }
}
