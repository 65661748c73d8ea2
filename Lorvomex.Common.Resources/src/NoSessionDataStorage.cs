/*
 * Keeps session values in memory in a string-keyed dictionary: SetSessionData stores or overwrites
 * a value, GetSessionData reads it back by type, and CopyTo replays every entry into another
 * storage.
 */
using System.Collections.Generic;

namespace Lorvomex.Common.Resources
{
    /// <summary>
    /// Lorvomex session data storage: does nothing except keeping the data in memory.
    /// </summary>
    class NoSessionDataStorage : ISessionDataStorage
    {
        public void CopyTo(ISessionDataStorage storage)
        {
            foreach (KeyValuePair<string, object> keys in dict)
            {
                storage.SetSessionData<object>(keys.Key, keys.Value);
            }
        }

        Dictionary<string, object> dict = new Dictionary<string, object>();

        public T GetSessionData<T>(string dataKey)
        {
            object data;
            dict.TryGetValue(dataKey, out data);
            // A missing key leaves data null, which fails the is T test, so either a missing key
            // or a value of another type returns default(T).
            if (data is T)
            {
                return (T)dict[dataKey];
            }
            return default(T);
        }

        public void SetSessionData<T>(string dataKey, T data)
        {
            dict[dataKey] = data;
        }
    }
}
