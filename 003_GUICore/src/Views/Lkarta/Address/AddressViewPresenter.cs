/*
 * Shows a student card's registration and actual addresses as two text boxes, each with edit and
 * remove actions, plus buttons that copy one address into the other. Every handler changes the
 * DtoStudentCard held from loading, then refreshes the box text and marks the document dirty.
 * Editing opens a modal EditAddressView on the address object. Saving returns the same card with
 * no further collection. Loading checks read privileges, fills both boxes and sets whether
 * personal data is read-only.
 */
using System;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.StudentCard;
using Contracts.Exceptions;
using Contracts.Utils;
using GUI.Core.Documents;
using GUI.Core.Services;
using Spring.Validation.Actions;

namespace GUI.Core.Views.Lkarta.Address
{
    public class AddressViewPresenter : EditableDocument
    {
        #region Поля
        // Вид
        private readonly IAddressView view = null;

        // Сервис интерфейсов
        IViewService viewService;

        // Карточка ученика
        DtoStudentCard studentCard;
        #endregion

        #region DocumentProperties
        /// <summary>
        /// Forwards the read-only state to the view as well as the base, keeping both in step.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return base.IsReadOnly; }
            set {
                base.IsReadOnly = value;
                view.ReadOnly = value;
            }
        }
        #endregion

        #region Установки
        // Сервис окон
        public IViewService ViewService
        {
            set { viewService = value; }
        }
        #endregion

        #region Ресурсы
        readonly private string title = "Адрес";
        #endregion

        #region Конструктор
        // Конструктор по умолчанию
        public AddressViewPresenter(IAddressView view)
        {
            // Handlers are wired here, once per presenter, so each click or edit reaches exactly
            // one handler.
            this.view = view;

            this.view.CopyFactToRegAddress += CopyFactToRegAddress;
            this.view.CopyRegToFactAddress += CopyRegToFactAddress;

            view.FactAddressTextBox.AllowEdit = true;
            view.FactAddressTextBox.AllowRemove = true;
            view.FactAddressTextBox.OnEdit += FactAddressOnEdit;
            view.FactAddressTextBox.OnRemove += FactAddressOnRemove;

            view.RegistrationAddressTextBox.AllowEdit = true;
            view.RegistrationAddressTextBox.AllowRemove = true;
            view.RegistrationAddressTextBox.OnEdit += RegAddressOnEdit;
            view.RegistrationAddressTextBox.OnRemove += RegAddressOnRemove;
        }
        #endregion

        #region Обработчики событий
        // Обработчик события OnRemove компонента регистрационного адреса
        void RegAddressOnRemove(object sender, EventArgs e)
        {
            // Removing an address clears both the card field and the box text, and always marks
            // the document dirty.
            studentCard.RegistrationAddress = null;
            view.RegistrationAddressTextBox.Text = string.Empty;

            IsDirty = true;
        }

        // Обработчик события OnEdit компонента регистрационного адреса
        void RegAddressOnEdit(object sender, EventArgs e)
        {
            // The result may be null if the user cancels creating a new address; the text box is
            // then refreshed from null.
            studentCard.RegistrationAddress = editAddress(studentCard.RegistrationAddress);

            Document.SetAdvTextBoxTextFromObject(view.RegistrationAddressTextBox, studentCard.RegistrationAddress);

            IsDirty = true;
        }

        // Обработчик события OnRemove компонента фактического адреса
        void FactAddressOnRemove(object sender, EventArgs e)
        {
            studentCard.FaktAddress = null;
            view.FactAddressTextBox.Text = string.Empty;

            IsDirty = true;
        }

        // Обработчик события OnEdit компонента фактического адреса
        void FactAddressOnEdit(object sender, EventArgs e)
        {
            studentCard.FaktAddress = editAddress(studentCard.FaktAddress);

            Document.SetAdvTextBoxTextFromObject(view.FactAddressTextBox, studentCard.FaktAddress);
            IsDirty = true;
        }

