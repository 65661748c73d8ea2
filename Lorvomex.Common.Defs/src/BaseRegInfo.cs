using System;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Public fields with Serializable: every stored IBaseRegInfo must also be serializable for the
    /// whole object to serialize.
    /// </summary>
    [Serializable]
    public sealed class CommonDatasAndAppBases
    {
        public System.Collections.Generic.List<IBaseRegInfo> CommonDatas;
        public System.Collections.Generic.List<IBaseRegInfo> AppBases;
        public System.Collections.Generic.Dictionary<Guid, Guid> InterDBConnections; 

        public CommonDatasAndAppBases()
        {
            CommonDatas = new System.Collections.Generic.List<IBaseRegInfo>();
            AppBases = new System.Collections.Generic.List<Defs.IBaseRegInfo>();
            InterDBConnections = new System.Collections.Generic.Dictionary<Guid, Guid>();
        }
        /// <summary>
        /// New lists and a new map are built, but the IBaseRegInfo objects are shared with src, so
        /// a change to an entry shows in both.
        /// </summary>
        internal CommonDatasAndAppBases(CommonDatasAndAppBases src)
            : this()
        {
            // Order and any duplicates in src are kept.
            foreach (IBaseRegInfo baseRegInfo in src.CommonDatas)
            {
                this.CommonDatas.Add(baseRegInfo);
            }
            foreach (IBaseRegInfo baseRegInfo in src.AppBases)
            {
                this.AppBases.Add(baseRegInfo);
            }
            foreach (var kvp in src.InterDBConnections)
            {
                this.InterDBConnections.Add(kvp.Key, kvp.Value);
            }
        }
        /// <summary>
        /// Linear search with AppBases first, so a GUID present in both lists returns the app base.
        /// Returns null when no entry matches.
        /// </summary>
        public IBaseRegInfo this[Guid guid]
        {
            get
            {
                foreach (IBaseRegInfo abase in AppBases)
                {
                    Guid baseGuid = abase.BaseGuid;
                    if (baseGuid.Equals(guid))
                        return abase;
                }
                foreach (IBaseRegInfo cbase in CommonDatas)
                {
                    Guid baseGuid = cbase.BaseGuid;
                    if (baseGuid.Equals(guid))
                        return cbase;
                }
                return null;
            }
        }
    }

    /// <summary>
    /// One database registration. String members start empty, not null, and the GUID starts as
    /// Guid.Empty.
    /// </summary>
    [Serializable]
    public sealed class CBaseRegInfo : IBaseRegInfo
    {
        public Guid BaseGuid
        {
            set { m_BaseGuid = value; }
            get { return m_BaseGuid; }
        }

        public string BaseAlias
        {
            set { m_BaseAlias = value; }
            get { return m_BaseAlias; }
        }

        public string Server
        {
            set { m_Server = value; }
            get { return m_Server; }
        }

        public string Base
        {
            set { m_Base = value; }
            get { return m_Base; }
        }

        public string DBAdminLogin
        {
            set { m_DBAdminLogin = value; }
            get { return m_DBAdminLogin; }
        }

        public string DBAdminPwd
        {
            set { m_DBAdminPwd = value; }
            get { return m_DBAdminPwd; }
        }

        public bool DBAdminIntegrated
        {
            set { this.m_DBAdminIntegrated = value; }
            get { return this.m_DBAdminIntegrated; }
        }

        public string DBUserLogin
        {
            set { m_DBUserLogin = value; }
            get { return m_DBUserLogin; }
        }

        public string DBUserPwd
        {
            set { m_DBUserPwd = value; }
            get { return m_DBUserPwd; }
        }

        public bool DBUserIntegrated
        {
            set { this.m_DBUserIntegrated = value; }
            get { return this.m_DBUserIntegrated; }
        }

        public string AppUserLogin
        {
            set { m_AppUserLogin = value; }
            get { return m_AppUserLogin; }
        }

        public string AppUserPwd
        {
            set { m_AppUserPwd = value; }
            get { return m_AppUserPwd; }
        }

        private Guid m_BaseGuid = Guid.Empty;
        private string m_BaseAlias = string.Empty;
        private string m_Server = string.Empty;
        private string m_Base = string.Empty;
        private string m_DBAdminLogin = string.Empty;
        private string m_DBAdminPwd = string.Empty;
        private bool m_DBAdminIntegrated = false;
        private string m_DBUserLogin = string.Empty;
        private string m_DBUserPwd = string.Empty;
        private bool m_DBUserIntegrated = false;
        private string m_AppUserLogin = string.Empty;
        private string m_AppUserPwd = string.Empty;

        /// <summary>
        /// Value equality over all twelve members, against any IBaseRegInfo implementation. Base
        /// and Server compare case-insensitively, the other strings compare exactly, and null
        /// equals only null. Objects of other types fall back to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            IBaseRegInfo baseReg = obj as IBaseRegInfo;
            if (baseReg != null)
            {
                return (AppUserLogin == null ? baseReg.AppUserLogin == null : AppUserLogin.Equals(baseReg.AppUserLogin))
                    && (AppUserPwd == null ? baseReg.AppUserPwd == null : AppUserPwd.Equals(baseReg.AppUserPwd))
                    && (Base == null ? baseReg.Base == null : Base.Equals(baseReg.Base, StringComparison.OrdinalIgnoreCase))
                    && (BaseAlias == null ? baseReg.BaseAlias == null : BaseAlias.Equals(baseReg.BaseAlias))
                    && BaseGuid.Equals(baseReg.BaseGuid)
                    && DBAdminIntegrated.Equals(baseReg.DBAdminIntegrated)
                    && (DBAdminLogin == null ? baseReg.DBAdminLogin == null : DBAdminLogin.Equals(baseReg.DBAdminLogin))
                    && (DBAdminPwd == null ? baseReg.DBAdminPwd == null : DBAdminPwd.Equals(baseReg.DBAdminPwd))
                    && DBUserIntegrated.Equals(baseReg.DBUserIntegrated)
                    && (DBUserLogin == null ? baseReg.DBUserLogin == null : DBUserLogin.Equals(baseReg.DBUserLogin))
                    && (DBUserPwd == null ? baseReg.DBUserPwd == null : DBUserPwd.Equals(baseReg.DBUserPwd))
                    && (Server != null ? Server.Equals(baseReg.Server, StringComparison.OrdinalIgnoreCase) : baseReg.Server == null);
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Base and Server are hashed case-insensitively to match Equals. Null is hashed as an
        /// empty string, so null and "" hash alike though they are unequal, which is allowed. Every
        /// member takes part, so changing one while the object is a key in a hashed collection
        /// makes it unfindable there.
        /// </summary>
        public override int GetHashCode()
        {
            return (AppUserLogin ?? string.Empty).GetHashCode() ^ (AppUserPwd ?? string.Empty).GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(Base ?? string.Empty) ^ (BaseAlias ?? string.Empty).GetHashCode() ^ BaseGuid.GetHashCode() ^ DBAdminIntegrated.GetHashCode() ^ (DBAdminLogin ?? string.Empty).GetHashCode() ^ (DBAdminPwd ?? string.Empty).GetHashCode() ^ DBUserIntegrated.GetHashCode() ^ (DBUserLogin ?? string.Empty).GetHashCode() ^ (DBUserPwd ?? string.Empty).GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(Server ?? string.Empty);
        }
    }

}
