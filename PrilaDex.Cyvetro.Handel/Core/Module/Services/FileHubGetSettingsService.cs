using Lorvomex.PL.Common.eArchive.API.Interfaces;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class FileHubGetSettingsService : IFileHubGetSettingsService
    {
    }
}
