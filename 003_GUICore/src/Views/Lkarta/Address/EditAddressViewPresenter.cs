/*
 * Edits one DtoAddress through cascading address lists from the injected KLADR service: region,
 * then district, then settlement, then street. Choosing a level reloads the next level's list from
 * all the levels above it and clears that level's selection. Loading copies the address into the
 * view with validation switched off. Save validates, then trims the view's values back into the
 * same address object.
 */
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.Services;
using Contracts.Utils;
using Spring.Validation;
using Spring.Validation.Actions;
using GUI.Core.Documents;
using GUI.Core.Services;
using System;

namespace GUI.Core.Views.Lkarta.Address
{
    public class EditAddressViewPresenter : EditableDocument
    {
        #region Поля
        // Вид
        private readonly IEditAddressView view = null;
        // Само значение (перед вызовом убедитесь, что оно инициализированно)
        DtoAddress address;

        // Кладр
        IKladrService kladrService;

        // Валидатор
        private IValidator validator;

        // Были ли данные от первоначальной загрузки
        private bool isSettingData = false;
        #endregion

        #region Ресурсы
        readonly private string title = "Адрес";
        #endregion

        #region Конструктор
        public EditAddressViewPresenter(IEditAddressView view)
            : base(view)
        {
            this.view = view;

            view.OnRegionSelected += view_OnRegionSelected;
            view.OnDistrictSelected +=view_OnDistrictSelected;
            view.OnSettlementSelected+=view_OnSettlementSelected;
        }
        #endregion

        #region Обработчики событий
        void view_OnRegionSelected(object sender, EventArgs e)
        {
            // Choosing a region reloads districts and clears the district choice, so a district
            // from an earlier region is not kept.
            view.DistrictList = kladrService.GetDistricts(view.SelectedRegion);
            view.SelectedDistrict = null;
        }

        void view_OnDistrictSelected(object sender, EventArgs e)
        {
            // Settlements depend on both region and district.
            view.SettlementList=kladrService.GetSettlements(view.SelectedRegion,view.SelectedDistrict);
            view.SelectedSettlement = null;

        }

        void view_OnSettlementSelected(object sender, EventArgs e)
        {
            // Streets are looked up by region, district and settlement together.
            view.StreetList=kladrService.GetStreets(view.SelectedRegion,view.SelectedDistrict,view.SelectedSettlement);
            view.SelectedStreet = null;
        }
        #endregion

        #region Установки
        public Control View
        {
            // The cast requires the view implementation to be a Control.
            get { return (Control)view; }
        }

        // Сервис работы с КЛАДР
        public IKladrService KladrService
        {
            set { kladrService = value; }
        }

        // Валидатор
        public IValidator DtoAddressValidator
        {
            set { validator = value; }
        }
        #endregion

        #region Методы
        // Собирает информацию с вида в Dto
        private void CollectInfo(ref DtoAddress addr)
        {
            // Every view value is trimmed, so each getter must return non-null; for example " 12 "
            // is stored as "12".
            addr.AdditionalInfo = view.AdditionalInfo.Trim();
            addr.Building = view.Building.Trim();
            addr.Flat = view.Flat.Trim();
            addr.House = view.House.Trim();
            addr.PostIndex = view.PostIndex.Trim();
            addr.Region = view.SelectedRegion.Trim();
            addr.District = view.SelectedDistrict.Trim();
            addr.Settlement = view.SelectedSettlement.Trim();
            addr.SettlementType = view.SelectedSettlementType.Trim();
            addr.Street = view.SelectedStreet.Trim();
            addr.StreetType = view.SelectedStreetType.Trim();
        }
        #endregion

        #region Реализация абстрактных методов
        // Абстрактный метод валидации
        protected override bool DoValidation( ValidationErrors errors )
        {
            // Skipped while ReallyLoadDocument fills the view, so partly assigned values are not
            // validated.
            if ( !isSettingData )
            {
                // Считать данные в DTO
                DtoAddress addr = new DtoAddress();
                // Collected into a new object so the loaded address is unchanged until save.
                CollectInfo(ref addr);

                // Выполнить валидацию
                validator.Validate( addr, errors );
            }

            // Вернуть результат валидации
            return errors.IsEmpty;
        }

        // Заголовок
        public override string Title
        {
            [Log(LogLevel.Low)]
            get { return title; }
        }

        // Абстрактный метод наполнения вида данными
        protected override void ReallyLoadDocument(object obj)
        {
            isSettingData = true;

            address=(DtoAddress)obj;

            // Состояние доступности контролов на форме
            view.ReadOnly=address.ReadOnly;

            // Заполняем все существующие поля
            view.AdditionalInfo = address.AdditionalInfo;
            view.Building = address.Building;
            view.Flat = address.Flat;
            view.House = address.House;
            view.PostIndex = address.PostIndex;

            // The region list is loaded before any selection is set.
            view.RegionList = kladrService.GetRegions();
            // Selections are set parent first, in the same order the handlers rebuild child lists
            // and clear child selections, so each saved value is assigned after its parent.
            view.SelectedRegion= address.Region ;
            view.SelectedDistrict = address.District ;
            view.SelectedSettlement = address.Settlement ;
            view.SelectedSettlementType = address.SettlementType;
            view.SelectedStreet = address.Street ;
            view.SelectedStreetType = address.StreetType;
            
            isSettingData = false;
        }

        //Метод принудительного сохранения
        public override object ReallySaveDocument()
        {
            // Validated in forced mode before the view's values overwrite the loaded address.
            Validate(true);

            // The loaded instance is updated and returned, so the caller that passed it in sees
            // the changes.
            CollectInfo(ref address);

            // Вернуть DTO
            return address;
        }
        #endregion
    }
}
