/*
 * Shows the records from OuService.GetCurrentRegionOus in a read-only grid titled "Список школ",
 * with the columns set in the constructor. Double-clicking a row opens a modal status grid for
 * that row, and the list reloads once the modal closes.
 */
using VelneLin;
using Contracts;
using Contracts.DTO;
using Contracts.Services;
using GUI.Core.Services;
using Spring.WinForms.Events;
using GUI.Core.Documents;
using System.Windows.Forms;

namespace GUI.Core.Views.OuList
{
    public class OuListViewPresenter :
        BaseGridViewPresenter<DtoOu>
    {
        public IOuService OuService { private get; set; }

        public override string Title
        {
            get { return "Список школ"; }
        }

        public OuListViewPresenter()
        {
            // Each string names a DtoOu property, then its caption and options: a column width for
            // ShortName, and the text shown for true and false in IsActive.
            Style = new ClassDisplayStyle
                           (
                           "IxmenexCode:Caption=Код",
                           "ShortName:Caption=Наименование;Width=500",
                           "IsActive:Caption=Открыто;Bool=Да,Нет",
                           "Status:Caption=Статус"
                           );
        }

        public override IBaseGridView<DtoOu> View
        {
            set
            {
                base.View = value;
                // The field is read after base.View has run, so the grid settings apply only when
                // a view is present.
                if (view != null)
                {
                    view.ToolbarVisible = false;
                    view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                }
            }
        }
        protected override void ReallyLoadDocument(object obj)
        {
            view.DataList = OuService.GetCurrentRegionOus();
        }

        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoOu> e)
        {
            // e.Data is the double-clicked DtoOu, passed as the modal's document. The reload runs
            // after ShowModal returns, so status changes show in the list.
            ViewService.ShowModal(new BaseGridView<DtoOuStatus, OuStatusViewPresenter>(), e.Data);
            ReloadDocument();
        }
    }
}
