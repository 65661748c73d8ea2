/*
 * Financial year states. UNDEFINED (0) is the default, followed by ACTIVE, CLOSED and APPROVED.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum FinancialYearStatusEnum
    {
        UNDEFINED,
        ACTIVE,
        CLOSED,
        APPROVED
    }
}
