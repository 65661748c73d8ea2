/*
 * Declares IAdvanceInvoiceSettlementPositionsRepository as an interface with no members.
 */
namespace PrilaDex.Handel.Interfaces.Metadata.Repositories
{
    public interface IAdvanceInvoiceSettlementPositionsRepository
    {
    }
}
