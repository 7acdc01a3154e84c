/*
 * Loads an OU's passport by id through OuService and hands each section of the passport view its
 * part. At save, each part's result is gathered back into the same DtoOuPassport, sent to the
 * service, and the passport is loaded again. The filial part takes part only when the loaded
 * passport has filial info. The passport's dirty flag is recomputed from every part each time one
 * of them changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO;
using Contracts.DTO.OuPassport;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Documents;

namespace GUI.Core.Views.OuPassport.OuPassport
{
    /// <summary>
    /// The passport of the OU it is loaded with (the OU's id): each section loads its part of the
    /// passport and hands it back at save; the passport is dirty while a section is.
    /// </summary>
    public class OuPassportViewPresenter : EditableDocument
    {
        private readonly IOuPassportView view;
        private DtoOuPassport passport;

        /// <summary>
        /// This is set from outside and used by both load and save, so it must be assigned before
        /// the first load.
        /// </summary>
        public IOuService OuService { private get; set; }

        public OuPassportViewPresenter(IOuPassportView view)
        {
            this.view = view;
            // Each handler checks all parts again, so the passport stays dirty until no part is
            // dirty.
            foreach (var part in Parts)
                part.IsDirtyChanged += (sender, e) => IsDirty = Parts.Any(p => p.IsDirty);
        }

        private IEnumerable<IEditableDocument> Parts
        {
            get
            {
                // A new array is built on each call, in the tab order, with the filial part last.
                return new[]
                       {
                           view.MainView, view.Codes, view.Organizations, view.Documents, view.Property,
                           view.SelfGovernment, view.AdditionalInfo, view.FilialInfo
                       };
            }
        }

        public override string Title
        {
            get { return "Паспорт ОУ"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The cast unboxes the id, so an id boxed as an int rather than a long throws here.
            passport = OuService.GetPassport((long) obj);
            view.MainView.LoadDocument(passport.GeneralData);
            view.Codes.LoadDocument(passport.Codes);
            view.Organizations.LoadDocument(passport.Organizations);
            view.Documents.LoadDocument(passport.Documents);
            view.Property.LoadDocument(passport.StudyingSchedule);
            view.SelfGovernment.LoadDocument(passport.OuControl);
            view.AdditionalInfo.LoadDocument(passport.AdditionalInfo);
            // The tab is requested before the filial part is loaded. For an OU without a filial,
            // the filial form is not loaded at all.
            view.FilialInfoVisible = passport.FilialInfo != null;
            if (passport.FilialInfo != null)
                view.FilialInfo.LoadDocument(passport.FilialInfo);
            // Loading a part can raise its own dirty flag through change events, so every flag is
            // cleared only after all parts are loaded, the passport's flag last.
            foreach (var part in Parts)
                part.IsDirty = false;
            IsDirty = false;
        }

        /// <summary>
        /// A section that fails its validation keeps the passport unsaved and says so.
        /// </summary>
        public override object ReallySaveDocument()
        {
            try
            {
                // Each cast must match the type the part returns. For example, the documents grid
                // must return an IList<DtoOuDocument>.
                passport.GeneralData = (DtoGeneralData) view.MainView.SaveDocument();
                passport.Codes = (DtoCodes) view.Codes.SaveDocument();
                passport.Organizations = (IList<DtoOrganizationInOu>) view.Organizations.SaveDocument();
                passport.Documents = (IList<DtoOuDocument>) view.Documents.SaveDocument();
                passport.StudyingSchedule = (DtoStudyingSchedule) view.Property.SaveDocument();
                passport.OuControl = (DtoOuControl) view.SelfGovernment.SaveDocument();
                passport.AdditionalInfo = (DtoAdditionalInfo) view.AdditionalInfo.SaveDocument();
                // The filial part is read only when the passport had filial info at load;
                // otherwise FilialInfo stays null.
                if (passport.FilialInfo != null)
                    passport.FilialInfo = (DtoOuDocument) view.FilialInfo.SaveDocument();
            }
            catch (IxmenexValidationException)
            {
                view.ShowError("Паспорт ОУ не сохранён: исправьте отмеченные поля", Title);
                // The exception is rethrown after the message, so the caller sees that the save
                // failed. Nothing has reached the service at this point, though the parts before
                // the failing one are already copied into passport.
                throw;
            }
            OuService.SavePassport(passport);
            // This runs only after SavePassport returns; if the service throws, the reload is
            // skipped.
            ReloadDocument();
            return passport;
        }
    }
}
