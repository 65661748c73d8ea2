/*
 * Response entry pairing a message with the property path it concerns.
 */
namespace Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models
{
    public class VindicationDocumentMessageResponse
    {
        public string property_path { get; set; }
        public string message { get; set; }
    }
}
