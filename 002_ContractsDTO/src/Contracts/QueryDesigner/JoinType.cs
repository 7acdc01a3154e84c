namespace Contracts.QueryDesigner
{
    public enum JoinType
    {
        /// <summary>
        /// LeftOuterJoin is zero and is the default join.
        /// </summary>
        LeftOuterJoin,
        InnerJoin,
        /// <summary>
        /// The designer's other links: none, a link to a class reached through a property, and
        /// the selection of a subclass.
        /// </summary>
        None,
        Connect,
        SubclassSelect
    }
}
