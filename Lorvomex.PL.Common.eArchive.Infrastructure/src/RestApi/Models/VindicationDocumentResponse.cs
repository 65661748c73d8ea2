/*
 * Response model holding a single string property, groupUuid.
 */
namespace Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models
{
    public class VindicationDocumentResponse
    {
        public string groupUuid { get; set; }
    }
}
