using System;
using Client;
using Contracts;
using Contracts.DTO.SchoolPreparation;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.SchoolPreparation
{
    /// <summary>
    /// The current OU's readiness for the study year: the prescriptions of the fire and sanitary
    /// inspections, the commission's acceptance and the repair jobs of the grid below.
    /// </summary>
    public class SchoolPreparationViewPresenter : EditableDocument
    {
        private readonly ISchoolPreparationView view;
        private DtoSchoolPreparation preparation;

        public IOuService OuService { private get; set; }
        public IContextService ContextService { private get; set; }
        public IValidator SchoolPreparationValidator { private get; set; }

        public SchoolPreparationViewPresenter(ISchoolPreparationView view) : base(view)
        {
            this.view = view;
            // Any change of a field asks for validation: that change makes the document dirty.
            view.NeedValidation += delegate { IsDirty = true; };
        }

        public override string Title
        {
            get { return "Подготовка школы"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            preparation = OuService.GetSchoolPreparation(ContextService.OuId, ContextService.StudyYearId);
            view.RecordDate = preparation.DateRecord;
            view.OgpnTotal = preparation.OgpnTotal;
            view.OgpnDone = preparation.OgpnDone;
            view.RospotrebTotal = preparation.RpndTotal;
            view.RospotrebDone = preparation.RpndDone;
            view.OuAccepted = preparation.AcceptComission;
            view.AcceptDate = preparation.DateAccept;
            view.JobList = preparation.JobList;
            view.ReadOnly = !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.SchoolPreparationUpdate);
            if (!Reloading)
                view.GridView.Document.IsDirtyChanged += delegate { IsDirty |= view.GridView.Document.IsDirty; };
            Validate(false);
            IsDirty = false;
        }

        /// <summary>
        /// The fields' values in the given record; validation checks them in a new one, as the
        /// fields ask for it while they are still being filled.
        /// </summary>
        private DtoSchoolPreparation FromView(DtoSchoolPreparation target)
        {
            target.DateRecord = view.RecordDate;
            target.OgpnTotal = view.OgpnTotal;
            target.OgpnDone = view.OgpnDone;
            target.RpndTotal = view.RospotrebTotal;
            target.RpndDone = view.RospotrebDone;
            target.AcceptComission = view.OuAccepted;
            target.DateAccept = view.AcceptDate;
            return target;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            return SchoolPreparationValidator.Validate(FromView(new DtoSchoolPreparation()), errors);
        }

        /// <summary>
        /// The repair grid validates its rows as it hands them over; a wrong row stops the save.
        /// </summary>
        public override object ReallySaveDocument()
        {
            Validate(true);
            FromView(preparation);
            preparation.JobList = view.JobList;
            OuService.SaveSchoolPreparation(preparation);
            ReloadDocument();
            return preparation;
        }
    }
}
