/*
 * Query builder contract. Build defaults to unformatted output with an indentation size of 2.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public interface IGraphQlQueryBuilder
    {
        void Clear();
        void IncludeAllFields();
        string Build(Formatting formatting = Formatting.None, byte indentationSize = 2);
    }
}
