/*
 * Output style passed to IGraphQlQueryBuilder.Build, whose parameter defaults to None.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum Formatting
    {
        None,
        Indented
    }
}
