/*
 * Grid view for DtoTask records driven by TaskViewPresenter, limited to selecting one row at a
 * time.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Contracts.DTO;

namespace GUI.Core.Views.TaskSystem
{
    public class TaskView : BaseGridView<DtoTask, TaskViewPresenter>, ITaskView
    {
        private IContainer components;

        public TaskView()
        {
            InitializeComponent();
            // Single selection matches the presenter's stop action, which acts only when exactly
            // one task is selected.
            dataGrid.MultiSelect = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

    }
}
