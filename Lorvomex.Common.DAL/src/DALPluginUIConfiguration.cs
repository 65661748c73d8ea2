using System.Collections.Generic;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// This type supports the UI configuration and provides an 
    /// implementation for a boolean configuration option
    /// </summary>
    public class bool_UIConfigurationElement : IDALPluginUIConfigurationElement, System.ICloneable
    {
        bool m_value;
        bool m_isDefault;

        /// <summary>
        /// Constructor for initialization with value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="isDefault"></param>
        public bool_UIConfigurationElement(bool value, bool isDefault)
        {
            m_value = value;
            m_isDefault = isDefault; 
        }

        /// <summary>
        /// Gets and sets the value for the UI configuration element
        /// </summary>
        public object Value
        {
            get { return m_value; }
            // The setter unboxes, so a non-bool value throws InvalidCastException and null throws
            // NullReferenceException.
            set { m_value = (bool)value; }
        }

        /// <summary>
        /// Gets and sets if the value for this configuration
        /// is a default or not value
        /// </summary>
        public bool IsDefault
        {
            get { return m_isDefault; }
            set { m_isDefault = value; }
        }

        /// <summary>
        /// Returns a new isntance of the class
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // A separate instance, so changing the copy leaves the original unchanged.
            return new bool_UIConfigurationElement(m_value, m_isDefault);
        }
    }

    /// <summary>
    /// Contains a plugin UI configuration object
    /// </summary>
    public class DALPluginUIConfiguration: Dictionary<string, IDALPluginUIConfigurationElement>
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public DALPluginUIConfiguration() : base() { ; }
        /// <summary>
        /// Constructor that receives a configuration instance in order
        /// to copy from
        /// </summary>
        /// <param name="cfg"></param>
        public DALPluginUIConfiguration(DALPluginUIConfiguration cfg) : this()
        {
            if (cfg != null)
            {
                foreach (KeyValuePair<string, IDALPluginUIConfigurationElement> pair in cfg)
                {
                    // Each element is cloned, so the copy shares no elements with the source.
                    // Clone must return an IDALPluginUIConfigurationElement, and a null source
                    // gives an empty configuration.
                    this.Add(pair.Key, ((IDALPluginUIConfigurationElement)pair.Value.Clone()));
                }
            }
        }
    }
}
