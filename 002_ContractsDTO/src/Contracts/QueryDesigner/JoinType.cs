namespace Contracts.QueryDesigner
{
    public enum JoinType
    {
        /// <summary>
        /// LeftOuterJoin is zero and is the default join.
        /// </summary>
        LeftOuterJoin,
        InnerJoin
    }
}
