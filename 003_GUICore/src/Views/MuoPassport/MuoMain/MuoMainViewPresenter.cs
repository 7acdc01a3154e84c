/*
 * Binds the general-information tab of the MUO passport to a DtoMuoMainPassport. Loading takes
 * that object, makes sure it has an address, stores a snapshot of its values and fills the view.
 * Validation writes trimmed view values back into the same object, sets IsDirty by comparing them
 * with the snapshot, and then runs the injected validator. The address is edited separately,
 * through a modal dialog opened from the address box. Saving validates, collects the view once
 * more and returns the loaded object itself.
 */
using System;
using System.Windows.Forms;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Muo;
using GUI.Core.Documents;
using GUI.Core.Services;
using Spring.Validation;

namespace GUI.Core.Views.MuoPassport.MuoMain
{
    /// <summary>
    ///  Форма с главными сведениями МУО и их показателями.
    ///  Является вкладкой для паспорта МУО.
    /// </summary>
    public class MuoMainViewPresenter : EditableDocument
    {
        private const string title = "Общие сведения";

        /// <summary>
        /// The object passed to load. The view's values are written into it, and it is what save
        /// returns.
        /// </summary>
        private DtoMuoMainPassport generalData;
        /// <summary>
        /// The values as they were at load, used only to decide IsDirty.
        /// </summary>
        private DtoMuoMainPassport dto;
        /// <summary>
        /// True while load fills the view, so any validation run in that window returns true
        /// without reading a half-filled view.
        /// </summary>
        private bool settingData;

        #region Спринг Свойства

        /// <summary>
        ///  Визуальное представление формы.
        /// </summary>
        public IMuoMainView View { private get; set; }

        /// <summary>
        ///  Сервис создания и управления формами
        /// </summary>
        public IViewService ViewService { private get; set; }

        /// <summary>
        /// Валидатор паспорта главных сведений МУО.
        /// </summary>
        public IValidator MuoPassportGeneralDataValidator { get; set; }

        #endregion

        /// <summary>Конструктор.</summary>
        /// <param name="view">Визуальное представление формы.</param>
        public MuoMainViewPresenter(IMuoMainView view)
            : base(view)
        {
            View = view;
            // The address can only be changed through the edit dialog, not cleared, which keeps
            // the non-null address that load sets up.
            view.AddressMuoAdvancedTextBox.AllowEdit = true;
            view.AddressMuoAdvancedTextBox.AllowRemove = false;
            view.AddressMuoAdvancedTextBox.OnEdit += OnEditAddress;
        }

        private void OnEditAddress(object sender, EventArgs e)
        {
            // The validation that follows makes the changed address count towards IsDirty.
            generalData.Address = editAddress(generalData.Address);
            SetAdvTextBoxTextFromObject(View.AddressMuoAdvancedTextBox, generalData.Address);
            Validate(false);
        }

