/*
 * Lists the four supplier types used by SupplierTypeOperationFilterInput.
 */
#pragma warning disable

namespace Lorvomex.GraphQL.ClientApi
{
    public enum SupplierType
    {
        VATGROUP,
        CIVILPARTNERSHIP,
        CORPORATION,
        NONVAT,
    }
}
