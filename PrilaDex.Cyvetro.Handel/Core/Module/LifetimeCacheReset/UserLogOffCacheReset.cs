namespace PrilaDex.Cyvetro.Handel.Core.Module.LifetimeCacheReset
{
    public class UserLogOffCacheReset
    {
    }
}
