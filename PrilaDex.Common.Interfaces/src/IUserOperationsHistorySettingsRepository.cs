/*
 * Holds a nullable old-history setting, with ShouldSaveOldHistory and SetShouldSaveOldHistoryValue
 * calls.
 */
namespace PrilaDex.Common.Interfaces
{
  public interface IUserOperationsHistorySettingsRepository
  {
    bool? CurrentOldHistorySetting { get; set; }

    bool ShouldSaveOldHistory();

    void SetShouldSaveOldHistoryValue(bool value);
  }
}
