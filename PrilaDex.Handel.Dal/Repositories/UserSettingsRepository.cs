using PrilaDex.Common.Interfaces;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class UserSettingsRepository : ISettingsRepository
    {
    }
}
