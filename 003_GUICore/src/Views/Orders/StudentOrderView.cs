/*
 * Grid view listing the students of an order. SetPresenter pairs it with a
 * StudentOrderViewPresenter. The Students setter binds the rows to the grid through a BODataSource
 * that uses the grid style, then resizes the columns. Rows are identified by their StudentId
 * member.
 */
using System.Collections.Generic;

using VelneLin;

using Contracts.DTO.Orders;

namespace GUI.Core.Views.Orders
{
    public class StudentOrderView : BaseOrderView, IStudentOrderView
    {
        protected override void SetPresenter()
        {
            Presenter = new StudentOrderViewPresenter(this);
        }

        #region Properties
        public IList<DtoOrderStudent> Students
        {
            set
            {
                if (gridStyle == null)
                    throw new System.ArgumentException("GridStyle должен быть задан до задания Students");
                // The items are copied into a new list, so later changes to the passed list do not
                // reach the grid. A null value makes the List constructor throw
                // ArgumentNullException.
                this.dataGrid.DataSource = new BODataSource(typeof(DtoOrderStudent), 
                    new List<DtoOrderStudent>(value), gridStyle);
                this.dataGrid.AutoResizeColumns();
            }
        }
        #endregion Properties

        protected override string IdMember
        {
            get { return "StudentId"; }
        }

        /// <summary>
        /// Конструктор класса GUI.Core.StudentOrderView
        /// </summary>
        public StudentOrderView()
        {
        }
    }
}
