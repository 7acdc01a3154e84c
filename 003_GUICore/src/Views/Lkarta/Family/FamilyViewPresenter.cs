/*
 * Loads a pupil's family record into the tab after a privilege check, keeps it as the object being
 * edited and, on save, writes the tab's fields back onto that same object. The mother, father and
 * trustee are not saved from the tab: each box's edit and remove handlers, wired once in the
 * constructor, replace or clear that parent on the record at once and mark the document dirty.
 * Changes reported by the view mark it dirty too, except while a load is filling the fields.
 */
using System;
using Client;
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudentCard;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Controls;
using GUI.Core.Documents;
using GUI.Core.Services;

namespace GUI.Core.Views.Lkarta.Family
{
    /// <summary>
    /// The family tab of the pupil card: the parents and the trustee are edited in their own
    /// dialog, the rest on the tab itself. Reading and writing need the card's privileges, as the
    /// address tab does.
    /// </summary>
    public class FamilyViewPresenter : EditableDocument
    {
        private readonly IFamilyView view;
        /// <summary>
        /// Replaced on every load. The parent handlers read it when clicked, so they act on the
        /// latest record.
        /// </summary>
        private DtoFamily family;
        /// <summary>
        /// True while a load fills the view, so the changes it causes are not taken for user edits.
        /// </summary>
        private bool isSettingData;

        public IViewService ViewService { private get; set; }
        public IDictionaryService DictionaryService { private get; set; }

        public FamilyViewPresenter(IFamilyView view) : base(view)
        {
            this.view = view;
            var validatedView = view as ICanBeValidated;
            if (validatedView != null)
            {
                validatedView.NeedValidation += (sender, e) => { if (!isSettingData) IsDirty = true; };
            }
            bindParent(view.Mother, () => family.Mother, p => family.Mother = p);
            bindParent(view.Father, () => family.Father, p => family.Father = p);
            bindParent(view.Trustee, () => family.Trustee, p => family.Trustee = p);
        }

        private void bindParent(IAdvancedTextBox textBox, Func<DtoParent> get, Action<DtoParent> set)
        {
            textBox.AllowEdit = true;
            textBox.AllowRemove = true;
            textBox.OnEdit += (sender, e) =>
                {
                    // A missing parent is edited as a new one, and it is put on the record only if
                    // the dialog ends with OK.
                    var parent = get() ?? new DtoParent();
                    if (ViewService.ShowModal(new EditParentView(), parent) != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                    set(parent);
                    SetAdvTextBoxTextFromObject(textBox, parent);
                    IsDirty = true;
                };
            // Removing clears the parent on the record and the box text together.
            textBox.OnRemove += (sender, e) =>
                {
                    set(null);
                    textBox.Text = string.Empty;
                    IsDirty = true;
                };
        }

        public override string Title
        {
            get { return "Семья"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // A null record is replaced by an empty family, so the checks below and the save still
            // have an object.
            family = (DtoFamily) obj ?? new DtoFamily();
            // Reading needs the general privilege, or else the class-master one with IsClassMaster
            // set on the record. A user with only the class-master privilege, loading a record
            // whose IsClassMaster is false, stops here before the view is touched.
            if (!RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.DeCard_Reading) &&
                !(RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.DeCard_Reading_ClassMaster) && family.IsClassMaster))
            {
                throw new InsufficientPrivilegeException();
            }
            isSettingData = true;
            try
            {
                view.FamilyFeatureList = DictionaryService.GetStrings<FamilyFeatureType>();
                view.FamilyIncomeList = DictionaryService.GetStrings<FamilyIncomeType>();
                view.OrphanPlaceList = DictionaryService.GetStrings<OrphanHomeType>();
                SetAdvTextBoxTextFromObject(view.Mother, family.Mother);
                SetAdvTextBoxTextFromObject(view.Father, family.Father);
                SetAdvTextBoxTextFromObject(view.Trustee, family.Trustee);
                view.TotalChildren = family.TotalChildren;
                view.UnderAgeChildren = family.UnderAgeChildren;
                view.FamilyFeature = family.FamilyFeature;
                view.FamilyFeature2 = family.FamilyFeature2;
                view.FamilyIncome = family.FamilyIncome;
                view.PoliceControl = family.PoliceControl;
                view.IsOrphan = family.IsOrphan;
                view.OrphanPlace = family.OrphanPlace;
                view.OrphanHomeDocumentName = family.OrphanHomeDocumentName;
                view.OrphanHomeDocumentNumber = family.OrphanHomeDocumentNumber;
                view.OrphanHomeDocumentDate = family.OrphanHomeDocumentDate;
                // Writing follows the same two-way rule as reading, checked separately, so a user
                // may see a record they cannot edit.
                view.PersonalDataReadOnly = !(RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.DeCard_Writing) ||
                                              (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.DeCard_Writing_ClassMaster) && family.IsClassMaster));
            }
            finally
            {
                // Reached even when a dictionary call fails, so later edits still mark the
                // document dirty.
                isSettingData = false;
            }
        }

        public override object ReallySaveDocument()
        {
            // Only the tab's own fields are copied back, because the parents are already on the
            // record from their dialogs.
            family.TotalChildren = view.TotalChildren;
            family.UnderAgeChildren = view.UnderAgeChildren;
            family.FamilyFeature = view.FamilyFeature;
            family.FamilyFeature2 = view.FamilyFeature2;
            family.FamilyIncome = view.FamilyIncome;
            family.PoliceControl = view.PoliceControl;
            family.IsOrphan = view.IsOrphan;
            family.OrphanPlace = view.OrphanPlace;
            family.OrphanHomeDocumentName = view.OrphanHomeDocumentName;
            family.OrphanHomeDocumentNumber = view.OrphanHomeDocumentNumber;
            family.OrphanHomeDocumentDate = view.OrphanHomeDocumentDate;
            return family;
        }
    }
}
