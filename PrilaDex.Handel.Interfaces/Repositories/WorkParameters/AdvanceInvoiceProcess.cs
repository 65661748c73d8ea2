/*
 * An enum with no named members; its default value is zero.
 */
namespace PrilaDex.Handel.Interfaces.Repositories.WorkParameters
{
    public enum AdvanceInvoiceProcess
    {
    }
}
