namespace GUI.Core.QueryDesigner.Windows
{
    /// <summary>
    /// A run of a query: its number among the runs, the designer window's name and the query text.
    /// </summary>
    public class QueryReport
    {
        public QueryReport(int number, string name, string query)
        {
            Number = number;
            Name = name;
            Query = query;
        }

        public int Number { get; private set; }
        public string Name { get; private set; }
        public string Query { get; private set; }
    }
}
