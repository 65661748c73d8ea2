/*
 * Contractor origin, national or foreign. UNDEFINED is 0 and so the default.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum ContractorOriginTypeEnum
    {
        UNDEFINED,
        NATIONAL,
        FOREIGN
    }
}
