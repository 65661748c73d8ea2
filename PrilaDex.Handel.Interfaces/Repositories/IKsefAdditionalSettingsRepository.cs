using PrilaDex.Handel.BusinessLayer.Enums;

namespace PrilaDex.Handel.Interfaces.Repositories
{
    /// <summary>
    /// The KSeF additional settings of the sales program: one stored number for each setting of
    /// KsefAdditionalSettingsEnum (the member of the setting's own value enum).
    /// </summary>
    public interface IKsefAdditionalSettingsRepository
    {
        /// <summary>
        /// The stored value of the setting; null when it was never saved (the value enum's 0 applies).
        /// </summary>
        short? GetValue(KsefAdditionalSettingsEnum setting);

        void SaveValue(KsefAdditionalSettingsEnum setting, short value);
    }
}
