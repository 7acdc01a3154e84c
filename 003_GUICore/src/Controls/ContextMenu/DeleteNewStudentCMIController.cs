/*
 * Deletes the selected new students one at a time, asking for confirmation per student. The prompt
 * shows each student's name, which is loaded from the student card. The item is enabled only when
 * none of the selected students has an order.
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
    public class DeleteNewStudentCMIController : ContextMenuItemController
    {
        private readonly StudentsCMController controller;

        public DeleteNewStudentCMIController(StudentsCMController controller)
            : base("Удалить")
        {
            this.controller = controller;
        }

        protected override void Do()
        {
            var items = controller.SelectedItems;
            Contracts.DTO.StudentCard.DtoStudentCard data;
            string message;
            DialogResult res;
            foreach (var item in items)
            {
                // Makes one service round trip for the card before each prompt.
                data = controller.StudentService.GetStudentCard(item.Id);
                message = String.Format("Удалить ученика {0}?", data.Fio);
                res = MessageBox.Show(message, "КИАСУО", MessageBoxButtons.OKCancel);
                if (res == DialogResult.OK)
                {
                    controller.StudentService.DeleteNewStudent(item.Id);
                }
            }  

            // Refreshes once after the loop, even if every prompt was cancelled. The filter's
            // predicate accepts every candidate.
            controller.ViewService.RefreshByFilters(new CustomRefreshFilter( _ => true));
        }

        public override void OnMenuOpening()
        {
            // Enabled only while every selected student has no orders, re-evaluated on every
            // opening.
            MenuItem.Enabled = CanDo(controller.SelectedItems);
        }

        private bool CanDo(IList<IHasId> items)
        {
            return items.All(t => controller.StudentService.GetStudentOrderCount(t.Id) == 0);
        }
    }
}
