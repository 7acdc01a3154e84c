/*
 * Presents one achievement record for editing, reading and writing it through the base document's
 * savedObj. The injected dictionary service fills the level, result and action-type lists when the
 * document loads. The saved values are then selected into those lists. DoValidation checks a
 * scratch DTO built from the view, and it does no checking while loading is in progress.
 * ReallySaveDocument copies the view's values into the saved DTO and returns that same instance.
 */
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using Contracts.Utils;
using Spring.Validation;
using Spring.Validation.Actions;
using GUI.Core.Documents;
using GUI.Core.Services;
using Contracts.Exceptions;
using Client;
using Contracts;

namespace GUI.Core.Views.Lkarta.Achievment
{
    public class EditAchievementViewPresenter : EditableDocument
    {
        #region Поля
        // Вид
        private readonly IEditAchievementView view = null;

        // Сервис работы со словарями
        IDictionaryService dictionaryService;

        // Валидатор
        private IValidator validator;
        
        // Были ли данные от первоначальной загрузки
        private bool isSettingData = false;

        // DTO достижения
        private DtoAchievment achievment { get { return (DtoAchievment)savedObj; } }
        #endregion

        #region Ресурсы
        readonly private string title = "Достижения";
        #endregion

        #region Конструктор
        public EditAchievementViewPresenter(IEditAchievementView view)
            : base(view)
        {
            this.view = view;
        }
        #endregion

        #region Установки

        // Сервис работы со словарями
        public IDictionaryService DictionaryService
        {
            // Must be injected before ReallyLoadDocument runs, because the service is used there
            // without a null check.
            set { dictionaryService = value; }
        }

        // Валидаторы
        public IValidator DtoAchievmentValidator
        {
            // Must be set before any validation that happens outside loading, since DoValidation
            // calls it directly.
            set { validator = value; }
        }
        #endregion

        #region Методы
        // Собирает информацию с вида в Dto
        private void CollectInfo(DtoAchievment ach)
        {
            // Fills whichever DTO it is given: a throwaway one during validation, or the saved one
            // on save.
            ach.ActionDate = view.ActionDate;
            ach.LevelType = view.SelectedAchievementLevelType;
            ach.ResultType = view.SelectedAchievementResultType;
            ach.ActionType = view.SelectedActionType;
            // Trim requires the view to return a non-null Subject; for example " Olympiad " is
            // stored as "Olympiad".
            ach.Subject = view.Subject.Trim();
        }
        #endregion

        #region Реализация абстрактных методов
        // Абстрактный метод валидации
        protected override bool DoValidation( ValidationErrors errors )
        {
            // While ReallyLoadDocument is assigning view values, no data is collected, so the
            // result depends only on errors already in the collection.
            if ( !isSettingData )
            {
                // Считать данные в DTO
                DtoAchievment ach = new DtoAchievment();
                // Validation runs on a fresh object, so the saved achievement stays untouched
                // until save.
                CollectInfo(ach);

                // Выполнить валидацию
                validator.Validate( ach, errors );
            }

            // Вернуть результат валидации
            return errors.IsEmpty;
        }

        // Метод принудительного сохранения
        public override object ReallySaveDocument()
        {
            // Validation is run in its forced mode before the view's values overwrite the saved
            // DTO.
            Validate(true);
            
            // The caller gets back the same savedObj instance, now updated in place.
            CollectInfo(achievment);

            // Вернуть DTO
            return achievment;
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
            // Raised first so that view assignments below do not trigger collection and
            // validation.
            isSettingData = true;

            // Признак "только для чтения"
            view.ReadOnly = achievment.ReadOnly;

            // Наполнение списков
            view.AchievementLevelTypeList = dictionaryService.GetStrings<AchievementLevelType>();
            view.AchievementResultTypeList = dictionaryService.GetStrings<AchievementResultType>();
            view.ActionTypeList = dictionaryService.GetStrings<ActionType>();

            // Выбор на основании пришедших данных
            view.ActionDate = achievment.ActionDate;
            // The lists are filled first, so these selections are made among items already
            // present.
            view.SelectedAchievementLevelType = achievment.LevelType;
            view.SelectedAchievementResultType = achievment.ResultType;
            view.SelectedActionType = achievment.ActionType;
            view.Subject = achievment.Subject;

            // Lowered last; from here on, view changes go through normal validation.
            isSettingData = false;
        }
        #endregion
    }
}
