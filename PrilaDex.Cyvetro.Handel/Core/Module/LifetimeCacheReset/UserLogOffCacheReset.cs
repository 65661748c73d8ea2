using PrilaDex.Common.Application.LifetimeManagement;
using PrilaDex.Users.Interfaces.Services;

namespace PrilaDex.Cyvetro.Handel.Core.Module.LifetimeCacheReset
{
    public class UserLogOffCacheReset : LifetimeControlMediator
    {
        /// <summary>
        /// On every log-off the instances kept by the ExplicitLifetimeManagers tied to this object are released, so the next user gets new ones.
        /// </summary>
        public UserLogOffCacheReset(ILoginService loginService)
        {
            loginService.UserLoggedOff += (sender, e) => UnloadCurrentInstances();
        }
    }
}
