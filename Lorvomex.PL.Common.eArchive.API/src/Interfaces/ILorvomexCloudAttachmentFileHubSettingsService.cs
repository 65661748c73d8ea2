/*
 * Asynchronously checks whether an attachment file name is supported and lists supported
 * extensions from the file-hub service. The optional document id defaults to null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface ILorvomexCloudAttachmentFileHubSettingsService
    {
        Task<bool> IsSupportedAttachmentFileAsync(string fileName, int? documentId = default);
        Task<ICollection<string>> GetSupportedAttachmentFileExtensionsFromFileHubServiceAsync(int? documentId = default);
    }
}
