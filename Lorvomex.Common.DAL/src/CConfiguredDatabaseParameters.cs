/*
 * Pairs a configured database's info with its plugin parameter list as one serializable value. The
 * copy constructor builds a new info object from the source and calls Clone on its parameter list,
 * while the two-argument constructor and the setters keep the references they are given. Equality
 * holds only when both parts report Equals.
 */
using System;

namespace Lorvomex.Common.DAL
{
    [Serializable]
    public class CConfiguredDatabaseParameters : IConfiguredDatabaseParameters
    {

        #region Private Fields
        private IConfiguredDatabaseInfo m_confDBInfo;
        private DALPluginParameterHolderList m_pluginParams;

        #endregion

        #region Constructors

        public CConfiguredDatabaseParameters() { }

        public CConfiguredDatabaseParameters(IConfiguredDatabaseParameters icdp)
        {
            // Throws a NullReferenceException if icdp or its PluginParams is null, because both
            // are dereferenced here.
            m_confDBInfo = new CConfiguredDatabaseInfo(icdp.ConfDBInfo);
            m_pluginParams = icdp.PluginParams.Clone();
        }

        public CConfiguredDatabaseParameters(IConfiguredDatabaseInfo confDBInfo, DALPluginParameterHolderList pluginParams)
        {
            this.m_confDBInfo = confDBInfo;
            this.m_pluginParams = pluginParams;
        }
        #endregion

        #region Properties
        public IConfiguredDatabaseInfo ConfDBInfo { get { return m_confDBInfo; } set { m_confDBInfo = value; } }

        public DALPluginParameterHolderList PluginParams { get { return m_pluginParams; } set { m_pluginParams = value; } }
        #endregion

        #region Methods

        public override bool Equals(object obj)
        {
            // Any implementation of the interface is compared, not only this class.
            IConfiguredDatabaseParameters candidate = obj as IConfiguredDatabaseParameters;
            if (null != candidate)
            {
                // A null ConfDBInfo or PluginParams on the candidate raises a
                // NullReferenceException.
                return candidate.ConfDBInfo.Equals(this.ConfDBInfo) &&
                    candidate.PluginParams.Equals(this.PluginParams);
            }
            else return false;
        }

        public override int GetHashCode()
        {
            // Built from values that Equals requires to match (the parts' own hashes are
            // reference-based), so equal instances hash alike.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + (m_confDBInfo == null || m_confDBInfo.ServerName == null ? 0 : m_confDBInfo.ServerName.GetHashCode());
                hash = hash * 31 + (m_confDBInfo == null || m_confDBInfo.DatabaseName == null ? 0 : m_confDBInfo.DatabaseName.GetHashCode());
                // Only the list's count is mixed in, so lists of equal length hash alike.
                hash = hash * 31 + (m_pluginParams == null ? 0 : m_pluginParams.Count);
                return hash;
            }
        }

        #endregion
    }
}
