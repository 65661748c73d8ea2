/*
 * Declares TradeCloudDocumentXmlMappingService as an ICloudDocumentXmlMappingService
 * implementation with no members of its own.
 */
using Lorvomex.Business.Cloud.Interfaces.Services;

namespace PrilaDex.Handel.Dal.Services.Cloud
{
    public class TradeCloudDocumentXmlMappingService : ICloudDocumentXmlMappingService
    {
    }
}
