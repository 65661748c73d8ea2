namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// One argument of a selected field: the schema name, the value and an optional format mask.
    /// </summary>
    public class QueryBuilderArgumentInfo
    {
        public string ArgumentName { get; set; }

        public QueryBuilderParameter ArgumentValue { get; set; }

        public string FormatMask { get; set; }
    }
}
