using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// This class exposes the UI Configuration storage.
    /// This configuration is populated by the top DAL layer calling
    /// the method ConfigurePluginUI for each involved plugin in the
    /// DAL hierarchy.
    /// </summary>
    public class DALUIConfiguration
    {
        /// <summary>
        /// Option sets keyed by plugin guid, then by option key.
        /// </summary>
        Dictionary<Guid, DALPluginUIConfiguration> m_cfg;

        /// <summary>
        /// Default constructor
        /// </summary>
        public DALUIConfiguration() { m_cfg = new Dictionary<Guid, DALPluginUIConfiguration>(); }
        /// <summary>
        /// Constructor that copies the source configuration
        /// </summary>
        /// <param name="cfg"></param>
        public DALUIConfiguration(DALUIConfiguration cfg) : this()
        {
            if (cfg != null)
            {
                // Enumerates through GetEnumerator, which yields the inner dictionary's key/value
                // pairs.
                foreach (KeyValuePair<Guid, DALPluginUIConfiguration> pair in cfg)
                {
                    m_cfg.Add(pair.Key, new DALPluginUIConfiguration(pair.Value));
                }
            }
        }

        /// <summary>
        /// This method adds and element to the existing configuration.
        /// The rules that this method uses are these ones:
        /// - if the guid does not exists, adds it
        /// - if the key does not exists, adds it
        /// - if the element does not exists, and is not default, adds it
        /// - if the element does not exists, and is default, adds it
        /// - if the element exists, and is not default, and the value provided differs, throw exception
        /// - if the element exists, and is default, and the element provided is not default, and the value provided differs, throw exception
        /// (this third rules imply that a element added using a non-default value is never replaced/modified furthermore)
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="key"></param>
        /// <param name="element"></param>
        public IResult Add(Guid guid, string key, IDALPluginUIConfigurationElement element)
        {
            // Conflicts are returned in the result rather than thrown to the caller.
            CResult result = new CResult(DALResource.UIConfiguration_Add);
            DALPluginUIConfiguration cfg = null;
            try
            {
                if (!m_cfg.ContainsKey(guid))
                {
                    cfg = new DALPluginUIConfiguration();
                    cfg.Add(key, element);
                    m_cfg.Add(guid, cfg);
                }
                else if (!m_cfg[guid].ContainsKey(key))
                {
                    m_cfg[guid].Add(key, element);
                }
                else if (m_cfg[guid][key].IsDefault)
                {
                    // If the new provided element is a default, it should have the same value
                    if(element.IsDefault && !m_cfg[guid][key].Value.Equals(element.Value))
                        throw new DALUIException(DALResource.DALUIOptionsConflict);
                    // A stored default is replaced by any new element. The only conflict here is
                    // two defaults with different values; for example, default true followed by
                    // default false fails.
                    m_cfg[guid][key] = element;
                }
                else if (!element.IsDefault && !m_cfg[guid][key].Value.Equals(element.Value))
                {
                    throw new DALUIException(DALResource.DALUIOptionsConflict);
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Gets the value for the guid identifier and key passed
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public object GetValue(Guid guid, string key)
        {
            object value = null;
            // A missing guid or key gives null instead of throwing.
            if(m_cfg != null && m_cfg.ContainsKey(guid) && m_cfg[guid].ContainsKey(key))
            {
                value = m_cfg[guid][key].Value;
            }
            return value;
        }

        /// <summary>
        /// Indexer to get the configuration object matching
        /// the guid identifier passed
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public DALPluginUIConfiguration this[Guid index]
        {
            get
            {
                // Unlike GetValue, an unknown guid throws KeyNotFoundException.
                return m_cfg[index];
            }
            set
            {
                m_cfg[index] = value;
            }
        }

        /// <summary>
        /// This method provides a new copy of the config instance given
        /// </summary>
        /// <param name="source"></param>
        public void CopyFrom(DALUIConfiguration source)
        {
            if(source != null)
            {
                foreach(KeyValuePair<Guid, DALPluginUIConfiguration> pair in source)
                {
                    if (pair.Value != null)
                    {
                        foreach (KeyValuePair<string, IDALPluginUIConfigurationElement> element in pair.Value)
                        {
                            // Merges under the rules of Add rather than replacing. The elements
                            // are shared with the source, not cloned as in the copy constructor.
                            EVRIVIKUtility.Verify(this.Add(pair.Key, element.Key, element.Value));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method gets the configuration entries as
        /// an iterator (foreach enablement)
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            // Items are KeyValuePair<Guid, DALPluginUIConfiguration>.
            return m_cfg.GetEnumerator();
        }
    }
}
