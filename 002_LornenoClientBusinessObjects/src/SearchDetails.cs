namespace Lorneno.Client.BusinessObjects
{
    #region Enums
    public enum    ConditionType
    {
        And,
        Or
    }

    public enum    QueryType
    {
        Exact,
        StartsWith,
        EndsWith,
        Contains
    }

    /// <summary>
    /// Empty means no comparison is applied for this criterion.
    /// </summary>
    public enum    ComparisonType
    {
        Minimun,
        Maximum,
        Exact,
        Between,
        Empty
    }

    /// <summary>
    /// Empty means the search is not limited by any date field.
    /// </summary>
    public enum    DateType
    {
        Arbussed,
        Created,
        Modified,
        Accessed,
        Empty
    }

    #endregion Enums
}
