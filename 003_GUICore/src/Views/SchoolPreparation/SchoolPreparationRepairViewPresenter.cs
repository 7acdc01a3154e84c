/*
 * Edits school repair work rows in a grid, adding toolbar icons, per-row validation and privilege
 * checks to a generic grid presenter. The column layout is set once in the constructor, and the
 * work-name column reads its drop-down options from DictionaryService each time the list is
 * requested. Adding, removing or editing a row marks the document dirty. An edited row is
 * validated on its own as it changes, while DoValidation checks every row. Loading first sets
 * read-only mode from the update privilege, and loads data only with the read privilege.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Client;
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolPreparation;
using Contracts.Services;
using Spring.Validation;
using Spring.WinForms.Events;
using VelneLin;
using EventArgs = System.EventArgs;
using Color = System.Drawing.Color;

namespace GUI.Core.Views.SchoolPreparation
{
    public class SchoolPreparationRepairViewPresenter : BaseGridViewPresenter<DtoSchoolPreparationRepair>
    {
        #region Properties

        /// <summary>
        /// Collects each row the user removes, appended in removal order.
        /// </summary>
        private readonly List<DtoSchoolPreparationRepair> deleted = new List<DtoSchoolPreparationRepair>();

        public IDictionaryService DictionaryService { private get; set; }
        public IValidator SchoolPreparationRepairValidator { private get; set; }

        #endregion

        public SchoolPreparationRepairViewPresenter()
        {
            // Mixes FieldDefinition objects with compact "Name:key=value;..." strings; the first
            // column is a dictionary drop-down whose items come from sprInSourceDelegate.
            Style = new ClassDisplayStyle(
                new FieldDefinition(
                    "SchoolPreparationName", "Наименование работ", false, CellStyle.Dictionary,
                    sprInSourceDelegate,ComboBoxStyle.DropDownList) {Width = 240,},
                "SchoolPreparationType:caption=Вид работ;r=false;w=120",
                "MuoFinance:caption=Средства муницип. бюджета; r=false;w=60",
                "RegionFinance:caption=Средства краевого бюджета;r=false;w=60",
                "OtherFinance:caption=Другие источники;r=false;w=60",
                "TotalSpent:caption=Освоено;r=false;w=60",
                new FieldDefinition("BeginDate","Начало работ",false,CellStyle.Ordinal) {Width = 80,},
                new FieldDefinition("EndDate", "Окончание работ", false, CellStyle.Ordinal) {Width = 80,});
        }

        private System.Collections.IEnumerable sprInSourceDelegate()
        {
            // DictionaryService is set through a property, so it must be assigned before the grid
            // asks for the list.
            return DictionaryService.GetStrings<SchoolPreparationName>();
        } 

        public override IBaseGridView<DtoSchoolPreparationRepair> View
        {
            set
            {
                base.View = value;
                // A null view skips the toolbar setup and event subscription.
                if (view != null)
                {
                    view.AddRecordToolStripItem.Image = (Image)IconService.GetBitmap("BookAddIcon");
                    view.AddRecordToolStripItem.ToolTipText = "Добавление ремонтых работ";
                    view.RemoveRecordToolStripItem.Image = (Image)IconService.GetBitmap("BookRemoveIcon");
                    view.RemoveRecordToolStripItem.ToolTipText = "Удаление ремонтных работ";

                    view.NeedItemValidation += OnNeedValidation;
                }
            }
        }

        private void OnNeedValidation(object sender, EventArgs<DtoSchoolPreparationRepair> e)
        {
            // A fresh error set per call keeps one row's errors out of another's grid markers.
            var errors = new ValidationErrors();
            SchoolPreparationRepairValidator.Validate(e.Data, errors);
            view.SetGridErrors(e.Data, errors);
            IsDirty = true;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            // Becomes true once any row fails and stays true. For rows pass, fail, pass it goes
            // false, true, true, so the method returns false.
            var IsValidationResult = false;
            if (view.DataList != null)
                foreach (DtoSchoolPreparationRepair item in view.DataList)
                {
                    var rowErrors = new ValidationErrors();
                    // Uses |= rather than stopping early, so every row still gets its grid errors
                    // refreshed.
                    IsValidationResult |= !SchoolPreparationRepairValidator.Validate(item, rowErrors);
                    errors.MergeErrors(rowErrors);
                    view.SetGridErrors(item, rowErrors);
                }
            // A null or empty DataList returns true.
            return !IsValidationResult;
        }

        protected override void ViewAddRecordClick(object sender, EventArgs e)
        {
            view.AddObject(new DtoSchoolPreparationRepair());
            IsDirty = true;
        }

        public override string Title
        {
            get { return "Подготовка школы"; }
        }

        protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoSchoolPreparationRepair>> e)
        {
            // Rows are recorded before they leave the grid.
            deleted.AddRange(e.Data);
            view.RemoveObjects(e.Data);
            IsDirty = true;
        }

        public override object ReallySaveDocument()
        {
            // Runs validation and refreshes grid errors before the rows are returned; the result
            // is not checked here.
            Validate(true);
            IsDirty = false;
            return view.DataList;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // Read-only is set before the load, so a user without update rights never gets an
            // editable grid.
            view.ReadOnly =
                !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.SchoolPreparationUpdate);
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.SchoolPreparationRead))
                base.ReallyLoadDocument(obj);
        }
    }
}
