namespace PrilaDex.Handel.ApplicationLayer.Providers
{
    public interface IAppSettingsProvider
    {
        /// <summary>
        /// The application setting under the key, as T; default(T) when it is not set.
        /// </summary>
        T Get<T>(string key);
    }
}
