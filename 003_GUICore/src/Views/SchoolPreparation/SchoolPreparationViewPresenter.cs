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
            IsDirty = false;
        }

        private DtoSchoolPreparation FromView()
        {
            preparation.DateRecord = view.RecordDate;
            preparation.OgpnTotal = view.OgpnTotal;
            preparation.OgpnDone = view.OgpnDone;
            preparation.RpndTotal = view.RospotrebTotal;
            preparation.RpndDone = view.RospotrebDone;
            preparation.AcceptComission = view.OuAccepted;
            preparation.DateAccept = view.AcceptDate;
            return preparation;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            return SchoolPreparationValidator.Validate(FromView(), errors);
        }

        /// <summary>
        /// The repair grid validates its rows as it hands them over; a wrong row stops the save.
        /// </summary>
        public override object ReallySaveDocument()
        {
            Validate(true);
            preparation.JobList = view.JobList;
            OuService.SaveSchoolPreparation(preparation);
            ReloadDocument();
            return preparation;
        }
    }
}
