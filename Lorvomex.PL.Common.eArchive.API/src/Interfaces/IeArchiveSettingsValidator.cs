/*
 * Checks that settings are present, either in general or before integration.
 */
namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IeArchiveSettingsValidator
    {
        void ValidateSettingsPresent();
        void ValidateSettingsPresentBeforeIntegration();
    }
}
