/*
 * Keeps the DAL plugin and table registries per server session, so each session sees its own
 * registrations. State lives in a SessionData object stored in the current session and created on
 * first access, and every static property reads through it. Initialize creates the two collections
 * and sets the flag, while Deinitialize clears the flag and the DALMaker cache. RegisteredPlugins
 * and RegisteredEntities stay null until Initialize has run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.DAL
{
    internal class DALRegistry
	{
        /// <summary>
        /// Holds one session's registry state; the fields are public so the static wrappers below
        /// can read and set them directly.
        /// </summary>
        class SessionData
        {
            public BoolLock m_Initialized = new BoolLock(false);
            /// <summary>
            /// Set while Initialize or Deinitialize runs, so a nested call in the same session
            /// returns at once instead of working on half-set state.
            /// </summary>
            public bool m_Initializing = false;
            public DALRegisteredPlugins m_RegisteredPlugins = null;
            public DALRegisteredEntities m_RegisteredEntities = null;
            /// <summary>
            /// Creates each collection only when it is null, so a session initialized again after
            /// Deinitialize keeps its earlier plugin and table registrations.
            /// </summary>
            public void Initialize()
            {
                if (m_RegisteredPlugins == null)
                    m_RegisteredPlugins = new DALRegisteredPlugins();
                if (m_RegisteredEntities == null)
                    m_RegisteredEntities = new DALRegisteredEntities();
            }
            public void Deinitialize()
            {
                m_Initialized.State = false;
            }
        };
        static SessionData m_SessionData
        {
            get
            {
                string sKey = typeof(DALRegistry).Name;
                // The key is the class name, so every accessor in one session shares a single
                // SessionData.
                SessionData ssData = FCommonServer.CurrentSession.GetData<SessionData>(sKey);
                if (ssData == null)
                {
                    ssData = new SessionData();
                    FCommonServer.CurrentSession[sKey] = ssData;
                }
                return ssData;
            }
        }
        static BoolLock m_Initialized
        {
            get {  return m_SessionData.m_Initialized; }
            set { m_SessionData.m_Initialized = value; }                      
        }
        static bool m_Initializing
        {
            get { return m_SessionData.m_Initializing; }
            set { m_SessionData.m_Initializing = value; }
        }
        
		static DALRegistry()
		{
		}


        public DALRegistry()
		{
		}
		public static IResult Initialize()
		{
			CResult r = CResult.New(DALResource.InitializeRegistration);

			try
			{
				// The lock object is the session's own BoolLock, so calls from different sessions
				// do not block each other.
				lock (m_Initialized)
				{
                    // An already initialized session, or one mid initialization, returns the
                    // result with nothing added.
                    if (m_Initializing || m_Initialized) return r;
                    try
                    {
                        m_Initializing = true;
                        m_SessionData.Initialize();
                        m_Initialized.State = true;
                    }
                    finally
                    {
                        // Cleared in finally so an exception cannot leave the session refusing
                        // every later Initialize or Deinitialize.
                        m_Initializing = false;
                    }
				}
			}
			catch (Exception e)
			{
				r.Add(e);
			}
			return r;
		}

		public static IResult Deinitialize()
		{
			CResult r = CResult.New(DALResource.DeinitializeRegistryInstance);

			try
			{
				lock (m_Initialized)
				{
                    // Returns at once when the session is not initialized or another Initialize or
                    // Deinitialize is in progress.
                    if (m_Initializing || !m_Initialized) return r;
                    try
                    {
                        m_Initializing = true;
                        m_SessionData.Deinitialize();
                        DALMaker.ClearCache();
                    }
                    finally
                    {
                        m_Initializing = false;
                    }
				}
			}
			catch (Exception e)
			{
				r.Add(e);
			}
			return r;
		}
        /// <summary>
        /// Pobiera zarejestrowanych pluginów
        /// </summary>
        /// <returns>Zwraca zarejestrowanych pluginów</returns>
        public static DALRegisteredPlugins RegisteredPlugins { get { return m_SessionData.m_RegisteredPlugins; } private set { m_SessionData.m_RegisteredPlugins = value; } }
        /// <summary>
        /// Pobiera zarejestrowane tablice
        /// </summary>
        /// <returns>Zwraca zarejestrowane tablice</returns>
        public static DALRegisteredEntities RegisteredEntities { get { return m_SessionData.m_RegisteredEntities;} private set {m_SessionData.m_RegisteredEntities = value;} }

        /// <summary>
        /// Pobiera domyślnych pluginów bieżącej sesji
        /// </summary>
        public static List<IDALPluginRegistration> DefaultPlugins
        {
            get
            {
                // Null here means Initialize has not run for this session; otherwise a new list is
                // built on each read, so changing it does not touch the registry.
                if (RegisteredPlugins == null) return null;
                List<IDALPluginRegistration> retVal = new List<IDALPluginRegistration>();
                foreach (IDALPluginRegistration reg in RegisteredPlugins.Values)
                {
                    if (reg.DefaultPlugin) retVal.Add(reg);
                }
                return retVal;
            }
        }
	}
}
