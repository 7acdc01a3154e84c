/*
 * Builds the students grid's context menu by registering item controllers on the shared
 * OrderMenuController base. Every item receives this controller, so all of them read the same
 * selection and use the same services.
 */
using System;
using System.Windows.Forms;
using Contracts.DTO;
using VelneLin.BODataGridView;

namespace GUI.Core.Controls.ContextMenu
{
    public class StudentsCMController : OrderMenuController
    {
        /// <summary>
        /// Passes null to the base as the converter function.
        /// </summary>
        public StudentsCMController(ContextMenuStrip menuStrip, BODataGridView dataGridView) : base(menuStrip, dataGridView, null) {}

        public StudentsCMController(ContextMenuStrip menuStrip, BODataGridView dataGridView, Func<object, IHasId> convertorFunc) : base(menuStrip, dataGridView, convertorFunc) {}

        protected override void addSubcontrollers()
        {
            // The items are registered in this order, with a separator right after the open item.
            addController(new ShowStudentCMIController(this));
            addSeparator();
            addController(new AddStudentsToPadCMIController(this));
            addController(new StudentOrdersCMIController(this));
            addController(new SaveStudentCardCMIController(this));
            addController(new ChangeClassTypeCMIController(this));
            addController(new DeleteNewStudentCMIController(this));
        }
    }
}
