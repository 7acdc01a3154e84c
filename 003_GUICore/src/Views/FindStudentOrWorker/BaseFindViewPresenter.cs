namespace GUI.Core.Views.FindStudentOrWorker
{
    using System;

    using Client;

    using Contracts;
    using Contracts.DTO;
    using Contracts.Utils;

    using GUI.Core.Documents;
    using GUI.Core.Services;

    /// <summary>
    /// Базовый класс для презентора формы поиска ученика и работника
    /// </summary>
    public abstract class BaseFindViewPresenter : Document
    {
        ///<summary>
        ///Создает новый экземпляр класса.
        ///</summary>
        protected BaseFindViewPresenter()
        {
        }

        /// <summary>
        /// Gets the style.
        /// </summary>
        /// <value>The style.</value>
        public abstract VelneLin.ClassDisplayStyle Style { get; }

        /// <summary>
        /// Gets the type of the object.
        /// </summary>
        /// <value>The type of the object.</value>
        public abstract Type ObjectType { get; }

        /// <summary>
        /// Sets the view.
        /// </summary>
        /// <value>The view.</value>
        public GUI.Core.Services.IViewService ViewService { protected get; set; }

        /// <summary>
        /// Sets the view.
        /// </summary>
        /// <value>The view.</value>
        public IBaseFindView View
        {
            // Handlers are attached on every assignment, so the view is set once, from the
            // BaseFindView constructor.
            set
            {
                this.view = value;
                this.view.FindPressed += this.OnFindPressed;
                this.view.ObjectDoubleClick += this.OnCellDoubleClick;
                // Clears the date preset by the designer, so a search starts with no birth-date
                // filter.
                this.view.BirthDate = null;
            }
        }

        /// <summary>
        /// Gets the privilege
        /// </summary>
        /// <value>The my find privilege.</value>
        protected abstract Privilege FindPrivilege { get; }

        /// <summary>
        /// Находит работника или ученика по имени, фамилии, отчеству, дате рождения
        /// </summary>
        /// <param name="family">Фамилия сотрудника</param>
        /// <param name="name">Имя сотрудника</param>
        /// <param name="patronymic">Отчество сотрудника</param>
        /// <param name="birthDate">Дата родения сотрудника</param>
        protected abstract void FindPerson(string family, string name, string patronymic, DateTime? birthDate);

        /// <summary>
        /// Вызывается когда нажали на кнопку "Поиск"
        /// </summary>
        /// <param name="sender">Форма вызвавшая это сообщение</param>
        /// <param name="e">Параметры события</param>
        protected void OnFindPressed(object sender, EventArgs e)
        {
            // Without the privilege the search does nothing and the grid keeps its previous
            // results.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(this.FindPrivilege))
            {
                // Text fields are trimmed and empty ones become null; the birth date is passed
                // unchanged, null meaning not set.
                this.FindPerson(GetTrimmed(this.view.Family), GetTrimmed(this.view.Name), GetTrimmed(this.view.Patronymic), this.view.BirthDate);
            }
        }

        /// <summary>
        /// Перехватывает событие нажатия на ячейку грида.
        /// </summary>
        /// <param name="sender">Форма вызвавшая это событие.</param>
        /// <param name="e">Параметры события.</param>
        protected abstract void OnCellDoubleClick(object sender, Spring.WinForms.Events.EventArgs<DtoIdentified> e);

        /// <summary>
        /// Example: " Ivanov " gives "Ivanov", and "" or null gives null. Whitespace-only "   "
        /// gives "" rather than null, because the emptiness check runs before Trim.
        /// </summary>
        private static string GetTrimmed(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                return str.Trim();
            }

            return null;
        }

        /// <summary>
        /// Occurs on data loading.
        /// </summary>
        /// <param name="obj">Object to load</param>
        protected override void ReallyLoadDocument(object obj)
        {
        }

        /// <summary>
        /// Null until the View setter runs; FindPerson implementations write results through it.
        /// </summary>
        protected IBaseFindView view;
    }
}
