using Client;
using Contracts;
using Contracts.DTO.StudentCard;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Lkarta.Deviation
{
    /// <summary>
    /// Презентер просмотра особенностей пользователя
    /// </summary>
    public class DeviationViewPresenter : EditableDocument
    {
        /// <summary>
        /// Особенность развития пользователя, которую необходимо отредактировать 
        /// или просмотреть
        /// </summary>
        private DtoDeviation deviation;

        /// <summary>
        /// Представление документа, в котором будет отображена информация о 
        /// ученике
        /// </summary>
        private readonly IDeviationView view;

        /// <summary>
        /// Ссылка на сервис, который позволяет получать необходимые данные из 
        /// справочника
        /// </summary>
        public IDictionaryService DictionaryService { private get; set; }

        /// <summary>
        /// Валидатор 
        /// </summary>
        public IValidator DtoDeviationValidator { private get; set; }

        /// <summary>
        /// Устанавливаем соответствующий флаг, если идет программная установка 
        /// значений. Это позволит не считать документ отредактированным
        /// </summary>
        private bool isSettingData = false;

        private readonly string title = "Особенности развития";

        public override string Title
        {
            get { return title; }
        }

        public DeviationViewPresenter(IDeviationView view)
            : base(view)
        {
            this.view = view;
        }

        public override object ReallySaveDocument()
        {
            // Validation runs first, but its result is not checked here, so an invalid DTO can
            // still be returned.
            Validate(true);

            DtoDeviation resultDto = CreateDto();
            // Save returns null when none of the four fields is set. The invalidity type counts as
            // set when it is not an empty string. The other three count as set when they are not
            // null.
            if ((string)resultDto.InvalidType != string.Empty ||
                resultDto.HealthDeviationType != null ||
                resultDto.DevelopmentDeviationType != null ||
                resultDto.BehaviorDeviationType != null)
            {
                return resultDto;
            }
            return null;
        }

        private DtoDeviation CreateDto()
        {
            return new DtoDeviation(view.InvalidType,
                view.HealthDeviationType,
                view.DevelopmentDeviationType,
                view.BehaviorDeviationType);
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            // While ReallyLoadDocument fills the view, change events must not mark the document as
            // edited, so validation is skipped and reports success.
            if (isSettingData)
            {
                return true;
            }

            DtoDeviation dto = CreateDto();

            // Проверяем, что документ был отредактирован, и проверяем корректность введенных данных 
            IsDirty = (deviation != dto);
            DtoDeviationValidator.Validate(dto, errors);
            return errors.IsEmpty;
        }

        override protected void ReallyLoadDocument(object obj)
        {
            deviation = (DtoDeviation)obj;
            // The loaded object must be a non-null DtoDeviation. Any other type fails at the cast
            // above.
            KAssert.IsNotNull(deviation);

            // необходимо разрешение на просмотр или редактирование особенности
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(
                    Privilege.HEALTH_DATA_VIEW) ||
                ((RemoteHostInfo.Instance.User.HasAnyPrivilege(
                    Privilege.HEALTH_DATA_VIEW_MINE)) && deviation.IsClassMaster))
            {
                isSettingData = true;

                // Если нет разрешения на редактирование, то запрещаем редактировать мединформацию
                //  - право на редактирование и данный пользователь является классным руководителем
                view.HealthDataReadOnly = !RemoteHostInfo.Instance.User.HasAnyPrivilege(
                    Privilege.HEALTH_DATA_EDIT) && !(RemoteHostInfo.Instance.User.HasAnyPrivilege(
                    Privilege.HEALTH_DATA_EDIT_MINE) && deviation.IsClassMaster);
                
                // The choice lists are filled before the values below are set, so each value can
                // match an existing item.
                view.InvalidList = DictionaryService.GetStrings<Contracts.DTO.Dictionaries.InvalidType>();
                view.HealhDeviationList = DictionaryService.GetStrings<Contracts.DTO.Dictionaries.HealthDeviationType>();
                view.BehaviorDeviationList = DictionaryService.GetStrings<Contracts.DTO.Dictionaries.BehaviorDeviationType>();
                view.DevelopmentDeviationList = DictionaryService.GetEnum<Contracts.DTO.Dictionaries.DevelopmentDeviationType,
                    Contracts.DTO.Dictionaries.DevelopmentDeviationTypeEx>();

                // воспитательная
                view.BehaviorDeviationType = deviation.BehaviorDeviationType;

                // мед информация
                view.HealthDeviationType = deviation.HealthDeviationType;

                // развитие
                view.DevelopmentDeviationType = deviation.DevelopmentDeviationType;

                // особенности
                view.InvalidType = deviation.InvalidType;
                // This is not reset if any setter above throws. The flag would then stay true and
                // suppress later validation.
                isSettingData = false;
            }
            else
            {
                throw new InsufficientPrivilegeException();
            }
        }
    }
}
