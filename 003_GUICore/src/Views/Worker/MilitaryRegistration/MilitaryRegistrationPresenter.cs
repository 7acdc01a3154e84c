/*
 * Edits an employee's military registration record shown in an IMilitaryRegistrationView.
 * ReallyLoadDocument checks privileges, copies the record into the view and keeps it as
 * loadedDocument. DoValidation rebuilds a record from the view with Collected, runs the injected
 * validator only for the two attitudes that unlock the detail fields, and sets IsDirty by
 * comparing each field with loadedDocument. ReallySaveDocument returns the rebuilt record. The
 * isSettingData flag is shared between loading and validation so that validation requested while a
 * load fills the view changes nothing.
 */
using System;
using Client;
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkerCard;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Worker.MilitaryRegistration
{
    public class MilitaryRegistrationPresenter : EditableDocument
    {
        #region data

        /// <summary>
        /// True only while ReallyLoadDocument fills the view; DoValidation then skips both the
        /// validator and the dirty check, because the view holds a mix of old and new values.
        /// </summary>
        private bool isSettingData;
        private readonly IMilitaryRegistrationView view;
        private DtoMilitaryRegistration loadedDocument;

        #endregion // data

        #region properties

        /// <summary>
        /// Setter-only and assigned from outside; it must be set before a load, which reads the
        /// attitude list from it.
        /// </summary>
        public IDictionaryService DictionaryService { private get; set; }

        public IValidator MilitaryRegistrationValidator { private get; set; }
        #endregion // properties

        #region DoValidation method

        protected override bool DoValidation(Spring.Validation.ValidationErrors errors)
        {
            if (isSettingData == false)
            {
                // Collected normalises the view the way a save would, so the dirty check compares
                // what would be stored: a box holding " 12 " becomes "12", and an empty box
                // becomes null, which matches a loaded null.
                DtoMilitaryRegistration m = Collected();
                if (IsToBeValidated(m))
                {
                    MilitaryRegistrationValidator.Validate(m, errors);
                }
                // With no attitude chosen there is no record to compare, so dirtiness depends only
                // on whether the base's savedObj is set.
                if (m != null)
                {
                    // If the attitude is switched to one that does not unlock details, Collected
                    // leaves all eight details null, so a loaded record that had details becomes
                    // dirty even though the disabled boxes still show the old text.
                    IsDirty = m.AttitudeToMilitary != loadedDocument.AttitudeToMilitary ||
                        m.Category != loadedDocument.Category ||
                        m.HealthCategory != loadedDocument.HealthCategory ||
                        m.Profile != loadedDocument.Profile ||
                        m.Rank != loadedDocument.Rank ||
                        m.Registered != loadedDocument.Registered ||
                        m.Unregistered != loadedDocument.Unregistered ||
                        m.Voenkomat != loadedDocument.Voenkomat ||
                        m.VusCode != loadedDocument.VusCode;
                }
                else IsDirty = savedObj != null;
            }
            // While isSettingData is set nothing is added, so the result reflects only errors
            // already in the collection.
            return errors.IsEmpty;
        }

        #endregion // DoValidation method

        #region .ctor

        public MilitaryRegistrationPresenter(IMilitaryRegistrationView view)
            : base(view)
        {
            this.view = view;
        }

        #endregion //constructor

        #region protected

        /// <summary>
        /// Validates first, so a bad record throws and the card that saves it is told. Returns null
        /// when no attitude is chosen; otherwise this also clears IsDirty.
        /// </summary>
        public override object ReallySaveDocument()
        {
            Validate(true);
            DtoMilitaryRegistration dto = Collected();
            if (dto != null)
                IsDirty = false;
            return dto;
        }

        #endregion // protected

        #region private

        /// <summary>
        /// The view's record, null when no attitude is chosen. Detail fields are copied only for
        /// the two attitudes that unlock them and are otherwise saved as null.
        /// </summary>
        private DtoMilitaryRegistration Collected()
        {
            DtoMilitaryRegistration dto = new DtoMilitaryRegistration
            {
                AttitudeToMilitary = view.AttitudeToMilitary
            };
            // Same rule as the view's CheckEnableStatus, which disables these boxes for every
            // other attitude.
            if (IsToBeValidated(dto))
            {
                dto.Category = GetTrimmed(view.Category);
                dto.HealthCategory = GetTrimmed(view.HealthCategory);
                dto.Profile = GetTrimmed(view.Profile);
                dto.Rank = GetTrimmed(view.Rank);
                dto.Registered = GetTrimmed(view.Registered);
                dto.Unregistered = GetTrimmed(view.Unregistered);
                dto.Voenkomat = GetTrimmed(view.Voenkomat);
                dto.VusCode = GetTrimmed(view.VusCode);
            }
            return dto.AttitudeToMilitary != null ? dto : null;
        }

        private static bool IsToBeValidated(DtoMilitaryRegistration dto)
        {
            // Attitudes are matched by their Text against the two constants; a null dto or a null
            // attitude yields false.
            return (dto != null && dto.AttitudeToMilitary != null &&
                (dto.AttitudeToMilitary.Text == AttitudeToMilitary.Pryzivnik ||
                dto.AttitudeToMilitary.Text == AttitudeToMilitary.Voennoobyazanniy));
        }

        private static string GetTrimmed(string str)
        {
            // Null and "" both become null, but a whitespace-only string such as "  " trims to ""
            // rather than null.
            return string.IsNullOrEmpty(str) ? null : str.Trim();
        }

        #endregion // private

        #region GUI.Core.Documents.EditableDocument

        public override string Title
        {
            get { return "Воинский учет"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            DtoMilitaryRegistration dtoMilitary = (DtoMilitaryRegistration)obj;
            KAssert.IsNotNull(dtoMilitary);
            // Loading needs the view privilege unless the record is the master one; anyone else
            // gets InsufficientPrivilegeException and the view is left untouched.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.PersonalCardMilitaryView) ||
                dtoMilitary.IsMaster)
            {
                isSettingData = true;
                IsDirty = false;
                // The list is supplied before the attitude is selected so that the selection finds
                // its item in the combo.
                view.AttitudeToMilitaryList = DictionaryService.GetStrings<AttitudeToMilitary>();
                loadedDocument = dtoMilitary;
                view.Category = dtoMilitary.Category;
                view.HealthCategory = dtoMilitary.HealthCategory;
                view.AttitudeToMilitary = dtoMilitary.AttitudeToMilitary;
                view.Profile = dtoMilitary.Profile;
                view.Rank = dtoMilitary.Rank;
                view.Registered = dtoMilitary.Registered;
                view.Unregistered = dtoMilitary.Unregistered;
                view.Voenkomat = dtoMilitary.Voenkomat;
                view.VusCode = dtoMilitary.VusCode;

                // Read-only unless the user has the military change privilege, or has the master
                // common change privilege and the record is master. Example: a user with only the
                // master privilege on a non-master record gives !false && (!true || !false), which
                // is true, so the view is read-only.
                IsReadOnly = !(RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.PersonalCardMilitaryChange)) &&
                    (!RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.PersonalCardMasterCommonChange) ||
                        !dtoMilitary.IsMaster);
                isSettingData = false;
            }
            else throw new InsufficientPrivilegeException();
        }
        #endregion GUI.Core.Documents.EditableDocument
    }
}
