/*
 * Grid view for student rows that sets full-row selection and attaches a context menu controller
 * to the grid at construction, and exposes an optional title.
 */
using System.Windows.Forms;
using Spring.Validation;
using Contracts.DTO.StudersPad;
using GUI.Core.Controls.ContextMenu;
namespace GUI.Core.Views.StudersPad
{
    public class StudentListView : BaseGridView<DtoStudentBaseGridItem,StudentListViewPresenter>, IStudentListView
    {
        private readonly string title;

        public StudentListView()
            : base()
        {
            this.dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            new StudentsCMController( new ContextMenuStrip(), this.dataGrid); 
        }

        public StudentListView(string title)
            : this()
        {
            // Only this constructor sets the title; the parameterless one leaves it null.
            this.title = title;
        }

        public string Title
        {
            get { return title; }
        }
    }
}
