/*
 * Edits a single award held in the base document's savedObj, for both adding and changing one.
 * Loading copies the award into the view while validation is switched off. Validation checks a
 * scratch DTO built from the view. Saving writes the view's values into the saved award, unless it
 * was created by an order; such an award is returned unchanged.
 */
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.Utils;
using Spring.Validation;
using Spring.Validation.Actions;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.Award
{
    public class AddAwardViewPresenter : EditableDocument
    {
        #region Поля
        // Вид
        private readonly IAddAwardView view = null;

        // Награда
        private DtoAward award { get { return (DtoAward)savedObj; } }

        // Валидатор
        private IValidator validator;
        #endregion

        #region Ресурсы
        readonly private string title = "Добавление награды";
        #endregion

        #region Конструктор
        public AddAwardViewPresenter(IAddAwardView view)
            : base(view)
        {
            this.view = view;
        }
        #endregion

        #region Установки
        // Валидатор
        public IValidator AwardValidator
        {
            set { validator = value; }
        }
        #endregion

        #region Реализация абстрактных методов
        // Абстрактный метод валидации
        private bool validateEnabled = true;
        protected override bool DoValidation(ValidationErrors errors)
        {
            if (validateEnabled)
            {
                // Считать данные в DTO
                DtoAward awa = new DtoAward();
                // A fresh DTO is validated, so the saved award is not touched until save.
                CollectInfo(awa);

                // Выполнить валидацию
                validator.Validate(awa, errors);
            }

            // Вернуть результат валидации
            return errors.IsEmpty;
        }

        // Метод принудительного сохранения
        public override object ReallySaveDocument()
        {
            Validate(true);
            
            // Writes into the savedObj instance itself, so the returned award is the one the
            // caller supplied.
            CollectInfo(award);

            // Вернуть DTO
            return award;
        }

        // Метод сборки данных с вида
        private void CollectInfo(DtoAward awa)
        {
            // Если награда создана приказом, то редактировать сведения о ней нельзя
            if (!awa.CreatedByOrder)
            {
                awa.AwardDate = view.AwardDate;
                awa.GivenBy = view.GivenBy.Trim();
                awa.Reason = view.Reason.Trim();
                awa.Name = view.AwardName.Trim();
            }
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
            validateEnabled = false;
            view.AwardDate = award.AwardDate;
            view.AwardName = award.Name;
            view.GivenBy = award.GivenBy;
            view.Reason = award.Reason;
            // Passes the order flag to the view, which is then told the award came from an order.
            view.CreateByOrder = award.CreatedByOrder;
            validateEnabled = true;
        }
        #endregion
    }
}
