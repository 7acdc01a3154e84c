/*
 * Shows a grid of per-employee length-of-service calculations, with columns for four kinds of
 * service, removal of employees from the list, and per-row validation. A validator set through the
 * write-only property checks single rows when the view asks and the whole list during validation,
 * and its errors go back to the grid row by row. What loading does depends on the current user's
 * privileges, and saving validates and then returns the view's list.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.StazhCalculate;
using VelneLin;
using Client;
using Spring.Validation;
using Contracts;
using Spring.WinForms.Events;


namespace GUI.Core.Views.StazhCalculate
{
    public class StazhCalculateGridViewPresenter : BaseGridViewPresenter<DtoStazhCalculate>
    {
        private IValidator stazhCalculateValidator;
        

        public StazhCalculateGridViewPresenter()
            : base()
        {
            // Full name comes first, then each of the four service groups gets a date column
            // followed by narrow year, month and day columns.
            this.Style = new ClassDisplayStyle("Fio:Caption=Ф.И.О.",
                new FieldDefinition("GeneralStazh.StazhDate", "Общий стаж(Дата)", false, CellStyle.Ordinal, DateTimeFormat.Date),
                "GeneralStazh.StazhYears:Caption=лет.;r=false;Width =5",
                "GeneralStazh.StazhMonths:Caption=мес.;r=false;Width =5",
                "GeneralStazh.StazhDays:Caption=дн.;r=false;Width =5",
                new FieldDefinition("ContinuousStazh.StazhDate", "Непрерывный стаж(Дата)", false, CellStyle.Ordinal, DateTimeFormat.Date),
                "ContinuousStazh.StazhYears:Caption=лет.;r=false;Width =5",
                "ContinuousStazh.StazhMonths:Caption=мес.;r=false;Width =5",
                "ContinuousStazh.StazhDays:Caption=дн.;r=false;Width =5",
                new FieldDefinition("ExtraPayStazh.StazhDate", "Стаж на надбавку(Дата)", false, CellStyle.Ordinal, DateTimeFormat.Date),
                "ExtraPayStazh.StazhYears:Caption=лет.;r=false;Width =5",
                "ExtraPayStazh.StazhMonths:Caption=мес.;r=false;Width =5",
                "ExtraPayStazh.StazhDays:Caption=дн..;r=false;Width =5",
                new FieldDefinition("PedagogStazh.StazhDate", "Педагогический стаж(Дата)", false, CellStyle.Ordinal, DateTimeFormat.Date),
                "PedagogStazh.StazhYears:Caption=лет.;r=false;Width =5",
                "PedagogStazh.StazhMonths:Caption=мес.;r=false;Width =5",
                "PedagogStazh.StazhDays:Caption=дн.;r=false;Width =5");
        }

        /// <summary>
        /// Write-only, and it must be set before any validation runs, because both validation paths
        /// call it without a null check.
        /// </summary>
        public IValidator StazhCalculateValidator
        {
            set { stazhCalculateValidator = value; }
        }

        public override IBaseGridView<DtoStazhCalculate> View
        {
            set
            {
                // The base setter stores the view first, so the null check below sees the new
                // value before the toolbar is changed and the row-validation handler is attached.
                base.View = value;
                if (view != null)
                {
                    view.AddRecordToolStripItem.Visible = false;
                    view.RemoveRecordToolStripItem.Image = IconService.GetBitmap("UserRemoveIcon");
                    view.RemoveRecordToolStripItem.ToolTipText = "Удаление сотрудника из списка пересчета";
                    view.NeedItemValidation += new EventHandler<EventArgs<DtoStazhCalculate>>(OnNeedValidation);

                }
            }
        }
       
        /// <summary>
        /// Checks only the row the view asked about, shows its errors on that row, and marks the
        /// document as changed.
        /// </summary>
        private void OnNeedValidation(object sender, EventArgs<DtoStazhCalculate> e)
        {
            Spring.Validation.ValidationErrors errors = new Spring.Validation.ValidationErrors();
            stazhCalculateValidator.Validate(e.Data, errors);
            view.SetGridErrors(e.Data, errors);
            IsDirty = true;
        }
       
        protected override bool DoValidation(ValidationErrors errors)
        {
            // The flag is set once any row fails. A null list leaves it false, so the method
            // reports success.
            bool valid = false;
            if (view.DataList != null)
                foreach (DtoStazhCalculate stazhCalc in view.DataList)
                {
                    // Every row is validated even after a failure, so SetGridErrors marks each
                    // failing row, not just the first, with its own errors; they all build up in the
                    // shared collection.
                    var rowErrors = new ValidationErrors();
                    valid |= !stazhCalculateValidator.Validate(stazhCalc, rowErrors);
                    errors.MergeErrors(rowErrors);
                    view.SetGridErrors(stazhCalc, rowErrors);
                }

            return !valid;
        }

        protected override void ViewRemoveRecordClick(object sender, EventArgs<System.Collections.Generic.ICollection<DtoStazhCalculate>> e)
        {
            // An empty selection removes nothing.
            if (e.Data.Count != 0)
            {
                view.RemoveObjects(e.Data);
            }
            
        }
        
        /// <summary>
        /// Validation runs first, then the view's whole current list is returned as the saved data,
        /// whatever the validation found.
        /// </summary>
        public override object ReallySaveDocument()
        {
            Validate(true);
            return view.DataList;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // Without privilege 60101 the grid is read-only; without 60102 nothing is loaded at
            // all.
            view.ReadOnly = !RemoteHostInfo.Instance.User.HasAnyPrivilege((Privilege)60101L);
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege((Privilege)60102L))
               base.ReallyLoadDocument(obj);
        }
    }
}
