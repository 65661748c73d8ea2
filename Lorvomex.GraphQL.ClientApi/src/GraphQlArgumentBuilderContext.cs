namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// What an <see cref="IGraphQlArgumentBuilder"/> gets to write one argument value as GraphQL text.
    /// </summary>
    public class GraphQlArgumentBuilderContext
    {
        public object Value { get; set; }

        public string FormatMask { get; set; }

        public Formatting Formatting { get; set; }

        public int Level { get; set; }

        public byte IndentationSize { get; set; }
    }
}
