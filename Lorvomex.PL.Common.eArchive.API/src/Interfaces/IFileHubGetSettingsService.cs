/*
 * Reads file-hub sending settings for a document by id and code. Maps an optional day count to an
 * optional date.
 */
using Lorvomex.PL.Common.eArchive.DTO;
using System;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IFileHubGetSettingsService
    {
        public FileHubSendingSettingsDTO GetFileHubSettingsForDocument(int documentId, string documentCode);

        public DateTime? GetExpirationLinkDate(int? linkExpirationDays);
    }
}
