namespace GUI.Core.QueryDesigner
{
    /// <summary>
    /// Класс содержащий информацию о схеме
    /// </summary>
    public class DiagramInfo
    {
        /// <summary>
        /// Описание схемы
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Запрос, обобщающий всю схему
        /// </summary>
        public string QueryString { get; set; }
         
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public DiagramInfo()
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="description">Описание схемы</param>
        /// <param name="queryString">Запрос, обобщающий всю схему</param>
        public DiagramInfo(string description, string queryString)
        {
            // Both values are stored exactly as given. Null is accepted and stays null.
            this.Description = description;
            this.QueryString = queryString;
        }
    }
}
