/*
 * Manages a grid of organizations with add, remove and double-click edit, each of which opens the
 * "EditOrganizationView" modal dialog by name. Add creates a blank DTO and appends it only if the
 * dialog returns OK. Remove drops the selected objects, and both add and remove mark the document
 * dirty. Edit passes the row's own object to the dialog, so changes land on it directly; a
 * snapshot taken beforehand is compared afterwards to decide whether the document became dirty.
 * Loading defers to the base class and then applies the read-only state to the grid.
 */
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.OuPassport.Organization
{
    public class OrganizationInOuViewPresenter : BaseGridViewPresenter<DtoOrganizationInOu>
    {
        public OrganizationInOuViewPresenter()
        {
            title = "Организации";
            Style =
                new ClassDisplayStyle(new[]
                                          {
                                              new FieldDefinition("OrganizationName", "Наименование"),
                                              new FieldDefinition("JuridicalFormType",
                                                                  "Организационно-правовая форма"),
                                              new FieldDefinition("ControlOrgan", "Орган управления"),
                                              new FieldDefinition("BossFio.LongFio", "Руководитель"),
                                              new FieldDefinition("Notes", "Примечания")
                                          });
        }

        public override IBaseGridView<DtoOrganizationInOu> View
        {
            set
            {
                base.View = value;

                // The toolbar setup is skipped when no view is held.
                if (view != null)
                {
                    view.ToolbarVisible = true;
                    view.AddRecordToolStripItem.Image = IconService.GetBitmap("OrganizationInOuAddIcon");
                    view.AddRecordToolStripItem.ToolTipText = "Добавление организации";
                    view.RemoveRecordToolStripItem.Image = IconService.GetBitmap("OrganizationInOuRemoveIcon");
                    view.RemoveRecordToolStripItem.ToolTipText = "Удаление выбранных организаций";
                }
            }
        }

        protected override void ViewRemoveRecordClick(object sender,
                                                      EventArgs<ICollection<DtoOrganizationInOu>> e)
        {
            view.RemoveObjects(e.Data);
            IsDirty = true;
        }

        protected override void ViewAddRecordClick(object sender, System.EventArgs e)
        {
            var dto = new DtoOrganizationInOu();
            // On any result other than OK, the new DTO is discarded and the grid is unchanged.
            if (ViewService.ShowModal("EditOrganizationView", dto, "Добавление организации в ОУ") ==
                System.Windows.Forms.DialogResult.OK)
            {
                view.AddObject(dto);
                IsDirty = true;
            }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            base.ReallyLoadDocument(obj);
            // Applied after the base load so the grid reflects the document's read-only state once
            // its rows are set.
            view.ReadOnly = IsReadOnly;
        }

        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoOrganizationInOu> e)
        {
            // The snapshot makes new copies of BossFio and JuridicalFormType, because the dialog
            // edits the row object in place. The initializer replaces the BossFio the constructor
            // received with a copy, or null.
            var oldDto = new DtoOrganizationInOu(-1, e.Data.ControlOrgan, e.Data.JuridicalFormType,
                                                 e.Data.OrganizationName,
                                                 e.Data.Notes, e.Data.BossFio)
                             {
                                 BossFio = e.Data.BossFio == null
                                               ? null
                                               : new Fio(e.Data.BossFio.Family, e.Data.BossFio.Name,
                                                         e.Data.BossFio.Surname),
                                 JuridicalFormType = e.Data.JuridicalFormType == null
                                     ? null
                                     : new JuridicalFormType(e.Data.JuridicalFormType.Text,
                                                             e.Data.JuridicalFormType.Okopf)
                             };
            // The dialog receives the row object itself, not a copy, and its result is not
            // checked.
            ViewService.ShowModal("EditOrganizationView", e.Data, "Редактирование организации");
            // Once IsDirty is set it stays set; otherwise any field that differs from the snapshot
            // sets it, for example Notes changing from "a" to "b". Each comparison uses the field
            // type's != operator.
            IsDirty = IsDirty || (oldDto.BossFio != e.Data.BossFio) || (oldDto.ControlOrgan != e.Data.ControlOrgan) ||
                      (oldDto.JuridicalFormType != e.Data.JuridicalFormType) || (oldDto.Notes != e.Data.Notes) ||
                      (oldDto.OrganizationName != e.Data.OrganizationName);
            // The grid is redrawn because the row object may have changed in place.
            view.InvalidateGrid();
        }
    }
}
