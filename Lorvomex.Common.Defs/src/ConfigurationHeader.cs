/*
 * Serializable key/value header that ConfigurationWriter writes ahead of the configuration
 * content. It is stamped with the core version at construction. Values are kept as object in a
 * dictionary and converted with Convert.ChangeType when loaded, so any IConvertible type can be
 * read back. The string indexer is a shortcut for both storing and loading.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Lorvomex.Common.Defs
{
    [Serializable]
    internal class ConfigurationHeader
    {
        #region Fields

        Version version;
        Dictionary<string, object> headerData;

        #endregion

        #region Constructors

        /// <summary>
        /// With no pairs the header starts empty. Two pairs with the same key make Dictionary.Add
        /// throw ArgumentException.
        /// </summary>
        internal ConfigurationHeader(params KeyValuePair<string, IConvertible>[] headerDataPairs)
        {
            // The version comes from the running core at construction, not from the caller.
            version = EVRIVIKUtility.GetCoreVersion();
            headerData = new Dictionary<string, object>();
            
            foreach (KeyValuePair<string, IConvertible> item in headerDataPairs)
            {
                headerData.Add(item.Key, item.Value);
            }
        }

        #endregion

        #region Key magic

        public IEnumerable<string> Keys
        {
            get { return headerData.Keys; }
        }
        public bool KeyExists(string key)
        {
            return headerData.ContainsKey(key);
        }

        public bool CanConvertTo(string key, Type t)
        {
            return false;
        }

        #endregion

        #region Public Properties

        public Version Version
        {
            get { return version; }
        }

        /// <summary>
        /// Adds a new key or overwrites an existing one, so storing the same key twice keeps the
        /// last value.
        /// </summary>
        public void StoreValue<T>(string key, T value) where T : IConvertible
        {
            if (headerData.ContainsKey(key))
                headerData[key] = value;
            else
                headerData.Add(key, value);
        }

        public T LoadValue<T>(string key) where T : IConvertible
        {
            // A missing key throws KeyNotFoundException. A value that cannot be converted throws;
            // for example, the string "abc" loaded as int gives FormatException.
            return (T)Convert.ChangeType(headerData[key], typeof(T));
        }

        public string this[string key]
        {
            get { return this.LoadValue<string>(key); }
            set { this.StoreValue<string>(key, value); }
        }
        #endregion
    }
}
