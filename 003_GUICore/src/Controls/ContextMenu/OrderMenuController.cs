/*
 * Base class for grid menus whose items act on the selected people or records. It exposes service
 * properties for the item controllers to use; these are filled by the base constructor's Spring
 * wiring. It also gives items one way to read the selection, whether or not the grid's rows
 * already implement IHasId.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Contracts.DTO;

using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Services;

using VelneLin.BODataGridView;
using Contracts.Utils;

namespace GUI.Core.Controls.ContextMenu
{
    public abstract class OrderMenuController : ContextMenuController
    {
        private readonly Func<object, IHasId> convertorFunc;

        public IViewService ViewService { get; set; }

        public IStudentService StudentService { get; set; }

        public IWorkerService  WorkerService { get; set; }

        public IOrderService OrderService { get; set; }

        public IDictionaryService DictionaryService { get; set; }

        protected OrderMenuController(ContextMenuStrip menuStrip, BODataGridView dataGridView, Func<object, IHasId> convertorFunc)
            : base(menuStrip, dataGridView)
        {
            // Assigned only after the base constructor has run addSubcontrollers, so the converter
            // is null during item creation. It is read only later, when SelectedItems is accessed.
            this.convertorFunc = convertorFunc;
        }

        public IList<IHasId> SelectedItems
        {
            get
            {
                // With no converter, each selected row is read as IHasId. With one, the rows are
                // read as plain objects and handed with the converter to ConvertToList. Each
                // access re-reads the grid and builds a new list.
                if (convertorFunc == null)
                    return GetSelectedItems<IHasId>();
                return GetSelectedItems<Object>().ConvertToList(convertorFunc);
            }
        }
    }
}
