namespace GUI.Core.QueryDesigner.Filter
{
    /// <summary>
    /// Этот класс предназначен для хранения информации о предопределенных фильтрах 
    /// для некоторых сущностей
    /// </summary>
    public class PredefinedFilter
    {
        /// <summary>
        /// All properties are set only by the constructors and stay fixed afterwards.
        /// </summary>
        public Expressions.IFilterExpression Expression { get; private set; }
        public IFilter Filter { get; private set; }
        public string Description { get; private set; }
        public string PropertyName { get; private set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="description">Описание</param>
        /// <param name="propertyName">Имя свойства, по которому делается фильтр</param>
        /// <param name="expression">Выражение типа поля</param>
        public PredefinedFilter(string description, string propertyName, Expressions.IFilterExpression expression)
        {
            // Filter stays null when this constructor is used on its own.
            this.PropertyName = propertyName;
            this.Expression = expression;
            this.Description = description;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="description">Описание</param>
        /// <param name="propertyName">Имя свойства, по которому делается фильтр</param>
        /// <param name="expression">Выражение</param>
        /// <param name="filter">Фильтр</param>
        public PredefinedFilter(string description, string propertyName, IFilter filter, Expressions.IFilterExpression expression) : this(description, propertyName, expression)
        {
            // This is the only place Filter gets a value.
            this.Filter = filter;
        }
    }
}
