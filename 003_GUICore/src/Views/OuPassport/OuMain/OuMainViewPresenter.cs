/*
 * Presenter for the general-data view: it loads a DtoGeneralData into the view, tracks whether the
 * user changed it, validates it and returns it on save. ReallyLoadDocument keeps the loaded object
 * in generalData and a separate snapshot in dto, then fills the view while settingData is raised.
 * After that, each validation copies the view's values into generalData through collectInfo and
 * compares them with the snapshot to set IsDirty. The address is edited in a modal dialog opened
 * from the address box's OnEdit event, and ReallySaveDocument returns the same generalData
 * instance, updated in place.
 */
using System;

using Contracts.DTO;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.OuPassport;
using Contracts.Services;
using Contracts.Utils;

using GUI.Core.Documents;
using GUI.Core.Services;

using Spring.Validation;

namespace GUI.Core.Views.OuPassport.OuMain
{
    /// <summary>
    /// Стартовый экран.
    /// </summary>
    public class OuMainViewPresenter : GUI.Core.Documents.EditableDocument 
    {
        private readonly static string title = "Общие сведения";

        /// <summary>
        /// generalData is the live object that collectInfo writes into; dto is the snapshot from
        /// load, used only for the dirty comparison.
        /// </summary>
        private IOuMainView view;
        private DtoGeneralData generalData;
        private DtoGeneralData dto;

        /// <summary>
        /// These services are assigned after construction and are used without null checks, so they
        /// must be set before a document loads or an address is edited.
        /// </summary>
        public IValidator OuPassportGeneralDataValidator { private get; set; }

        public IViewService ViewService { private get; set; }

        public IDictionaryService DictionaryService { private get; set; }

        public OuMainViewPresenter(IOuMainView view)
            : base(view)
        {
            View = view;
        }

        /// <summary>
        /// Кнопка редактирования адреса.
        /// </summary>
        private void OnEditAddress(object sender, EventArgs e)
        {
            // The returned address replaces the stored one, then the box text is refreshed and
            // validation re-run so the change is checked.
            generalData.Address = editAddress(generalData.Address);
            SetAdvTextBoxTextFromObject(view.AddressOuAdvancedTextBox,
                generalData.Address);
            Validate(false);
        }

        /// <summary>
        /// Редактировать адрес.
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private DtoAddress editAddress(DtoAddress address)
        {
            // A missing address is edited as a fresh empty DtoAddress; if that dialog is
            // cancelled, null comes back so no empty address is attached. For an existing address
            // the same instance is returned whatever the result, so changes the dialog made to it
            // remain.
            var newEmptyAddress = address == null;
            if (newEmptyAddress)
                address = new DtoAddress();

            var result = ViewService.ShowModal("EditAddressView", address, "Редактирование адреса");
            if (result == System.Windows.Forms.DialogResult.Cancel
                && newEmptyAddress)
                return null;
            return address;
        }

        /// <summary>
        /// Выполнить проверку корректности данных.
        /// </summary>
        /// <param name="errors">Коллекция ошибок.</param>
        protected override bool DoValidation(ValidationErrors errors)
        {
            // While the view is being filled its properties are only partly set, so validation
            // fired by those control changes is skipped and reports success.
            if (settingData)
                return true;

            collectInfo();
            // Example: ShortName is loaded as "A" and the user types "B". collectInfo puts "B"
            // into generalData, it differs from dto.ShortName, and IsDirty becomes true. Typing
            // "A" again clears it, because dto is never changed after load.
            IsDirty = (!Equals(dto.Address, generalData.Address)
                || dto.EGEResponsible != generalData.EGEResponsible
                || dto.EmployeeManager.Family != generalData.EmployeeManager.Family
                || dto.EmployeeManager.Name != generalData.EmployeeManager.Name
                || dto.EmployeeManager.Surname != generalData.EmployeeManager.Surname
                || dto.EmployeeManagerPosition != generalData.EmployeeManagerPosition
                || dto.Founders != generalData.Founders
                || dto.FoundingDocDate != generalData.FoundingDocDate
                || dto.FoundingDocNumber != generalData.FoundingDocNumber
                || dto.IxmenexCode != generalData.IxmenexCode
                || dto.Name != generalData.Name
                || dto.SettlementType != generalData.SettlementType
                || dto.ShortName != generalData.ShortName);

            return OuPassportGeneralDataValidator.Validate(generalData, errors);
        }

