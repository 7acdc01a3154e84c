/*
 * Editable, validatable document for school preparation figures. It holds Ogpn and Rospotreb total
 * and done counts, the record and accept dates, an OuAccepted flag, and a repair job list backed
 * by its own grid view.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.SchoolPreparation;
using GUI.Core.Documents;

namespace GUI.Core.Views.SchoolPreparation
{
    public interface ISchoolPreparationView : IEditableDocumentView, ICanBeValidated
    {
        int OgpnTotal { get; set; }
        int OgpnDone { get; set; }

        int RospotrebTotal { get; set; }
        int RospotrebDone { get; set; }

        DateTime? RecordDate { get; set; }

        bool OuAccepted { get; set; }
        DateTime? AcceptDate { get; set; }

        IList<DtoSchoolPreparationRepair> JobList { get; set; }

        IBaseGridView<DtoSchoolPreparationRepair> GridView { get; }
    }
}
