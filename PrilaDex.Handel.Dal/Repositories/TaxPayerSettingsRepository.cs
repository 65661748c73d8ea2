/*
 * Declares TaxPayerSettingsRepository as an ITaxPayerSettingsRepository implementation with no
 * members of its own.
 */
using PrilaDex.Common.Business.Interfaces.Settings.Repositories;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class TaxPayerSettingsRepository : ITaxPayerSettingsRepository
    {
    }
}