        /// <summary>
        /// Сохранить данные и вернуть их клиенту.
        /// </summary>
        public override object ReallySaveDocument()
        {
            // collectInfo runs again after validation so the returned object holds the view's
            // current values.
            Validate(true);
            collectInfo();

            return generalData;
        }

        private void collectInfo()
        {
            generalData.EGEResponsible = view.EgeFio;
            // A null manager is replaced by an empty Fio before its fields are set, so the field
            // comparisons in DoValidation meet no null.
            if (generalData.EmployeeManager == null)
                generalData.EmployeeManager = new Fio();
            generalData.EmployeeManager.Family = view.EmployeeManagerFamily;
            generalData.EmployeeManager.Name = view.EmployeeManagerName;
            generalData.EmployeeManager.Surname = view.EmployeeManagerSurname;
            generalData.EmployeeManagerPosition = view.EmployeeManagerPosition;
            generalData.Founders = view.Founders;
            generalData.FoundingDocDate = view.FoundingDocDate;
            generalData.FoundingDocNumber = view.FoundingDocNumber;
            generalData.IxmenexCode = view.OuIxmenexCode;
            generalData.Name = view.OuName;
            generalData.ShortName = view.OuShortName;
            generalData.SettlementType = view.SettlementType;
        }

        #region IEditableDocument Members

        public override string Title { get { return title; } }

        #endregion

        public IOuMainView View
        {
            set
            {
                // The handler is detached from the previous view first, so that view no longer
                // opens the address dialog; a null value only detaches.
                if (view != null)
                    view.AddressOuAdvancedTextBox.OnEdit -= new EventHandler(OnEditAddress);
                view = value;
                if (view == null)
                    return;
                view.AddressOuAdvancedTextBox.AllowEdit = true;
                view.AddressOuAdvancedTextBox.AllowRemove = false;
                view.AddressOuAdvancedTextBox.OnEdit += new EventHandler(OnEditAddress);
            }
        }

        private bool settingData;

        protected override void ReallyLoadDocument(object obj)
        {
            settingData = true;

            // Anything other than a DtoGeneralData becomes null here and fails the assertion.
            generalData = obj as DtoGeneralData;
            KAssert.IsNotNull(generalData);

            // The address and EmployeeManager are copied, so later edits to generalData do not
            // change the snapshot. A null manager becomes empty strings so its fields can be compared.
            dto = new DtoGeneralData
            {
                Address = generalData.Address == null ? null : generalData.Address.Copy(),
                EGEResponsible = generalData.EGEResponsible,
                EmployeeManager = (generalData.EmployeeManager == null) ? new Fio("", "", "")
                    : new Fio(generalData.EmployeeManager.Family,
                        generalData.EmployeeManager.Name,
                        generalData.EmployeeManager.Surname),
                Founders = generalData.Founders,
                FoundingDocDate = generalData.FoundingDocDate,
                FoundingDocNumber = generalData.FoundingDocNumber,
                IxmenexCode = generalData.IxmenexCode,
                Name = generalData.Name,
                SettlementType = generalData.SettlementType,
                ShortName = generalData.ShortName,
                EmployeeManagerPosition = generalData.EmployeeManagerPosition
            };

            // The address text is set only when an address exists; otherwise the box keeps its
            // earlier text.
            if (dto.Address != null)
                view.AddressOuAdvancedTextBox.Text = dto.Address.ToString();
            view.EgeFio = dto.EGEResponsible;
            view.EmployeeManagerFamily = dto.EmployeeManager.Family;
            view.EmployeeManagerName = dto.EmployeeManager.Name;
            view.EmployeeManagerSurname = dto.EmployeeManager.Surname;
            view.EmployeeManagerPosition = dto.EmployeeManagerPosition;
            view.Founders = dto.Founders;
            view.FoundingDocDate = dto.FoundingDocDate;
            view.FoundingDocNumber = dto.FoundingDocNumber;
            view.OuIxmenexCode = dto.IxmenexCode;
            view.OuName = dto.Name;
            view.OuShortName = dto.ShortName;
            // The list is bound before the selection is set, because the combo box can only select
            // a value in its data source.
            view.SettlementTypeList =
                DictionaryService.GetEnum<SettlementType, SettlementTypeEx>();
            view.SettlementType = dto.SettlementType;
            view.DirectorFio = generalData.DirectorFio != null ? generalData.DirectorFio.LongFio : string.Empty;

            settingData = false;
        }
    }
}
