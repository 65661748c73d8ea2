using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;
using Lorvomex.Common.StructTree;
using Lorvomex.Common.Subjects;

namespace Lorvomex.Common.ObjectModel
{
	/// <summary>
	/// Provides methods and properties to access Lorvomex COM interfaces
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ILorvomex))]
	[ProgId("LorvomexCOM.RootClass.20.0")]
	public class RootClass : SCOMPublicObject, ILorvomex, IDisposable
	{
		/// <summary>
		/// Provides access to Lorvomex COM session specific data
		/// </summary>
		class CSessionData
		{
			public string CultureName = System.Windows.Forms.Application.CurrentCulture.Name;

			public string DateTimeParseFormat ="G";
		}

		/// <summary>
		/// Provides session specific data
		/// </summary>
		private static CSessionData	SCOMSessionData
		{
			get
			{
				// Get session data
				string dataKey = typeof(RootClass).Name;
				// The first access in a session creates the defaults, the current UI culture and
				// the general "G" pattern, and stores them for later calls.
				CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(dataKey);
				if(data == null)
				{
					data = new CSessionData();
					FCommonServer.CurrentSession[dataKey] = data;
				}

				return data;
			}
		}

		/// <summary>
		/// Gets the session ID
		/// </summary>
		public string SessionId
		{
			get
			{
				return sessionId;
			}
		}

		/// <summary>
		/// Initializes a new instance of the Lorvomex class 
		/// </summary>
		public RootClass()
		{
			sessionId = string.Empty;
			sessionTag = string.Empty;
			uiSession = false;
			sessions = new Dictionary<string, string>();
		}

		/// <summary>
		/// Collection of session record tags indexed by session Id
		/// </summary>
		Dictionary<string, string> sessions;

		/// <summary>
		/// ID of session used by object
		/// </summary>
		string sessionId;

		/// <summary>
		/// Record tag registered on session opening
		/// </summary>
		string sessionTag;

		/// <summary>
		/// Is it a session with the UI?
		/// </summary>
		bool uiSession;

		bool deinitialized = false;

		#region ILorvomex Members

		#region Sub objects

		/// <summary>
		/// Provides access to users of the application
		/// </summary>
		public IUsers Users
		{
			get
			{
				try
				{
					// Sub-objects capture the current sessionId at creation. A later UseSession
					// does not affect objects already handed out.
					return new Users(sessionId);
				}
				catch(Exception e)
				{
					LastError = new CResult("Users.Get", e);
					return null;
				}
			}
		}				

		/// <summary>
		/// Provides access to users permissions in the application
		/// </summary>
		public IPermissions Permissions
		{
			get
			{
				try
				{
					return new Permissions(sessionId);
				}
				catch(Exception e)
				{
					LastError = new CResult("Permissions.Get", e);
					return null;
				}
			}
		}
		
		/// <summary>
		/// Provides access to contractors in the application
		/// </summary>
		public ISubjects Subjects
		{
			get
			{
				try
				{
					return new Subjects(sessionId);
				}
				catch(Exception e)
				{
					LastError = new CResult("Subjects.Get", e);
					return null;
				}
			}
		}

		#endregion

		#region Initialization

		/// <summary>
		/// Must be called before any other method of the interface.<br></br>
		/// It ensures the SmartModuleManager, DAL, and UserManager components are properly initialized
		/// and the connection to the application database is established.<br></br>
		/// 
		/// <b>Note:</b>
		/// This method uses the plugins which were previously registered with the method FDALPlugin.RegisterDALPlugins.
		/// 
		/// </summary>
		/// <param name="uiSession">Indicates whether a call is made from an UI session</param>
		/// <returns>HError.S_OK if succeeds</returns>
		public HResult InitializeDefault(bool uiSession)
		{
			// prepare params
			DALPlugin[] plugins = new DALPlugin[0];
			return InitializeWithPluginsAndSession(ref plugins, uiSession, string.Empty, null, string.Empty);
		}

		/// <summary>
		/// Must be called before any other method of the interface.<br></br>
		/// It ensures the SmartModuleManager, DAL, and UserManager components are properly initialized
		/// and the connection to the application database is established.
		/// 
		/// <b>Note:</b>
		/// This method uses the plugins which were previously registered with the method FDALPlugin.RegisterDALPlugins.
		/// </summary>
		/// <param name="uiSession">Indicates whether a call is made from an UI session</param>
		/// <param name="userName">User name</param>
		/// <param name="userPassword">User Password</param>
		/// <returns>HError.S_OK if succeeds</returns>
		public HResult Initialize(bool uiSession, string userName, string userPassword)
		{
			// prepare params
			DALPlugin[] plugins = new DALPlugin[0];
			return InitializeWithPluginsAndSession(ref plugins, uiSession, string.Empty, userName, userPassword);
		}

		/// <summary>
		/// Must be called before any other method of the interface.<br></br>
		/// It ensures the SmartModuleManager, DAL, and UserManager components are properly initialized
		/// and the connection to the application database is established.
		/// </summary>
		/// <param name="plugins">Collection of plugins</param>
		/// <returns>HError.S_OK if succeeds</returns>
		public HResult InitializeWithPluginsDefault(ref DALPlugin[] plugins)
		{
			// These overloads pass the uiSession value from an earlier call, false by default,
			// rather than taking it as a parameter. A null session ID means an existing session is
			// reused.
			return InitializeWithPluginsAndSession(ref plugins, uiSession, null, null, null);
		}

		/// <summary>
		/// Must be called before any other method of the interface.<br></br>
		/// It ensures the SmartModuleManager, DAL, and UserManager components are properly initialized
		/// and the connection to the application database is established.
		/// </summary>
		/// <param name="plugins">Collection of plugins</param>
		/// <param name="userName">User name</param>
		/// <param name="userPassword">User Password</param>
		/// <returns>HError.S_OK if succeeds</returns>
		public HResult InitializeWithPlugins(ref DALPlugin[] plugins, string userName, string userPassword)
		{
			return InitializeWithPluginsAndSession(ref plugins, uiSession, null, userName, userPassword);
		}

		/// <summary>
		/// Must be called before any other method of the interface, opens a new session.<br></br>
		/// It ensures the SmartModuleManager, DAL, and UserManager components are properly initialized
		/// and the connection to the application database is established.<br></br>
		/// 
		/// <b>Note:</b>
		/// This method uses the plugins which were previously registered with the method FDALPlugin.RegisterDALPlugins.
		/// 
		/// </summary>
		/// <param name="uiSession">Indicates whether a call is made from an UI session</param>
		/// <param name="sessionId">If not empty switches to the given session with no other parameters taken into account.
		/// Otherwise opens a new session</param>
		/// <param name="userName">User name</param>
		/// <param name="userPassword">User Password</param>
		/// <returns>HError.S_OK if succeeds</returns>
		public HResult InitializeWithSession(bool uiSession, string sessionId, string userName, string userPassword)
		{
			// prepare params
			DALPlugin[] plugins = new DALPlugin[0];
			return InitializeWithPluginsAndSession(ref plugins, uiSession, sessionId, userName, userPassword);
		}

		/// <summary>
		/// Must be called before any other method of the interface.<br></br>
		/// It ensures the SmartModuleManager, DAL, and UserManager components are properly initialized
		/// and the connection to the application database is established.
		/// </summary>
		/// <param name="plugins">Collection of plugins</param>
		/// <param name="uiSession">Indicates whether a call is made from an UI session</param>
		/// <param name="sessionId">If not empty switches to the given session with no other parameters taken into account.
		/// Otherwise opens a new session</param>
		/// <param name="userName">User name</param>
		/// <param name="userPassword">User Password</param>
		/// <returns>HError.S_OK if succeeds</returns>
		private HResult InitializeWithPluginsAndSession(ref DALPlugin[] plugins, bool uiSession, string sessionId, string userName, string userPassword)
		{
			IResult res = null;
			try
			{
				this.uiSession = uiSession;
				// open session
				if((sessionId != null && sessionId != string.Empty) || (this.sessionId == string.Empty))
				{
					res = _OpenSession(sessionId);
					if(!res.Success)
						return HResult.S_SESSION_OPEN;
				}
				using(new SessionScope(this.sessionId))
				{
					// check if already initialized
					if(FApplication.State == ApplicationState.FirmLoggedOn)
						throw new Exception("Firm logged on already!");
					// enter instance
					res = _EnterInstance(false);
					if(!res.Success)
						return HResult.S_APPL_INIT;

					// Explicit plugins are applied only when a new session is being opened with a
					// non-empty array. Switching to a given session, or an empty array, falls
					// through to the UI-driven plugin initialization.
					if((sessionId == null || sessionId == string.Empty) && plugins != null && plugins.Length > 0)
					{
						DALPluginsParametersByGuid plugs = new DALPluginsParametersByGuid();
						try
						{
							foreach(DALPlugin plug in plugins)
							{
								List<DALPluginParameterHolder> prams = new List<DALPluginParameterHolder>();
								foreach(DALParam prm in plug.PluginParams)
									prams.Add(prm.ToParameterHolder());
								// A PluginGuid that is not a valid GUID throws here. The catch
								// below turns that into S_ERROR before any plugin is initialized.
								plugs.Add(new Guid(plug.PluginGuid), new DALPluginParameterHolderList(prams));
							}
						}
						catch
						{
							return HResult.S_ERROR;
						}
			
						// init DAL plugins
						res = DALFInitialization.InitializeDALPlugins(plugs);
						if(!res.Success) 
							return HResult.S_ERROR;
					}
					else
					{
						// Initialize DAL Plugin, UI
						res = DALFInitialization.InitializeDALPluginsWithUI(null);
						if(!res.Success) 
							return HResult.S_ERROR;
					}

					// login to database
					res = FApplication.FirmLogOn();
					if(res.Error) 
						return HResult.S_ERROR;
					// authenticate user if not yet authenticated
					if(userName != null && (CIdentifier.IsNullOrEmpty(CurrentLoginData.UserId) || CurrentLoginData.UserName != userName))
						res = FLoginService.AuthenticateUser(Guid.NewGuid().ToString(), userName, userName == string.Empty, new CUserPassword(userPassword), true);

					// res still holds the FirmLogOn result when authentication was skipped, so
					// this check is harmless in that case.
					if(res.Error)
						return HResult.S_ERROR;
				}

				return HResult.S_OK;
			}
			catch(SessionScopeSwitchException e)
			{
				res = new CResult("Initialize", e);
				return HResult.S_SESSION_CHANGE;
			}
			catch(Exception e)
			{
				res = new CResult("Initialize", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				// Only error results are stored. A plain failure that is not flagged as Error is
				// reported through the return code alone.
				if(res != null && res.Error)
					LastError = res;
			}
		}

		/// <summary>
		/// Initializes EVRIVIK. Should be called in all cases except initialization (Initialize* methods)
		/// </summary>
		/// <returns>HError.S_OK if succeeds</returns>
		public HResult EnterInstance()
		{
			IResult res = null;
			try
			{
				// switch to session
				using(new SessionScope(sessionId))
				{
					// S_APPL_INIT is returned if _EnterInstance fails. An error result is also
					// kept in LastError by the finally block.
					res = _EnterInstance(true);
					if(!res.Success)
						return HResult.S_APPL_INIT;
				}

				return HResult.S_OK;
			}
			catch(SessionScopeSwitchException e)
			{
				res = new CResult("EnterInstance", e);
				return HResult.S_SESSION_CHANGE;
			}
			catch(Exception e)
			{
				res = new CResult("EnterInstance", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				if(res != null && res.Error)
					LastError = res;
			}
		}

		/// <summary>
		/// Initializes EVRIVIK. Should be called in all cases except initialization (Initialize* methods)
		/// </summary>
		/// <param name="withPlugins">Indicates if it should enter instance with getting plugins (only in UI project)</param>
		IResult _EnterInstance(bool withPlugins)
		{
			IResult res = new CResult("EnterInstance");

			// The instance is entered only from NON_INITIALIZED. In any other state the default
			// "EnterInstance" result is returned unchanged. withPlugins is not used.
			if(FApplication.State == ApplicationState.Unloaded)
			{
				res = FApplication.EnterInstance("LorvomexCOM");
			}

			return res;
		}

		/// <summary>
		/// Opens session
		/// </summary>
		/// <param name="sessionId">Session ID. If '' then a new session with a generated ID is created</param>
		private IResult _OpenSession(string sessionId)
		{
			string prevSessionId = "";
			IResult res = new CResult("");

			// check parameters
			if(sessionId == string.Empty)
			{
                // An empty ID gets a fresh "LorvomexCOM_" plus GUID name. A null ID is not replaced
                // here and is passed on to FCommonServer.OpenSession as null.
                sessionId = EVRIVIKUtility.FormatString("LorvomexCOM_{0}", Guid.NewGuid());
			}

			try
			{
				// open session and remember record tag
				string sessionTag = string.Empty;
				if(FCommonServer.CurrentSessionOpened)
					prevSessionId = FCommonServer.CurrentSession.SessionId;
				// Opening a session may change FCommonServer's current session, so the previous ID
				// is captured first and switched back to in the finally block, even when opening
				// fails.
				res = FCommonServer.OpenSession(sessionId, uiSession, out sessionTag);

				// register handler changing modules to load which will be invoked 
				// before module loader object modifies lists of modules to load
				// to register at this point ensures that DAL is the most deeply nested module
				// it is important because it overrides modules added later on
				if(res.Success)
					FModules.ModulesListToLoadCompleting += new ModulesListToLoadCompletingEventHandler(FModules_ModulesListToLoadCompleting);

				// remember session and record tag
				this.sessionId = sessionId;
				this.sessionTag = sessionTag;

				// Only sessions that returned a non-empty record tag are recorded, so only those
				// are closed by _Deinitialize; a repeated ID keeps its first tag.
				if(sessionTag != string.Empty && !sessions.ContainsKey(sessionId))
					sessions.Add(sessionId, sessionTag);
			}
			catch(Exception e)
			{
				res = new CResult("OpenSession", e);
			}
			finally
			{
				// remember error
				if(res.Error)
					LastError = res;
				// switch back
				if(prevSessionId != null && prevSessionId != string.Empty)
					prevSessionId = FCommonServer.SwitchSession(prevSessionId);
			}

			return res;
		}

		/// <summary>
		/// Handler client code to change the collection of modules to load
		/// Invoked just before module loader object uses it
		/// </summary>
		void FModules_ModulesListToLoadCompleting(out IEnumerable<IModuleToLoad> modulesToLoad)
		{
			List<IModuleToLoad> mods = new List<IModuleToLoad>();
			// The assembly names are built with the core version, so these modules must carry the
			// same version and public key token as the core.
			string coreVersion = ", Version = " + EVRIVIKUtility.GetCoreVersion() + ", Culture = neutral, PublicKeytoken = 94f0c0fc2739de1f";
			//DAL
			mods.Add(new CModuleToLoad(new System.Reflection.AssemblyName("Lorvomex.Modules.DAL" + coreVersion), true));
			// DAL plugins
			mods.Add(new CModuleToLoad(new System.Reflection.AssemblyName("Lorvomex.Modules.DALPlugin.MSSQL" + coreVersion), true));
			// struct tree
			mods.Add(new CModuleToLoad(new System.Reflection.AssemblyName("Lorvomex.Modules.Hierarchy" + coreVersion), true));
			// subjects
			mods.Add(new CModuleToLoad(new System.Reflection.AssemblyName("Lorvomex.Modules.Subjects" + coreVersion), false));
			// users
			mods.Add(new CModuleToLoad(new System.Reflection.AssemblyName("Lorvomex.Modules.Users" + coreVersion), true));
			// login test module
			if(uiSession)
				mods.Add(new CModuleToLoad(new System.Reflection.AssemblyName("Lorvomex.Modules.Login" + coreVersion), false));
			// set list
			modulesToLoad = mods;
		}

		/// <summary>
		/// Returns the requirements of the initialization
		/// </summary>
		/// <param name="plugins">Requirements needed by each plugin</param>
		public HResult GetInitializeRequirements(out DALPlugin[] plugins)
		{
			plugins = new DALPlugin[0];
			IResult res = null;

			try
			{
				// switch to session
				using(new SessionScope(sessionId))
				{
					// must be entered instance
					if(FApplication.State == ApplicationState.Unloaded)
					{
						res = _EnterInstance(true);
						if(!res.Success)
							return HResult.S_APPL_INIT;
					}

					// plugins is set to null before the query, so on failure the caller gets null
					// rather than the empty array assigned above.
					plugins = null;
					DALPluginsParametersByGuid plugs;
					res = FDALPlugin.GetCurrentParameters(out plugs);
					if(res.Success)
					{
						List<DALPlugin> ps = new List<DALPlugin>();
						foreach(KeyValuePair<Guid, DALPluginParameterHolderList> kp in plugs)
						{
							List<DALParam> prms = new List<DALParam>();
							foreach(DALPluginParameterHolder prmh in kp.Value)
							{
								Type t = null;
								// Verify is applied to the type lookup result. The Type is looked
								// up once per parameter with the same plugin GUID, so every
								// parameter of one plugin carries the same type name.
								EVRIVIKUtility.Verify(DALFRegistration.GetPluginInstanceType(kp.Key, out t));
								// Value and PropertyDefaultValue are converted with Convert.ToString,
								// so a null value becomes an empty string.
								prms.Add(new DALParam(t.ToString(), prmh.ParameterAttribute.Name, Convert.ToString(prmh.Value), prmh.ParameterAttribute.Obligatory, Convert.ToString(prmh.ParameterAttribute.PropertyDefaultValue)));
							}
							ps.Add(new DALPlugin(kp.Key.ToString(), prms.ToArray()));
						}
						plugins = ps.ToArray();
					}
				}

				return res.Success ? HResult.S_OK : HResult.S_ERROR;
			}
			catch(SessionScopeSwitchException e)
			{
				res = new CResult("GetInitializeRequirements", e);
				return HResult.S_SESSION_CHANGE;
			}
			catch(Exception e)
			{
				res = new CResult("GetInitializeRequirements", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				if(res != null && res.Error)
					LastError = res;
			}
			
		}

		/// <summary>
		/// Does the final effort deinitialize the application module assemblies
		/// </summary>
		public HResult Deinitialize()
		{
			return _Deinitialize();
		}

		/// <summary>
		/// Does the final effort deinitialize the application module assemblies
		/// </summary>
		private HResult _Deinitialize()
		{
			// The flag is set before any work, so a second call (from Dispose or the finalizer) is
			// a no-op even if the first one failed part way.
			if(!deinitialized)
			{
				deinitialized = true;

				IResult res = null;
				try
				{
					// loop through opened sessions
					foreach(KeyValuePair<string, string> session in sessions)
					{
						// switch to session
						using(new SessionScope(session.Key))
						{
							// log off user
							if(FLoginService.IsAnyUserLoggedIn())
							{
								res = FLoginService.ResetAuthenticatedUser();
								if(res.Error)
									return HResult.S_USER_LOGOFF;
							}

							// firm log off
							if(FApplication.State == ApplicationState.FirmLoggedOn)
							{
								res = FApplication.FirmLogOff();
								if(res.Error)
									return HResult.S_FIRM_LOGOFF;
							}

							// exit instance
							if(FApplication.State == ApplicationState.Loaded)
							{
								res = FApplication.ExitInstance();
								if(res.Error)
									return HResult.S_EXIT_INSTANCE;
							}
						}

						// close session
						res = FCommonServer.CloseSession(session.Key, session.Value);
						if(res.Error)
							return HResult.S_SESSION_CLOSE;
					}
					// This is reached only when every session closed successfully.
					sessions = new Dictionary<string, string>();
					return HResult.S_OK;
				}
				catch(SessionScopeSwitchException e)
				{
					res = new CResult("Deinitialize", e);
					return HResult.S_SESSION_CHANGE;
				}
				catch(Exception e)
				{
					res = new CResult("Deinitialize", e);
					return HResult.S_ERROR_INTERNAL;
				}
				finally
				{
					if(res != null && res.Error)
						LastError = res;
				}
			}

			return HResult.S_OK;

		}
		#endregion

		/// <summary>
		/// Authenticates a user.
		/// 
		/// <b>Note:</b>
		/// This method authenticates the current session.
		/// </summary>
		/// <param name="firmGroup">User[s] firm group ("-1" means any firm group)</param>
		/// <param name="userName">User name</param>
		/// <param name="integrated">Users are interated with NT accounts</param>
		/// <param name="password">User password</param>
		/// <returns>HError.S_OK if succeeds</returns>
		public HResult AuthenticateUser(string firmGroup, string userName, bool integrated, string password)
		{
			IResult res = null;
			try
			{
				// switch to session
				using(new SessionScope(sessionId))
				{
					res = FLoginService.AuthenticateUser(firmGroup, userName, integrated, new CUserPassword(password), true);
					if(!res.Success)
						return HResult.S_USER_LOGON;
				}

				return HResult.S_OK;
			}
			catch(SessionScopeSwitchException e)
			{
				res = new CResult("AuthenticateUser", e);
				return HResult.S_SESSION_CHANGE;
			}
			catch(Exception e)
			{
				res = new CResult("AuthenticateUser", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				if(res != null && res.Error)
					LastError = res;
			}
		}

		/// <summary>
		/// Resets the authenticated user.<br></br>
		/// 
		/// <b>Note:</b>
		/// This method resets principal of the current session.
		/// </summary>
		/// <returns>HError.S_OK if succeeds</returns>
		public HResult ResetAuthenticatedUser()
		{
			IResult res = null;
			try
			{
				// switch to session
				using(new SessionScope(sessionId))
				{
					res = FLoginService.ResetAuthenticatedUser();
					if (!res.Success)
						return HResult.S_USER_LOGOFF;
				}

				return HResult.S_OK;
			}
			catch(SessionScopeSwitchException e)
			{
				res = new CResult("ResetAuthenticatedUser", e);
				return HResult.S_SESSION_CHANGE;
			}
			catch(Exception e)
			{
				res = new CResult("ResetAuthenticatedUser", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				if(res != null && res.Error)
					LastError = res;
			}
		}

		/// <summary>
		/// Switches to a different session.
		/// 
		/// <b>Note:</b>
		/// The object will be acting for this session. 
		/// Actions for previous session are not performed. 
		/// To switch back, a valid session id should be passed in as argument.
		/// </summary>
		/// <param name="sessionId">Session id</param>
		/// <returns>HError.S_OK if succeeds</returns>
		public HResult UseSession(string sessionId)
		{
			// validate caller's parameters
			IResult res = EVRIVIKParamsValidator.Validate("UseSession", 
				new CParamValidator("sessionId", null, string.Empty));
			if(!res.Success)
				return HResult.S_BAD_PARAMETERS;

			try
			{
				// switch to session
				using(new SessionScope(sessionId))
				{
					// The ID is adopted only if SessionScope could switch to it. The tag is
					// cleared because this object did not open that session.
					this.sessionId = sessionId;
					sessionTag = string.Empty;
				}

				return HResult.S_OK;
			}
			catch(SessionScopeSwitchException e)
			{
				res = new CResult("UseSession", e);
				return HResult.S_SESSION_CHANGE;
			}
			catch(Exception e)
			{
				res = new CResult("UseSession", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				if(res != null && res.Error)
					LastError = res;
			}
		}

		/// <summary>
		/// Opens a new session
		/// </summary>
		/// <param name="sessionId">Opens a session with the given ID</param>
		/// <returns>HError.S_OK if succeeds</returns>
		public HResult OpenSession(string sessionId, bool uisession)
		{
			// validate caller's parameters
			IResult res = EVRIVIKParamsValidator.Validate("OpenSession",
				new CParamValidator("sessionId", null, string.Empty));
			if(!res.Success)
				return HResult.S_BAD_PARAMETERS;

			try
			{
				uiSession = uisession;
				res = _OpenSession(sessionId);
				if(!res.Success)
					return HResult.S_SESSION_OPEN;

				return HResult.S_OK;
			}
			catch(Exception e)
			{
				res = new CResult("OpenSession", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				if(res != null && res.Error)
					LastError = res;
			}
		}

		/// <summary>
		/// Data Views interface
		/// </summary>
		public IAmDataViews DataViews
		{
			get
			{
				try
				{
					return new AmDataViews(sessionId);
				}
				catch(Exception e)
				{
					LastError = new CResult("DataViews.Get", e);
					return null;
				}
			}
		}

		/// <summary>
		/// Get struct tree interface
		/// </summary>
		public IStructTree StructTree
		{
			get
			{
				try
				{
					return new StructTree(sessionId);
				}
				catch (Exception e)
				{
					LastError = new CResult("StructTree.Get", e);
					return null;
				}
			}
		}

		/// <summary>
		/// Gets the version of the Lorvomex application
		/// </summary>
		/// <param name="version">Version (e.g. 4.15.3.5000)</param>
		/// <returns>HError.S_OK if succeeds</returns>
		public HResult GetVersion(out string version)
		{
			version = string.Empty;
			IResult res = null;
			try
			{
				Version ver = EVRIVIKUtility.GetCoreVersion();
				// For example, version 4.15.3.5000 formats as "4.15.3.5000". Build or Revision may
				// be -1 for a version with fewer parts.
				version = EVRIVIKUtility.FormatString("{0}.{1}.{2}.{3}", ver.Major, ver.Minor, ver.Build, ver.Revision);

				return HResult.S_OK;
			}
			catch(Exception e)
			{
				res = new CResult("GetVersion", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				if(res != null && res.Error)
					LastError = res;
			}
		}

		/// <summary>
		/// Get full version of the Lorvomex application
		/// </summary>
		/// <param name="major">Major version</param>
		/// <param name="minor">Minor version</param>
		/// <param name="build">Build</param>
		/// <param name="revision">Revision</param>
		/// <returns>HError.S_OK if succeeds</returns>
		public HResult GetVersionFull(out int major, out int minor, out int build, out int revision)
		{
			major = minor = build = revision = 0;
			IResult res = null;

			try
			{
				Version ver = EVRIVIKUtility.GetCoreVersion();

				major = ver.Major;
				minor = ver.Minor;
				// These are taken straight from System.Version. For a version with only two parts,
				// Build and Revision are -1.
				revision = ver.Revision;
				build = ver.Build;
				return HResult.S_OK;
			}
			catch(Exception e)
			{
				res = new CResult("GetVersionFull", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				if(res != null && res.Error)
					LastError = res;
			}
		}

		/// <summary>
		/// Sets the format to parse strings for DateTime type
		/// </summary>
		/// <param name="culture">Culture name</param>
		/// <param name="pattern">Format</param>
		/// <returns>HError.S_OK if succeeds</returns>
		public HResult SetDateTimeParseFormat(string culture, string pattern)
		{
			IResult res = null;

			try
			{
				// These settings are stored per session. The object is created lazily in the
				// current FCommonServer session, not the one in sessionId, and keyed by the class
				// name so all instances share it.
				SCOMSessionData.CultureName = culture;
				SCOMSessionData.DateTimeParseFormat = pattern;
				return HResult.S_OK;
			}
			catch(Exception e)
			{
				res = new CResult("SetDateTimeParseFormat", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				if(res != null && res.Error)
					LastError = res;
			}
		}

		/// <summary>
		/// Gets the current format to parse Date Time type
		/// </summary>
		/// <param name="culture">Culture name</param>
		/// <param name="pattern">Format</param>
		public HResult GetDateTimeParseFormat(out string culture, out string pattern)
		{
			culture = pattern = string.Empty;
			IResult res = null;

			try
			{
				culture = SCOMSessionData.CultureName;
				pattern = SCOMSessionData.DateTimeParseFormat;
				return HResult.S_OK;
			}
			catch(Exception e)
			{
				res = new CResult("GetDateTimeParseFormat", e);
				return HResult.S_ERROR_INTERNAL;
			}
			finally
			{
				if(res != null && res.Error)
					LastError = res;
			}
		}

		/// <summary>
		/// Converts SCOMId to Identifier
		/// </summary>
		/// <param name="scomId">SCOM ID</param>
		/// <param name="id">Identifier</param>
		/// <returns>HError.S_OK if succeeds</returns>
		public HResult ScomId2Identifier(IScomId scomId, out IIdentifier id)
		{
			id = null;
			CResult res = new CResult("ScomId2Identifier");
			res.Add(new EVRIVIKNotImplementedException());
			LastError = res;
			// This always fails with S_UNIMPLEMENTED and a null id.
			return HResult.S_UNIMPLEMENTED;
		}

		/// <summary>
		/// The protected Dispose method
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// The finalizer path also runs _Deinitialize, which switches sessions on the finalizer
			// thread. _Deinitialize is a no-op if Deinitialize was already called.
			if(!disposed)
			{
				if(disposing)
				{
					GC.SuppressFinalize(this);
				}

				_Deinitialize();
			}
			disposed = true;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Provides deterministic disposition of used unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Provides the non-deterministic way of disposing of resources.
		/// </summary>
		~RootClass()
		{
			Dispose(false);
		}

		bool disposed = false;

		#endregion
	}
}
