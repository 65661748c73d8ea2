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
            // Deep-copies both parts so the new instance shares no mutable state with the source.
            m_confDBInfo = new CConfiguredDatabaseInfo(icdp.ConfDBInfo);
            m_pluginParams = icdp.PluginParams.Clone();
        }

        /// <summary>
        /// Stores the given references as they are, without copying, so later changes by the caller
        /// are visible here.
        /// </summary>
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
            IConfiguredDatabaseParameters candidate = obj as IConfiguredDatabaseParameters;
            if (null != candidate)
            {
                // Throws if ConfDBInfo or PluginParams is null on the candidate; equality depends
                // on those types' own Equals.
                return candidate.ConfDBInfo.Equals(this.ConfDBInfo) &&
                    candidate.PluginParams.Equals(this.PluginParams);
            }
            else return false;
        }

        public override int GetHashCode()
        {
            // Reference-based hash, so two instances that are Equals can still hash differently in
            // dictionaries and sets.
            return base.GetHashCode();
        }

        #endregion
    }
}
