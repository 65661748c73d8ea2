using System.Data.Common;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Configures with the UI configuration option the plugin instance.
    /// </summary>
    public class DALUIConfigurationEventArgs : EVRIVIKEventArgs
    {
        /// <summary>
        /// The default constructor starts with an empty configuration and the copy constructor
        /// makes a deep copy.
        /// </summary>
        DALUIConfiguration m_cfg;
        /// <summary>
        /// Gets and sets the property UIConfigurationValues.
        /// This configuration values are passed to the child instance
        /// that is being initialized
        /// </summary>
        public DALUIConfiguration UIConfigurationValues
        {
            // Stores the reference as given; only the constructor makes a copy.
            set { m_cfg = value; }
            get { return m_cfg; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public DALUIConfigurationEventArgs() : base() { m_cfg = new DALUIConfiguration();}

        /// <summary>
        /// Constructor that copies the configuration given
        /// </summary>
        /// <param name="cfg"></param>
        public DALUIConfigurationEventArgs(DALUIConfiguration cfg) : base() { m_cfg = new DALUIConfiguration(cfg);}
}}
