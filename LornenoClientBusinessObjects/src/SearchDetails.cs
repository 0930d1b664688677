namespace Lorneno.Client.BusinessObjects
{
    #region Enums
    public enum    ConditionType
    {
        And,
        Or,
		/// <summary>
		/// The spelling 003 passes; the same as Or.
		/// </summary>
		OR = Or
    }

    public enum    QueryType
    {
        Exact,
        StartsWith,
        EndsWith,
        Contains,
		/// <summary>
		/// The names QueryBuilder and the callers use for the matches above: Equals, Unknown, AND
		/// and EQ match exactly, LIKE matches the start (files under a folder), StringContains
		/// matches anywhere.
		/// </summary>
		Equals = Exact,
		Unknown = Exact,
		AND = Exact,
		EQ = Exact,
		LIKE = StartsWith,
		StringContains = Contains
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
