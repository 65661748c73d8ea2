/*
 * Implements IFileHubGetSettingsService explicitly, so both members are reachable only through the
 * interface. GetExpirationLinkDate and GetFileHubSettingsForDocument each throw
 * NotSupportedException on every call, whatever the arguments, including a null day count.
 */
using Lorvomex.PL.Common.eArchive.DTO;
using System;
using Lorvomex.PL.Common.eArchive.API.Interfaces;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class FileHubGetSettingsService : IFileHubGetSettingsService
    {
        DateTime? IFileHubGetSettingsService.GetExpirationLinkDate(int? linkExpirationDays)
        {
            throw new NotSupportedException();
        }

        FileHubSendingSettingsDTO IFileHubGetSettingsService.GetFileHubSettingsForDocument(int documentId, string documentCode)
        {
            throw new NotSupportedException();
        }
    }
}
