using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Principal;
using System.Threading;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
	/// <summary>
	/// Start of a login scenario (FLoginService.BeginLoginScenario).
	/// </summary>
	public class LoginContext
	{
	}

	/// <summary>
	/// Logon of a user in the current session. The logged-on user is the LoginData that
	/// CurrentLoginData reads from the session (firm group, login, integrated, id); the database
	/// keeps a LoggedOnUsers row per logon, which FUsers reads to tell whether a user is logged on
	/// (LogoutTime at or after now) and which the MSSQL plugin's sp_NonQueryEliminateZombieLoggedOnUsers
	/// clears of logons whose sessions are gone.
	/// AuthenticateUser checks the login and password with FUsers.TryUser, raises UserLoggingOn
	/// (any handler's error aborts the logon; the sender is the login), records the logon, checks
	/// the password against the password policy, loads the user's configuration and raises
	/// UserLoggedOn. ResetAuthenticatedUser is the reverse. Code that needs a user and finds none
	/// raises LoginRequiredInt (credentials the caller holds) or, with no such handler, LoginRequired
	/// (the login screen).
	/// </summary>
	public static class FLoginService
	{
		/// <summary>
		/// The DAL command (of the LoggedOnUsers entity) that removes the logons of sessions that
		/// no longer exist.
		/// </summary>
		public const string sp_NonQueryEliminateZombieLoggedOnUsers = "sp_NonQueryEliminateZombieLoggedOnUsers";

		private static readonly object handlersLock = new object();
		private static ResultEventHandler<EventArgs> userLoggingOnHandler;
		private static ResultEventHandler<EventArgs> userLoggedOnHandler;
		private static ResultEventHandler<EventArgs> userLoggingOffHandler;
		private static ResultEventHandler<EventArgs> userLoggedOffHandler;
		private static EventHandler<EventArgs> loginRequiredHandlers;
		private static EventHandler<EventArgs> loginRequiredIntHandlers;

		#region Session data

		private class CSessionData
		{
			/// <summary>
			/// Guards the logged-on state: readers through AcquireLogonLockIf, the change of state
			/// through StateLock.
			/// </summary>
			public ReaderWriterLock StateLock = new ReaderWriterLock();
			public IUser AuthenticatingUser;
			/// <summary>
			/// Guid of this session's LoggedOnUsers row; Guid.Empty while nobody is logged on.
			/// </summary>
			public Guid LoggedOnUserRowGuid = Guid.Empty;
		}

		private static readonly string SessionDataName = typeof(FLoginService).FullName;

		private static CSessionData SessionData
		{
			get
			{
				lock (typeof(CSessionData))
				{
					CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(SessionDataName);
					if (data == null)
					{
						data = new CSessionData();
						FCommonServer.CurrentSession[SessionDataName] = data;
					}
					return data;
				}
			}
		}

		private static LoginData StoredLoginData
		{
			get
			{
				if (!FCommonServer.CurrentSessionOpened || !FCommonServer.CurrentSession.ContainsKey(CurrentLoginData.DataName))
					return null;
				return FCommonServer.CurrentSession.GetData<LoginData>(CurrentLoginData.DataName);
			}
		}

		#endregion

		/// <summary>
		/// Runs the static constructors of the classes that attach to the login events
		/// (ServicesUser rejects the services login outside a service).
		/// </summary>
		public static void StaticConstruct()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ServicesUser).TypeHandle);
		}

		#region Events

		public static event ResultEventHandler<EventArgs> UserLoggingOn
		{
			add { lock (handlersLock) userLoggingOnHandler += value; }
			remove { lock (handlersLock) userLoggingOnHandler -= value; }
		}

		public static event ResultEventHandler<EventArgs> UserLoggedOn
		{
			add { lock (handlersLock) userLoggedOnHandler += value; }
			remove { lock (handlersLock) userLoggedOnHandler -= value; }
		}

		public static event ResultEventHandler<EventArgs> UserLoggingOff
		{
			add { lock (handlersLock) userLoggingOffHandler += value; }
			remove { lock (handlersLock) userLoggingOffHandler -= value; }
		}

		public static event ResultEventHandler<EventArgs> UserLoggedOff
		{
			add { lock (handlersLock) userLoggedOffHandler += value; }
			remove { lock (handlersLock) userLoggedOffHandler -= value; }
		}

		/// <summary>
		/// Raised when a user is needed and none is logged on, and no LoginRequiredInt handler is
		/// attached: the login screen.
		/// </summary>
		public static event EventHandler<EventArgs> LoginRequired
		{
			add { lock (handlersLock) loginRequiredHandlers += value; }
			remove { lock (handlersLock) loginRequiredHandlers -= value; }
		}

		/// <summary>
		/// Raised instead of LoginRequired while attached: code that opens a company with
		/// credentials it holds answers with AuthenticateUser.
		/// </summary>
		public static event EventHandler<EventArgs> LoginRequiredInt
		{
			add { lock (handlersLock) loginRequiredIntHandlers += value; }
			remove { lock (handlersLock) loginRequiredIntHandlers -= value; }
		}

		/// <summary>
		/// Calls each handler of the event; the result holds what each returned or threw.
		/// </summary>
		private static IResult InvokeResultHandlers(ResultEventHandler<EventArgs> handlers, object sender, string operation)
		{
			CResult result = new CResult(operation);
			if (handlers == null)
				return result;
			foreach (ResultEventHandler<EventArgs> handler in handlers.GetInvocationList())
			{
				try
				{
					result.Add(handler(sender, EventArgs.Empty));
				}
				catch (Exception ex)
				{
					result.Add(ex);
				}
			}
			return result;
		}

		#endregion

		#region Locks

		/// <summary>
		/// Exclusive lock on the logged-on state of the session: nobody logs on or off while it is
		/// held.
		/// </summary>
		public static IDisposable StateLock
		{
			get { return new ExclusiveLock(SessionData.StateLock); }
		}

		/// <summary>
		/// Shared lock on the logged-on state, taken only when that state is loggedOn (a user is
		/// logged on for true, nobody for false); otherwise FLoginServiceLockWrongStateException is
		/// thrown and no lock is held.
		/// </summary>
		public static IDisposable AcquireLogonLockIf(bool loggedOn)
		{
			SharedLock sharedLock = new SharedLock(SessionData.StateLock);
			bool current = IsAnyUserLoggedIn();
			if (current != loggedOn)
			{
				sharedLock.Dispose();
				throw new FLoginServiceLockWrongStateException(current, loggedOn);
			}
			return sharedLock;
		}

		#endregion

		#region State

		/// <summary>
		/// True when the current session has a logged-on user.
		/// </summary>
		public static bool IsAnyUserLoggedIn()
		{
			LoginData data = StoredLoginData;
			return data != null && !CIdentifier.IsNullOrEmpty(data.UserId);
		}

		/// <summary>
		/// The user being logged on, while UserLoggingOn runs (and until the next logon).
		/// </summary>
		public static IUser AuthenticatingUser
		{
			get { return SessionData.AuthenticatingUser; }
		}

		/// <summary>
		/// The logged-on user's id, or CIdentifier.Empty; never asks for a logon.
		/// </summary>
		public static IResult GetCurrentUserIdWithoutLogon(out IIdentifier userId)
		{
			CResult result = new CResult(Resource.GET_CURRENT_USER_ID);
			userId = CIdentifier.Empty;
			try
			{
				LoginData data = StoredLoginData;
				if (data != null && !CIdentifier.IsNullOrEmpty(data.UserId))
					userId = new CIdentifier(data.UserId);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// The logged-on user's id. With nobody logged on a logon is asked for first
		/// (GetAuthenticatedUser); if that fails the result holds why and userId is Empty.
		/// </summary>
		public static IResult GetCurrentUserId(out IIdentifier userId)
		{
			CResult result = new CResult(Resource.Op_GetCurrentUserId);
			userId = CIdentifier.Empty;
			if (!IsAnyUserLoggedIn())
			{
				if (!result.Check(GetAuthenticatedUser()).Success)
					return result;
			}
			result.Check(GetCurrentUserIdWithoutLogon(out userId));
			return result;
		}

		public static IResult GetCurrentUserNameAndId(out IIdentifier userId, out string userName)
		{
			CResult result = new CResult(Resource.Op_GetCurrentUserId);
			userName = null;
			if (result.Check(GetCurrentUserId(out userId)).Success)
				userName = CurrentLoginData.UserName;
			return result;
		}

		/// <summary>
		/// Makes sure a user is logged on: with nobody, LoginRequiredInt (or, with no handler of it,
		/// LoginRequired) is raised; an error if still nobody is logged on after it.
		/// </summary>
		public static IResult GetAuthenticatedUser()
		{
			CResult result = new CResult(Resource.Op_GetAuthenticatedUser);
			if (IsAnyUserLoggedIn())
				return result;

			EventHandler<EventArgs> handlers;
			lock (handlersLock)
				handlers = loginRequiredIntHandlers ?? loginRequiredHandlers;
			if (handlers != null)
			{
				foreach (EventHandler<EventArgs> handler in handlers.GetInvocationList())
				{
					try
					{
						handler(null, EventArgs.Empty);
					}
					catch (Exception ex)
					{
						result.Add(ex);
					}
					if (IsAnyUserLoggedIn())
						break;
				}
			}
			if (!IsAnyUserLoggedIn())
				result.Add(new UsersNotLoggedInException(Resource.Ex_LoginError));
			return result;
		}

		/// <summary>
		/// The logged-on user (asked for as GetAuthenticatedUser() does): the firm group, the login
		/// and whether the logon is integrated, as given to AuthenticateUser.
		/// </summary>
		public static IResult GetAuthenticatedUser(out string firmGroup, out string userName, out bool integrated)
		{
			firmGroup = null;
			userName = null;
			integrated = false;
			CResult result = new CResult(Resource.Op_GetAuthenticatedUser);
			if (!result.Check(GetAuthenticatedUser()).Success)
				return result;
			LoginData data = StoredLoginData;
			firmGroup = data.FirmGroup;
			userName = data.UserName;
			integrated = data.Integrated;
			return result;
		}

		/// <summary>
		/// A token for the logged-on user (FUsers: it stands for the password of this user until the
		/// next token is issued); null with nobody logged on.
		/// </summary>
		public static string GetUserToken()
		{
			return FUsers.GetUserToken();
		}

		/// <summary>
		/// Starts the login scenario: the logon is asked for as GetAuthenticatedUser() does, and
		/// its outcome is left to the login screen.
		/// </summary>
		public static void BeginLoginScenario(LoginContext context)
		{
			if (!IsAnyUserLoggedIn())
				GetAuthenticatedUser();
		}

		#endregion

		#region Logon, logoff

		public static IResult AuthenticateUser(string firmGroup, string userName, bool integrated, IUserPassword password)
		{
			return AuthenticateUser(firmGroup, userName, integrated, password, false);
		}

		/// <summary>
		/// Logs the user on (see the class). A user already logged on in the session is an error
		/// (FLoginServiceLockWrongStateException), unless replaceLoggedOnUser, which logs that one
		/// off first.
		/// </summary>
		public static IResult AuthenticateUser(string firmGroup, string userName, bool integrated, IUserPassword password, bool replaceLoggedOnUser)
		{
			CResult result = EVRIVIKParamsValidator.Validate(Resource.Op_UserLogin,
				new CParamValidator("firmGroup", firmGroup, null, string.Empty),
				new CParamValidator("userName", userName, null),
				new CParamValidator("password", password, null));
			if (result.Error)
				return result;

			try
			{
				if (replaceLoggedOnUser && IsAnyUserLoggedIn())
				{
					if (!result.Check(ResetAuthenticatedUser()).Success)
						return result;
				}

				// An integrated logon without a login is the logon of the Windows account running the
				// program.
				if (integrated && String.IsNullOrEmpty(userName))
					userName = WindowsIdentity.GetCurrent().Name;

				using (StateLock)
				{
					if (IsAnyUserLoggedIn())
						throw new FLoginServiceLockWrongStateException(true, false);

					// Login and password (and the user being active and not disabled).
					if (!result.Check(FUsers.TryUser(userName, password, integrated)).Success)
						return result;

					IUser user;
					if (!result.Check(FUsers.GetUser(userName, out user)).Success)
						return result;
					if (user == null)
					{
						result.Add(new UsersUserNotFoundException(userName));
						return result;
					}

					// With the integrated logon secured, the Windows account must be the one whose SID
					// the user has.
					if (integrated && FUsers.IsIntegratedLogonSecured())
					{
						SecurityIdentifier sid = WindowsIdentity.GetCurrent().User;
						if (sid == null || !String.Equals(sid.Value, user.DomainSid, StringComparison.OrdinalIgnoreCase))
						{
							result.Add(new UsersNotLoggedInException(String.Format(Resource.SidNotMatch, user.LoginName)));
							return result;
						}
					}

					CSessionData sessionData = SessionData;
					sessionData.AuthenticatingUser = user;

					if (!result.Check(InvokeResultHandlers(userLoggingOnHandler, user.LoginName, Resource.Op_UserLogin)).Success)
						return result;

					LoginData loginData = new LoginData();
					loginData.Set(firmGroup, user.LoginName, integrated, new CIdentifier(user.Id));
					if (FCommonServer.CurrentSession.ContainsKey(CurrentLoginData.DataName))
						FCommonServer.CurrentSession[CurrentLoginData.DataName] = loginData;
					else
						FCommonServer.CurrentSession.Add(CurrentLoginData.DataName, loginData);

					bool loggedOn = false;
					try
					{
						if (!result.Check(_AddLoggedOnUser(user, sessionData)).Success)
							return result;

						// An integrated logon has no password of the program to check.
						if (!integrated && !result.Check(FUsers.ValidatePassword(user.LoginName)).Success)
						{
							result.Add(new UsersNotLoggedInException(Resource.LOGIN_ABORTED_BY_PP));
							return result;
						}

						if (!result.Check(FUsers.LoadCurrentUserConfig()).Success)
							return result;

						loggedOn = true;
					}
					finally
					{
						if (!loggedOn)
						{
							_RemoveLoggedOnUser(sessionData);
							loginData.Clear();
							FCommonServer.CurrentSession.Remove(CurrentLoginData.DataName);
						}
					}
				}

				result.Check(InvokeResultHandlers(userLoggedOnHandler, userName, Resource.Op_UserLogin));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		public static IResult ResetAuthenticatedUser()
		{
			return ResetAuthenticatedUser(true);
		}

		/// <summary>
		/// Logs the current user off: UserLoggingOff (an error of its handlers keeps the user logged
		/// on), the user's configuration saved when saveUserConfig, the logon record closed, the
		/// session's login data cleared, UserLoggedOff. Nothing to do with nobody logged on.
		/// </summary>
		public static IResult ResetAuthenticatedUser(bool saveUserConfig)
		{
			CResult result = new CResult(Resource.Op_UserLogout);
			try
			{
				if (!IsAnyUserLoggedIn())
					return result;

				string userName = CurrentLoginData.UserName;
				using (StateLock)
				{
					if (!result.Check(InvokeResultHandlers(userLoggingOffHandler, userName, Resource.Op_UserLogout)).Success)
					{
						result.Add(new UserLoggingOffCancelledException("Wylogowanie użytkownika zostało anulowane", false));
						return result;
					}

					if (saveUserConfig)
						result.Check(FUsers.SaveCurrentUserConfig());

					CSessionData sessionData = SessionData;
					result.Check(_RemoveLoggedOnUser(sessionData));
					sessionData.AuthenticatingUser = null;

					LoginData loginData = StoredLoginData;
					if (loginData != null)
						loginData.Clear();
					FCommonServer.CurrentSession.Remove(CurrentLoginData.DataName);
				}

				result.Check(InvokeResultHandlers(userLoggedOffHandler, userName, Resource.Op_UserLogout));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		#endregion

		#region Logged-on users

		/// <summary>
		/// Records the logon: a LoggedOnUsers row of the user on this machine and process, open
		/// (LogoutTime at the maximum date) until the logoff.
		/// </summary>
		private static IResult _AddLoggedOnUser(IUser user, CSessionData sessionData)
		{
			CResult result = new CResult(Resource.AddLoggedOnUser);
			try
			{
				DSUsers.LoggedOnUsersDataTable table = new DSUsers.LoggedOnUsersDataTable();
				DSUsers.LoggedOnUsersRow row = table.NewLoggedOnUsersRow();
				row.Guid = Guid.NewGuid();
				row.UserId = user.Id.IntId;
				row.Machine = Environment.MachineName;
				row.ProcessId = Process.GetCurrentProcess().Id;
				row.LogonTime = EVRIVIKDateTime.Now;
				row.LogoutTime = EVRIVIKDateTime.MaxValue;
				table.AddLoggedOnUsersRow(row);
				if (result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", table))).Success)
					sessionData.LoggedOnUserRowGuid = row.Guid;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Closes this session's logon record (LogoutTime now).
		/// </summary>
		private static IResult _RemoveLoggedOnUser(CSessionData sessionData)
		{
			CResult result = new CResult(Resource.ModifyLoggedOnUser);
			if (sessionData.LoggedOnUserRowGuid == Guid.Empty)
				return result;
			try
			{
				DSUsers.LoggedOnUsersDataTable table = new DSUsers.LoggedOnUsersDataTable();
				if (result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table,
					new CCondition(table.GuidColumn, SSOperationType.Equal, sessionData.LoggedOnUserRowGuid)))).Success)
				{
					foreach (DSUsers.LoggedOnUsersRow row in table)
						row.LogoutTime = EVRIVIKDateTime.Now;
					if (result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", table))).Success)
						sessionData.LoggedOnUserRowGuid = Guid.Empty;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Removes the logon records of sessions that no longer exist (the DAL command
		/// sp_NonQueryEliminateZombieLoggedOnUsers).
		/// </summary>
		public static IResult EliminateZombies()
		{
			CResult result = new CResult(Resource.ModifyLoggedOnUser);
			try
			{
				result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest(sp_NonQueryEliminateZombieLoggedOnUsers, new DSUsers.LoggedOnUsersDataTable())));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// The number of open logons (LogoutTime at or after now) in the database. The current
		/// session's own logon counts only with includeCurrentUser; logons of the services user
		/// (ServicesUser) only with includeServicesUser.
		/// </summary>
		public static IResult GetLoggedOnUserCount(out int count, bool includeCurrentUser)
		{
			return GetLoggedOnUserCount(out count, includeCurrentUser, false);
		}

		public static IResult GetLoggedOnUserCount(out int count, bool includeCurrentUser, bool includeServicesUser)
		{
			count = 0;
			CResult result = new CResult(Resource.GetLoggedOnUserCount);
			try
			{
				DSUsers.LoggedOnUsersDataTable table = new DSUsers.LoggedOnUsersDataTable();
				if (!result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table,
					new CCondition(table.LogoutTimeColumn, SSOperationType.GreaterOrEqual, EVRIVIKDateTime.Now)))).Success)
					return result;

				IIdentifier servicesUserId = null;
				if (!includeServicesUser)
					result.Check(FUsers._GetUserId(ServicesUser.ServicesUserLogin, false, out servicesUserId));
				Guid own = FCommonServer.CurrentSessionOpened ? SessionData.LoggedOnUserRowGuid : Guid.Empty;

				foreach (DSUsers.LoggedOnUsersRow row in table)
				{
					if (!includeCurrentUser && own != Guid.Empty && row.Guid == own)
						continue;
					if (!includeServicesUser && !CIdentifier.IsNullOrEmpty(servicesUserId) && row.UserId == servicesUserId.IntId)
						continue;
					count++;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		#endregion
	}
}
