/*
 * Try-pattern contract: TryBuild returns whether it produced a GraphQL string for the given
 * context.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public interface IGraphQlArgumentBuilder
    {
        bool TryBuild(GraphQlArgumentBuilderContext context, out string graphQlString);
    }
}
