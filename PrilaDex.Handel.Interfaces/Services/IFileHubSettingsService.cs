using Lorvomex.PL.Common.eArchive.DTO;

namespace PrilaDex.Handel.Interfaces.Services
{
    /// <summary>
    /// The file hub (sharing) settings of the sales program: the sending options of
    /// FileHubSendingSettingsDTO that hold for every document, and the number of days a shared link stays valid.
    /// </summary>
    public interface IFileHubSettingsService
    {
        /// <summary>
        /// The stored options (DocumentId, e-mail addresses, attachments and the link date are not settings and stay unset).
        /// </summary>
        FileHubSendingSettingsDTO GetSettings();

        /// <summary>
        /// Null when not set.
        /// </summary>
        int? GetLinkExpirationDays();

        void SaveSettings(FileHubSendingSettingsDTO settings, int? linkExpirationDays);
    }
}
