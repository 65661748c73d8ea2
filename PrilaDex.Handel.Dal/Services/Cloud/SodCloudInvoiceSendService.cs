/*
 * Declares SodCloudInvoiceSendService as an ISodCloudInvoiceSendService implementation with no
 * members of its own.
 */
using PrilaDex.Handel.Interfaces.Services.SodCloud;

namespace PrilaDex.Handel.Dal.Services.Cloud
{
    public class SodCloudInvoiceSendService : ISodCloudInvoiceSendService
    {
    }
}
