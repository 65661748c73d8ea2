namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// One assigned property of an input object: the schema name, the value (a QueryBuilderParameter)
    /// and an optional format mask. A struct, so an unassigned backing field has a null Name.
    /// </summary>
    public struct InputPropertyInfo
    {
        public string Name { get; set; }

        public object Value { get; set; }

        public string FormatMask { get; set; }
    }
}
