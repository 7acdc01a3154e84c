/*
 * Deletes the selected new workers one at a time, asking for confirmation per worker. The prompt
 * shows the name from each worker card, which is loaded for the current moment. The item is
 * enabled only when none of the selected workers has an order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Contracts.DTO;
using Contracts.Services;
using GUI.Core.Services.RefreshFilters;

using Client;

namespace GUI.Core.Controls.ContextMenu
{
    public class DeleteNewWorkerCMIController : ContextMenuItemController
    {
        private readonly WorkersCMController controller;

        public DeleteNewWorkerCMIController(WorkersCMController controller)
            : base("Удалить")
        {
            this.controller = controller;
        }

        protected override void Do()
        {
            var items = controller.SelectedItems;
            Contracts.DTO.WorkerCard.DtoWorkerCard data;
            string message;
            DialogResult res;
            foreach (var item in items)
            {
                // The card is requested as of DateTime.Now; only its general-data name is used,
                // for the prompt.
                data = controller.WorkerService.GetWorkerCard(item.Id, DateTime.Now);
                message = String.Format("Удалить сотрудника {0}?", data.GeneralData.Fio);
                res = MessageBox.Show(message, "КИАСУО", MessageBoxButtons.OKCancel);
                if (res == DialogResult.OK)
                {
                    controller.WorkerService.DeleteNewWorker(item.Id);
                }
            }  

            // Refreshes once after the loop, even if nothing was deleted. The filter's predicate
            // accepts every candidate.
            controller.ViewService.RefreshByFilters(new CustomRefreshFilter( _ => true));
        }

        public override void OnMenuOpening()
        {
            // Enabled only while every selected worker has no orders, re-evaluated on every
            // opening.
            MenuItem.Enabled = CanDo(controller.SelectedItems);
        }

        private bool CanDo(IList<IHasId> items)
        {
            return items.All(t => controller.WorkerService.GetWorkerOrderCount(t.Id) == 0);
        }
    }
}
