/*
 * Modules that may be required to be filled, split into purchase and sales variants; UNDEFINED is
 * 0.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum RequiredModulesToFillEnum
    {
        UNDEFINED,
        CATEGORY,
        SETTLEMENT_PURCHASE,
        SETTLEMENT_SALES,
        DOCUMENT_TYPE_PURCHASE,
        DOCUMENT_TYPE_SALES,
    }
}
