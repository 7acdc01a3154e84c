/*
 * Grid presenter for the current school's DtoSchoolBus rows. Adding a row puts in an empty bus.
 * Removing rows records them in deleted. Saving sends the current rows and the deleted ones to
 * OuService and then clears the record. Loading drops any recorded deletions and fetches the list
 * for ContextService.OuId.
 */
using System.Collections.Generic;
using Contracts.DTO.SchoolBus;
using Contracts.Services;
using Spring.WinForms.Events;
using VelneLin;
using EventArgs = System.EventArgs;

namespace GUI.Core.Views.SchoolBus
{
    /// <summary>
    /// The school buses of the current OU, edited in a grid like the cabinet equipment: rows
    /// removed here are sent to the server as deleted on save.
    /// </summary>
    public class SchoolBusViewPresenter : BaseGridViewPresenter<DtoSchoolBus>
    {
        public IContextService ContextService { private get; set; }
        public IOuService OuService { private get; set; }
        /// <summary>
        /// Rows removed since the last load or successful save.
        /// </summary>
        private readonly List<DtoSchoolBus> deleted = new List<DtoSchoolBus>();

        public SchoolBusViewPresenter()
        {
            title = "Школьные автобусы";
            Style = new ClassDisplayStyle("Id:caption=Номер;r=true");
        }

        protected override void ViewAddRecordClick(object sender, EventArgs e)
        {
            // Adds a bus with default values and marks the document changed.
            view.AddObject(new DtoSchoolBus());
            IsDirty = true;
        }

        protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoSchoolBus>> e)
        {
            // Every removed row is recorded, including a row that was added and never saved.
            deleted.AddRange(e.Data);
            view.RemoveObjects(e.Data);
            IsDirty = true;
        }

        public override object ReallySaveDocument()
        {
            OuService.UpdateSchoolBusList(view.DataList, deleted);
            // This is reached only after the service returns. If the update throws, the recorded
            // deletions remain for the next save.
            deleted.Clear();
            IsDirty = false;
            return view.DataList;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // Reloading forgets deletions that were not saved.
            deleted.Clear();
            view.DataList = OuService.GetSchoolBusList(ContextService.OuId);
        }
    }
}