        private DtoAddress editAddress(DtoAddress address)
        {
            // A missing address is replaced by an empty one so the dialog has something to edit.
            // If the dialog is then cancelled, the caller gets null instead of that empty object.
            bool isNew = (null == address);
            if (isNew)
            {
                address = new DtoAddress();
            }
            // On cancel, an existing address is returned as it is, with whatever the dialog left
            // in it.
            if (DialogResult.Cancel == ViewService.ShowModal("EditAddressView", address, "Редактирование адреса"))
            {
                if (isNew)
                {
                    return null; // новый адрес не создаётся
                }
            }
            return address;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            settingData = true;
            // Any other type, or null, raises ArgumentNullException naming obj.
            generalData = obj as DtoMuoMainPassport;
            if(null == generalData)
                throw new ArgumentNullException("obj", "Ожидалось DtoMuoMainPassport");
            // Guarantees a non-null address, which the Copy, ToString and Equals calls here and in
            // DoValidation depend on.
            if (null == generalData.Address)
                generalData.Address = new DtoAddress();
            dto = new DtoMuoMainPassport();
            // The dialog edits generalData's address in place, so the snapshot keeps a copy of it,
            // compared by value.
            dto.Address = generalData.Address.Copy();
            dto.AssistentJobName = generalData.AssistentJobName;
            dto.AssistentFio = generalData.AssistentFio;
            dto.AssistentPhone = generalData.AssistentPhone;
            dto.BossEmail = generalData.BossEmail;
            dto.BossFio = generalData.BossFio;
            dto.BossJobName = generalData.BossJobName;
            dto.BossPhone = generalData.BossPhone;
            dto.KuratorFio = generalData.KuratorFio;
            dto.MuoName = generalData.MuoName;
            dto.Okato = generalData.Okato;
            dto.Okfs = generalData.Okfs;
            dto.Okogu = generalData.Okogu;
            dto.Okpo = generalData.Okpo;
            dto.ResponsibleFio = generalData.ResponsibleFio;

            // Load shows the address through its ToString, while the edit handler uses the
            // inherited SetAdvTextBoxTextFromObject.
            View.AddressMuoAdvancedTextBox.Text = generalData.Address.ToString();
            View.AssistentJobName = generalData.AssistentJobName;
            View.AssistentFio = generalData.AssistentFio;
            View.AssistentPhone = generalData.AssistentPhone;
            View.BossEmail = generalData.BossEmail;
            View.BossFio = generalData.BossFio;
            View.BossJobName = generalData.BossJobName;
            View.BossPhone = generalData.BossPhone;
            View.KuratorFio = generalData.KuratorFio;
            View.MuoName = generalData.MuoName;
            View.Okato = generalData.Okato;
            View.Okfs = generalData.Okfs;
            View.Okogu = generalData.Okogu;
            View.Okpo = generalData.Okpo;
            View.ResponsibleFio = generalData.ResponsibleFio;
            settingData = false;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (settingData)
                return true;
            // The snapshot is compared with trimmed view text. For example, a loaded BossFio of
            // "Ivanov" and typed " Ivanov " compare equal, so whitespace alone does not mark the
            // tab dirty.
            collectInfo();
            IsDirty = !dto.Address.Equals(generalData.Address) || dto.AssistentFio != generalData.AssistentFio ||
                      dto.AssistentJobName != generalData.AssistentJobName ||
                      dto.AssistentPhone != generalData.AssistentPhone || dto.BossEmail != generalData.BossEmail ||
                      dto.BossFio != generalData.BossFio || dto.BossJobName != generalData.BossJobName ||
                      dto.BossPhone != generalData.BossPhone || dto.KuratorFio != generalData.KuratorFio ||
                      dto.MuoName != generalData.MuoName || dto.Okato != generalData.Okato ||
                      dto.Okfs != generalData.Okfs || dto.Okogu != generalData.Okogu || dto.Okpo != generalData.Okpo ||
                      dto.ResponsibleFio != generalData.ResponsibleFio;
            // IsDirty is already set at this point whether or not the data turns out valid. The
            // return value comes from the validator alone.
            return MuoPassportGeneralDataValidator.Validate(generalData, errors);
        }

        public override string Title
        {
            get { return title; }
        }

        private void collectInfo()
        {
            // Each view property must return a non-null string, since Trim is called on every one
            // of them.
            generalData.AssistentFio = View.AssistentFio.Trim();
            generalData.AssistentJobName = View.AssistentJobName.Trim();
            generalData.AssistentPhone = View.AssistentPhone.Trim();
            generalData.BossEmail = View.BossEmail.Trim();
            generalData.BossFio = View.BossFio.Trim();
            generalData.BossJobName = View.BossJobName.Trim();
            generalData.BossPhone = View.BossPhone.Trim();
            generalData.KuratorFio = View.KuratorFio.Trim();
            generalData.MuoName = View.MuoName.Trim();
            generalData.Okato = View.Okato.Trim();
            generalData.Okfs = View.Okfs.Trim();
            generalData.Okogu = View.Okogu.Trim();
            generalData.Okpo = View.Okpo.Trim();
            generalData.ResponsibleFio = View.ResponsibleFio.Trim();
        }

        public override object ReallySaveDocument()
        {
            // Validation runs before the final collect. The returned object is the same instance
            // that was given to load, updated in place, not a copy.
            Validate(true);
            collectInfo();
            return generalData;
        }
    }
}
