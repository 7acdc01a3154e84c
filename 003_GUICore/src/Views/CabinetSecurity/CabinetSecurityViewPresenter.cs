/*
 * Edits the cabinet equipment rows of the current OU in a grid. Loading sets the grid read-only
 * without the Cabinet_Write privilege and fetches rows only with Cabinet_Read. Each row is
 * validated when the grid reports an edit, and all rows are validated in DoValidation. Removed
 * rows collect in deleted until save, which sends them together with the remaining list in one
 * service call. Edits, adds and removes mark the document dirty, and a successful save clears both
 * deleted and the dirty flag.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using Spring.WinForms.Events;
using VelneLin;
using EventArgs = System.EventArgs;

namespace GUI.Core.Views.CabinetSecurity
{
    public class CabinetSecurityViewPresenter : BaseGridViewPresenter<DtoCabinetSecurity>
    {
        public IDictionaryService DictionaryService { private get; set; }
        public Spring.Validation.IValidator CabinetSecurityValidator { private get; set; }
        public IContextService ContextService { private get; set; }
        public IOuService OuService { private get; set; }
        /// <summary>
        /// Accumulates every removed row until save. It is cleared once a save has sent the
        /// deletions.
        /// </summary>
        private readonly List<DtoCabinetSecurity> deleted = new List<DtoCabinetSecurity>();

        public CabinetSecurityViewPresenter()
        {
            title = "Оснащенность кабинетов";
            // The subject column is a drop-down list filled from cabinetSecurityInSourceDelegate.
            // The other columns are given by caption strings.
            Style = new ClassDisplayStyle(
                new FieldDefinition("CabinetSecuritySubject", "Учебный предмет",
                false, CellStyle.Dictionary, cabinetSecurityInSourceDelegate, ComboBoxStyle.DropDownList),
                "CabinetQuantity:caption=Количество кабинетов;r=false",
                "SpecCabinetQuantity:caption=Количество специализированных кабинетов; r=false",
                "PrintedEquipment:caption=Оснащенность Печатными пособиями,%;r=false",
                "DemonstrationEquipment:caption=Оснащенность Демонстрационным оборудованием,%;r=false",
                "LaborEquipment:caption=Оснащенность Лабораторным оборудованием,%;r=false",
                "CorEquipment:caption=Оснащенность ЦОР,%;r=false",
                "NeedEquipment:caption=Потребность в обеспечении;r=false");
        }

        /// <summary>
        /// The grid calls this when it needs the subject list. DictionaryService is read at that
        /// moment, so it only has to be injected before the grid asks.
        /// </summary>
        private IEnumerable cabinetSecurityInSourceDelegate()
        {
           return DictionaryService.GetStrings<CabinetSecuritySubject>();
        }

        public override IBaseGridView<DtoCabinetSecurity> View
        {
            set
            {
                // The base setter runs first so the events, style and context menu are in place.
                // Only then are the toolbar items changed. IconService must be set before the view
                // is assigned.
                base.View = value;
                if (view != null)
                {
                    view.AddRecordToolStripItem.Image = IconService.GetBitmap("BookAddIcon");
                    view.AddRecordToolStripItem.ToolTipText = "Добавление оснащенности кабинетов";
                    view.RemoveRecordToolStripItem.Image = IconService.GetBitmap("BookRemoveIcon");
                    view.RemoveRecordToolStripItem.ToolTipText = "Удаление оснащенности кабинетов";
                    view.NeedItemValidation += OnNeedValidation;
                }
            }
        }

        /// <summary>
        /// Checks only the row that changed and shows its errors in the grid. The document is
        /// marked dirty even when the row fails.
        /// </summary>
        private void OnNeedValidation(object sender, Spring.WinForms.Events.EventArgs<DtoCabinetSecurity> e)
        {
            var errors = new Spring.Validation.ValidationErrors();
            CabinetSecurityValidator.Validate(e.Data, errors);
            view.SetGridErrors(e.Data, errors);

            IsDirty = true;
        }

        protected override bool DoValidation(Spring.Validation.ValidationErrors errors)
        {
            var hasErrors = false;
            if (view.DataList != null)
            {
                foreach (DtoCabinetSecurity item in view.DataList)
                {
                    // Every row is validated, not just the first failing one, so the grid can mark
                    // all bad rows, each with its own errors.
                    var rowErrors = new Spring.Validation.ValidationErrors();
                    // The |= keeps hasErrors true once any row fails. For example, rows that pass,
                    // fail and pass give false, true, true, so the method returns false.
                    hasErrors |= !CabinetSecurityValidator.Validate(item, rowErrors);
                    errors.MergeErrors(rowErrors);
                    view.SetGridErrors(item, rowErrors);
                }
            }
            return !hasErrors;
        }

        protected override void ViewAddRecordClick(object sender, EventArgs e)
        {
            view.AddObject(new DtoCabinetSecurity());
            IsDirty = true;
        }

        protected override void ViewRemoveRecordClick(object sender, Spring.WinForms.Events.EventArgs<ICollection<DtoCabinetSecurity>> e)
        {
            // The removed rows are kept so the save can send them as deletions. view.RemoveObjects
            // only takes them out of the grid.
            deleted.AddRange(e.Data);
            view.RemoveObjects(e.Data);
            IsDirty = true;
        }

        /// <summary>
        /// Unlike the base class, this save makes no Validate call.
        /// </summary>
        public override object ReallySaveDocument()
        {
            // If this call throws, deleted is not cleared and the document stays dirty, so the
            // same deletions are sent again on the next save.
            OuService.UpdateCabinetSecurityList(view.DataList, deleted);
            deleted.Clear();
            IsDirty = false;
            return view.DataList;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            view.ReadOnly = !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Cabinet_Write);
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Cabinet_Read))
            {
                // Without Cabinet_Read, the grid's list is left unchanged. ContextService.OuId
                // picks which OU's rows are fetched.
                view.DataList = OuService.GetCabinetSecurityList(ContextService.OuId);
            }
        }
    }
}
