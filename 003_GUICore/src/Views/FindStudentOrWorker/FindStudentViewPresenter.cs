namespace GUI.Core.Views.FindStudentOrWorker
{
    using System;
    using System.Linq;

    using Contracts;
    using Contracts.DTO;
    using Contracts.Services;

    using VelneLin;

    /// <summary>
    /// Обрабатывает операции для формы поиска ученика.
    /// </summary>
    public class FindStudentViewPresenter : BaseFindViewPresenter
    {
        /// <summary>
        /// Grid columns in display order, as property paths on DtoFindStudent. BirthDate is shown
        /// as date only.
        /// </summary>
        private readonly ClassDisplayStyle style = new ClassDisplayStyle(
            "Ou:Caption=ОУ", 
            "Fio.Family:Caption=Фамилия", 
            "Fio.Name:Caption=Имя", 
            "Fio.Surname:Caption=Отчество", 
            new FieldDefinition("BirthDate", "Дата рождения", true, CellStyle.Ordinal), 
            "SchoolClass:Caption=Класс");

        /// <summary>
        /// Gets or sets the student service.
        /// </summary>
        /// <value>The student service.</value>
        public IStudentService StudentService { private get; set; }

        /// <summary>
        /// Находит работника или ученика по имени, фамилии, отчеству, дате рождения
        /// </summary>
        /// <param name="family">Фамилия сотрудника</param>
        /// <param name="name">Имя сотрудника</param>
        /// <param name="patronymic">Отчество сотрудника</param>
        /// <param name="birthDate">Дата родения сотрудника</param>
        protected override void FindPerson(string family, string name, string patronymic, DateTime? birthDate)
        {
            // Results are cast to DtoIdentified so the shared view can bind them; the new list
            // replaces the grid's contents.
            this.view.Data = this.StudentService.FindStudents(family, name, patronymic, birthDate).Cast<DtoIdentified>().ToList();
        }

        /// <summary>
        /// Obtains the title.
        /// </summary>
        /// <value></value>
        /// <returns>Document title.</returns>
        public override string Title
        {
            get { return "Поиск ученика"; }
        }

        /// <summary>
        /// Gets the style.
        /// </summary>
        /// <value>The style.</value>
        public override ClassDisplayStyle Style
        {
            get { return this.style; }
        }

        /// <summary>
        /// Gets the type of the object.
        /// </summary>
        /// <value>The type of the object.</value>
        public override Type ObjectType
        {
            // Must match the items FindStudents returns, since the grid data source is built from
            // this type together with Style.
            get { return typeof(DtoFindStudent); }
        }

        /// <summary>
        /// Gets the privilege
        /// </summary>
        /// <value>The my find privilege.</value>
        protected override Privilege FindPrivilege
        {
            get
            {
                // Checked in OnFindPressed before any student search runs.
                return Privilege.FindStudent;
            }
        }

        /// <summary>
        /// Перехватывает событие нажатия на ячейку грида.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Параметры события.</param>
        protected override void OnCellDoubleClick(object sender, Spring.WinForms.Events.EventArgs<DtoIdentified> e)
        {
            // Opens the card for the Id of the double-clicked row.
            this.ViewService.ShowLKarta(e.Data.Id);
        }
    }
}