        // Метод редактирования переданного адреса
        DtoAddress editAddress(DtoAddress address)
        {
            // A missing address is created so the dialog always has an object to work on.
            bool isCreated = address == null;

            if (isCreated)
                address = new DtoAddress();

            // Cancel discards only a newly created address. An existing one is returned, and so is
            // any address after OK. The returned object is the instance passed to ShowModal, so
            // the dialog's changes reach the card through that instance.
            if (viewService.ShowModal("EditAddressView", address, "Редактирование адреса") == System.Windows.Forms.DialogResult.Cancel)
                if (isCreated)
                    return null;

            IsDirty = true;
            return address;
        }
        #endregion

        #region Методы
        // Обработчик события кнопки копировать адрес из регистрационного в фактический
        void CopyRegToFactAddress(object sender, EventArgs e)
        {
            // An empty source clears the target; otherwise the fields are copied into the target,
            // which is created if needed.
            if (studentCard.RegistrationAddress == null)
                studentCard.FaktAddress = null;
            else
                studentCard.FaktAddress = CopyAddress(studentCard.RegistrationAddress, studentCard.FaktAddress);

            IsDirty = true;

            SetAddressesText();
        }

        // Обработчик события кнопки копировать адрес из фактического в регистрационный
        void CopyFactToRegAddress(object sender, EventArgs e)
        {
            if (studentCard.FaktAddress == null)
                studentCard.RegistrationAddress = null;
            else
                studentCard.RegistrationAddress = CopyAddress(studentCard.FaktAddress, studentCard.RegistrationAddress);

            IsDirty = true;

            SetAddressesText();
        }

        // Копирует один адрес (Dto) в другой
        static DtoAddress CopyAddress(DtoAddress source, DtoAddress destination)
        {
            // Callers check source for null first; the assertion enforces that precondition.
            KAssert.IsNotNull(source);

            if (destination == null)
                destination = new DtoAddress();

            destination.AdditionalInfo = source.AdditionalInfo;
            destination.Building = source.Building;
            destination.District = source.District;
            destination.Flat = source.Flat;
            destination.House = source.House;
            destination.PostIndex = source.PostIndex;
            destination.Region = source.Region;
            destination.Settlement = source.Settlement;
            destination.SettlementType = source.SettlementType;
            destination.Street = source.Street;
            destination.StreetType = source.StreetType;

            return destination;
        }

        // Установка содержимого текстовых полей которые отображают адреса
        void SetAddressesText()
        {
            Document.SetAdvTextBoxTextFromObject(view.FactAddressTextBox, studentCard.FaktAddress);
            Document.SetAdvTextBoxTextFromObject(view.RegistrationAddressTextBox, studentCard.RegistrationAddress);
        }
        #endregion

        #region Переопределение методов родителя
        // Метод принудительного сохранения
        public override object ReallySaveDocument()
        {
            // No validation or collection happens here; the handlers have already written every
            // change into the card.
            return studentCard;
        }

        // Заголовок
        public override string Title
        {
            [Log(LogLevel.Low)]
            [Access(EntityAccessType.StudentCard, EntityAccess.Read)]
            get { return title; }
        }

        // Абстрактный метод наполнения вида данными
        protected override void ReallyLoadDocument(object obj)
        {
            // A wrong type fails at the cast, while a null argument passes the cast and is caught
            // by the assertion.
            studentCard = (DtoStudentCard)obj;

            KAssert.IsNotNull(studentCard);

            // The same precedence rule as elsewhere applies: general read access, or class-master
            // read access on a class-master card.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(
                Privilege.DeCard_Reading) ||
                RemoteHostInfo.Instance.User.HasAnyPrivilege(
                Privilege.DeCard_Reading_ClassMaster) && studentCard.IsClassMaster)
            {
                // установка содержимого текстовых полей которые отображают адреса
                SetAddressesText();
                // установка признака персональных данных только для чтения
                view.PersonalDataReadOnly = !(RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.DeCard_Writing)||
                    (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.DeCard_Writing_ClassMaster) && studentCard.IsClassMaster));
            }
            else
                throw new InsufficientPrivilegeException();
        }
        #endregion
    }
}
