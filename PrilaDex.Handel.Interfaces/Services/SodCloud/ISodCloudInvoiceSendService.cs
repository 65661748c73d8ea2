/*
 * An interface with no members, so any class can implement it.
 */
namespace PrilaDex.Handel.Interfaces.Services.SodCloud
{
    public interface ISodCloudInvoiceSendService
    {
    }
}
