/*
 * Declares no members; it only names the tax payer settings store.
 */
namespace PrilaDex.Common.Business.Interfaces.Settings.Repositories
{
    public interface ITaxPayerSettingsRepository
    {
    }
}
