namespace Lorvomex.Common.Resources
{
    /// <summary>
    /// Generic descriptor of session data storage 
    /// </summary>
    public interface ISessionDataStorage
    {
        /// <summary>
        /// Gets session data for a given key.
        /// </summary>
        T GetSessionData<T>(string dataKey);

        /// <summary>
        /// Sets session data under a given key.
        /// </summary>
        void SetSessionData<T>(string dataKey, T data);
    }
}
