/*
 * Another memberless interface: implementers need supply no methods or properties.
 */
namespace Lorvomex.Business.Cloud.Interfaces.Services
{
    public interface ICloudDocumentXmlMappingService
    {
    }
}
