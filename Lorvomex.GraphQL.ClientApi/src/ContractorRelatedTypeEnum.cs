/*
 * Whether a contractor is related. UNDEFINED (0) is the default and is distinct from NOT_RELATED.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum ContractorRelatedTypeEnum
    {
        UNDEFINED,
        RELATED,
        NOT_RELATED
    }
}
