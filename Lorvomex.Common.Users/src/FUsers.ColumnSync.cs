/*
 * Verifies a login against the users table and keeps a user's "shadow vault" consistent with the
 * table's columns. The vault is a dictionary stored inside the user's ConfigurationData under
 * SHADOW_VAULT_KEY. Login verification queries the table, then calls CheckAreColumnsSynced before
 * any password check, so a vault that disagrees with the row blocks the login. Config save and
 * load move User-scope settings between FConfig and the stored ConfigurationData. A save always
 * keeps the stored password key, password history and vault. Password policy lives in a shared
 * static field, and violation handlers live in SessionData, so both are seen by every caller in
 * the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Application;
using PrilaDex.Tools;

namespace Lorvomex.Common.Users
{
	public static partial class FUsers
	{
		/// <summary>
		/// Builds conditions for login name, a validity window containing today, any extra caller
		/// conditions and the authentication mode. It then expects exactly one row. Zero rows,
		/// several rows, a disabled account, a vault mismatch or a wrong standard-logon password
		/// each add errors to res. Success is a result with no errors, and callers read it from
		/// res.
		/// </summary>
		private static Lorvomex.Common.Defs.IResult _TryUser( string login, IUserPassword password, ICondition[] conditions, Boolean integrated)
		{
			CResult res = new CResult( FUsersResource.VERIFY_USER );

			DSUsers dsUsers = new DSUsers();

			IResultColumn[] cols = DALMaker.MakeSelectItems(new DataTable[] {
                dsUsers.Users },
                new DataColumn[] { });

			List<ICondition> conditionsList = new List<ICondition>();
			conditionsList.Add( new CCondition( dsUsers.Users.LoginNameColumn, login ) );
			// The two date conditions need ActiveFrom <= today <= ActiveTo. A user whose ActiveTo
			// was yesterday matches no row, so below they get the same "not found" error as an
			// unknown login.
			conditionsList.Add( new CCondition( dsUsers.Users.ActiveFromColumn, SSOperationType.LessOrEqual, DateTime.Today ) );
			conditionsList.Add( new CCondition( dsUsers.Users.ActiveToColumn, SSOperationType.GreaterOrEqual, DateTime.Today ) );

			if( conditions != null && conditions.Length > 0 )
			{
				// Extra caller conditions are only appended after the built-in ones and never
				// replace them.
				conditionsList.AddRange( conditions );
			}

			// When userTokenData belongs to this same login (compared ignoring case), the
			// integrated argument is replaced by the token user's stored authentication mode. The
			// mode filter below then follows the token, not the caller.
			if( userTokenData != null )
			{
				if( String.Equals( login, userTokenData?.UserName , StringComparison.OrdinalIgnoreCase ) )
				{
					integrated = userTokenData.User.Authentication.Equals( UserAuthenticationMode.UsingIntegratedLogon );
				}
			}

			// A user stored with the other authentication mode matches no row and is reported as
			// not found.
			conditionsList.Add( new CCondition( dsUsers.Users.AuthenticationColumn, integrated ? ( Int32 )UserAuthenticationMode.UsingIntegratedLogon : ( Int32 )UserAuthenticationMode.UsingStandardLogon ) );

			IDALResult dalRes = DALFExec.ExecuteCmd(new CDALRequest(
                dsUsers.Users,
                cols,
                conditionsList.ToArray(),
                null,
                null,
                null,
                ResultSetModifiers.None));

			// Check copies the DAL errors into res. The row-count checks below run only when the
			// query itself succeeded.
			res.Check( dalRes );

			if( dalRes.Success )
			{
				if( dsUsers.Users.Rows.Count == 0 )
				{
					res.Add( new UsersUserNotFoundException( login ) );
					// This adds the same info text as the bad-password branch, so "not found" and
					// "wrong password" look alike to the user.
					res.AddInfo( FUsersResource.INVALID_USER_OR_PASSWORD );
				}
				else if( dsUsers.Users.Rows.Count != 1 )
				{
					res.Add( new UsersGeneralException( FUsersResource.USER_LOGIN_DUPLICATE ) );
				}
				else
				{
					// Rows[0] is used again below to read PwdLastChange for the stored password.
					CUser user = new CUser( dsUsers.Users.Rows[ 0 ] as DSUsers.UsersRow );

					if( user.Disabled )
					{
						res.Add( new UsersGeneralException( FUsersResource.USER_ACCOUNT_WAS_DISABLED, user.LoginName ) );
					}
					else
					{
						// The vault check uses the default key set. It runs before the password is
						// looked at, so with a mismatch the login fails even with the right
						// password.
						res.Check( CheckAreColumnsSynced( user.Id ) );

						if( !res.Success ) //you can still get there if the exception was the one caused by shadow columns missing
						{
							return res;
						}

						if( !integrated )
						{
							// Standard logon needs PASSWORD_KEY in the configuration data, because
							// its bytes are the key for the stored password below.
							if( !user.ConfigurationData.ContainsKey( PASSWORD_KEY ) )
							{
								res.AddInfo( FUsersResource.INVALID_USER_OR_PASSWORD ); // corporate scr-323
								res.Add( new UsersAccountDamagedException( user, FUsersResource.USER_ACCOUNT_DAMAGED, FUsersResource.USER_ACCOUNT_DAMAGE_KEY_MISSING ) );
							}
							else
							{
								// The stored password is wrapped as already encrypted, together
								// with its last-change date, and gets the per-user key. This lets
								// CompareWith compare it against the supplied password.
								CUserPassword inputPassword = new CUserPassword( user.Password, true, ( dsUsers.Users.Rows[ 0 ] as DSUsers.UsersRow ).PwdLastChange );
								inputPassword.Key = user.ConfigurationData[ PASSWORD_KEY ] as byte[];
								if( !password.CompareWith( inputPassword ) )
								{
									Boolean passwordSwitched = false;
									String formattedPassword;
									// If the supplied password is an encrypted CUserPassword, it
									// is decrypted only long enough to read the plain text. The
									// finally block encrypts it again even if reading Password
									// throws, so the caller's object ends in the state it came in.
									try
									{
										if( password.Encrypted && password is CUserPassword casted )
										{
											passwordSwitched = true;
											casted.Decrypt();
										}
										formattedPassword = password.Password;
									}
									finally
									{
										if( passwordSwitched )
										{
											( (CUserPassword)password ).Encrypt();
										}
									}
									// The second way to pass: the plain text matches the stored
									// hash, and res is returned with no errors.
									if( inputPassword.CheckHash( formattedPassword ) )
									{
										return res;
									}

									// The last way to pass is a valid user token. Without one, a
									// change-company scope gets its own error type; otherwise
									// bad-login, not-found and info entries are added.
									if( !IsUserTokenCorrect( login, inputPassword, formattedPassword ) )
									{
										if( ChangeCompanyScope.IsActive )
										{
											res.Add( new UsersChangeCompanyIncompatiblePasswordException( login ) );
										}
										else
										{
											res.Add( new UsersNotLoggedBadLoginOrPasswordException( login ) );
											res.Add( new UsersUserNotFoundException( login ) { EventId = "User.Login" } );
											res.AddInfo( FUsersResource.INVALID_USER_OR_PASSWORD );
										}
									}
								}
							}
						}
					}
				}
			}

			return res;
		}

		/// <summary>
		/// Fills a fresh dictionary with the User-scope settings from FConfig, then merges in the
		/// stored user's data and saves a new CUser carrying the merged dictionary. For
		/// PASSWORD_KEY, PASSWORD_HISTORY_LIST and SHADOW_VAULT_KEY the stored value always wins.
		/// For every other key the FConfig value wins and stored values only fill gaps.
		/// </summary>
		public static Lorvomex.Common.Defs.IResult SaveCurrentUserConfig()
		{
			//Checks if the module has loaded the data for the EVRIVIK to access
			CResult res = new CResult( FUsersResource.SAVE_USER_CONFIG );
			// Nothing is read or saved unless Initialize succeeds.
			res.Check( Initialize() );
			if( res.Error )
			{ return res; }

			try
			{
				using( new PerformanceMeterScope( "FUsers.SaveCurrentUserConfig()" ) )
				{
					// The read-merge-save steps run inside the state lock returned by
					// AcquireStateLockIf for FirmLoggedOn.
					using( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
					{
						//Users table data
						IIdentifier currentUid;
						res.Add( FLoginService.GetCurrentUserId( out currentUid ) );
						// With no current user (empty id) nothing is saved, and res keeps any
						// result added so far.
						if( res.Success && !currentUid.Equals( CIdentifier.Empty ) )
						{
							IUser user;
							res.Add( FUsers.GetUser( currentUid, out user ) );
							if( res.Success && user != null )
							{
								//Need to modify the dictionary used to hold the data into a different one (because of concurrency)
								Dictionary<String, Object> conf = new Dictionary<String, Object>();
								res.Check( FConfig.SaveConfig( conf, ConfigEntryScope.User ) );

								if( res.Success )
								{
									// Example: FConfig wrote PASSWORD_KEY = A while the stored
									// user holds B; after this block conf holds B. The same
									// applies to the two keys that follow.
									if( user.ConfigurationData.ContainsKey( FUsers.PASSWORD_KEY ) )
									{
										if( conf.ContainsKey( FUsers.PASSWORD_KEY ) )
										{
											conf[ FUsers.PASSWORD_KEY ] = user.ConfigurationData[ FUsers.PASSWORD_KEY ];
										}
										else
										{
											conf.Add( FUsers.PASSWORD_KEY, user.ConfigurationData[ FUsers.PASSWORD_KEY ] );
										}
									}
									if( user.ConfigurationData.ContainsKey( FUsers.PASSWORD_HISTORY_LIST ) )
									{
										if( conf.ContainsKey( FUsers.PASSWORD_HISTORY_LIST ) )
										{
											conf[ FUsers.PASSWORD_HISTORY_LIST ] = user.ConfigurationData[ FUsers.PASSWORD_HISTORY_LIST ];
										}
										else
										{
											conf.Add( FUsers.PASSWORD_HISTORY_LIST, user.ConfigurationData[ FUsers.PASSWORD_HISTORY_LIST ] );
										}
									}
									if( user.ConfigurationData.ContainsKey( FUsers.SHADOW_VAULT_KEY ) )
									{
										if( conf.ContainsKey( FUsers.SHADOW_VAULT_KEY ) )
										{
											conf[ FUsers.SHADOW_VAULT_KEY ] = user.ConfigurationData[ FUsers.SHADOW_VAULT_KEY ];
										}
										else
										{
											conf.Add( FUsers.SHADOW_VAULT_KEY, user.ConfigurationData[ FUsers.SHADOW_VAULT_KEY ] );
										}
									}

									// Stored keys that FConfig did not produce are carried over
									// unchanged, so nothing already stored is lost by the save.
									foreach( KeyValuePair<String, Object> kvp in user.ConfigurationData )
									{
										if( !conf.ContainsKey( kvp.Key ) )
										{
											conf.Add( kvp.Key, kvp.Value );
										}
									}
									CUser modUser = new CUser( user );
									modUser.ConfigurationData = conf;
									res.Check( FUsers.SaveUser( modUser ) );
								}
							}
						}
					}
				}
			}
			catch( Exception ex )
			{
				res.Add( ex );
			}

			return res;
		}

		/// <summary>
		/// Does the reverse of the save: it hands the stored ConfigurationData to FConfig at User
		/// scope. It takes no state lock and does nothing when there is no current user or the user
		/// has no configuration data.
		/// </summary>
		public static Lorvomex.Common.Defs.IResult LoadCurrentUserConfig()
		{
			CResult res = new CResult( FUsersResource.LOAD_USER_CONFIG );
			res.Check( Initialize() );
			if( res.Error ) { return res; }

			try
			{
				IIdentifier currentUid;
				res.Add( FLoginService.GetCurrentUserId( out currentUid ) );
				if( res.Success && ( CIdentifier )currentUid != CIdentifier.Empty )
				{
					IUser user;
					res.Add( FUsers.GetUser( currentUid, out user ) );
					if( res.Success && user != null && user.ConfigurationData != null )
					{
						res.Add( FConfig.LoadConfig( user.ConfigurationData, ConfigEntryScope.User ) );
					}
				}
			}
			catch( Exception ex )
			{
				res.Add( ex );
			}

			return res;
		}

		/// <summary>
		/// logins stays null if Initialize fails or an exception occurs before the lock is taken.
		/// It is an empty list if the query fails, and otherwise holds one login name per row, in
		/// row order.
		/// </summary>
		public static Lorvomex.Common.Defs.IResult GetLoginNames( out List<String> logins )
		{
			logins = null;

			CResult res = new CResult( Resource.GET_LOGIN_NAMES );
			res.Check( Initialize() );
			if( res.Error ) { return res; }

			try
			{
				using( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
				{
					logins = new List<String>();

					DSUsers dsUsers = new DSUsers();

					// The rows come from the named command "EVRIVIKReservedCommandRead" run
					// against the Users table, not from a condition-built select.
					res.Check( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandRead",
																		  dsUsers.Users ) ) );
					if( res.Success )
					{
						foreach( DSUsers.UsersRow uRow in dsUsers.Users.Rows )
						{
							logins.Add( uRow.LoginName );
						}
					}
				}
			}
			catch( Exception ex )
			{
				res.Add( ex );
			}

			return res;
		}

		/// <summary>
		/// Copies one key from syncDict into conf, overwriting any existing value. A key missing
		/// from syncDict leaves conf untouched.
		/// </summary>
		private static void SyncColumn( String key, Dictionary<String, Object> conf, Dictionary<String, Object> syncDict )
		{
			if( syncDict.ContainsKey( key ) )
			{
				if( conf.ContainsKey( key ) )
				{
					conf[ key ] = syncDict[ key ];
				}
				else
				{
					conf.Add( key, syncDict[ key ] );
				}
			}
		}
		/// <summary>
		/// Checks that uid is not empty, loads the user and hands it to the IUser overload. user is
		/// set once loading succeeds, even if the sync step fails afterwards.
		/// </summary>
		private static IResult SyncColumns( IIdentifier uid, Dictionary<String, Object> keyValuesToSync, out IUser user )
		{
			user = null;

			CResult res = EVRIVIKParamsValidator.Validate( "FUsers.SyncColumns(IIdentifier uid, Dictionary<string, object> keyValuesToSync)",
													   new CParamValidator( "uid", uid, !CIdentifier.IsNullOrEmpty( uid ) ),
													   new CParamValidator( "keyValuesToSync", keyValuesToSync, null ) );
			if( res.Error ) { return res; }

			res.Add( _GetUser( uid, out user ) );
			if( res.Error ) { return res; }

			res.Add( SyncColumns( user, keyValuesToSync ) );

			return res;
		}
		/// <summary>
		/// Same as the overload above, for callers that do not need the loaded user.
		/// </summary>
		private static IResult SyncColumns( IIdentifier uid, Dictionary<String, Object> keyValuesToSync )
		{
			IUser user = null;
			return SyncColumns( uid, keyValuesToSync, out user );
		}
		/// <summary>
		/// Writes each entry of keyValuesToSync into the user's vault and persists the user through
		/// _ModifyUserCore. A missing vault is created empty first. A vault entry that is not a
		/// Dictionary&lt;String, Object&gt; counts as damaged, and nothing is written.
		/// </summary>
		private static IResult SyncColumns( IUser user, Dictionary<String, Object> keyValuesToSync )
		{
			CResult res = EVRIVIKParamsValidator.Validate( "SyncColumns",
													   new CParamValidator( "user", user, null ),
													   new CParamValidator( "keyValuesToSync", keyValuesToSync, null ) );
			if( !res.Success ) { return res; }

			try
			{
				Dictionary<String, Object> dict = null;
				if( !user.ConfigurationData.ContainsKey( SHADOW_VAULT_KEY ) )
				{
					dict = new Dictionary<String, Object>();
					user.ConfigurationData.Add( SHADOW_VAULT_KEY, dict );
				}
				else
				{
					dict = user.ConfigurationData[ SHADOW_VAULT_KEY ] as Dictionary<String, Object>;
				}
				if( dict == null )
				{
					//Throw where it gets detected that the two tables have sync issues
					UsersAccountDamagedException ex = new UsersAccountDamagedException( user, FUsersResource.EX_USER_DATA_VAULT_DAMAGED, user.LoginName );
					res.Add( ex );
					res.AddInfo( ex.Message );
					return res;
				}

				// Each key comes from keyValuesToSync itself, so SyncColumn always finds it and
				// copies it into the vault.
				foreach( KeyValuePair<String, Object> kvp in keyValuesToSync )
				{
					SyncColumn( kvp.Key, dict, keyValuesToSync );
				}

				// LoginName is put back after _ModifyUserCore, so the in-memory user keeps the
				// name it had before the save.
				String tmp = user.LoginName;
				res.Add( _ModifyUserCore( user ) );
				user.LoginName = tmp;
			}
			catch( Exception ex )
			{
				res.Add( ex );
			}

			return res;
		}

		/// <summary>
		/// Turns account-damaged errors into synced = false and removes them from the result.
		/// Example: one vault mismatch gives synced = false and res has no errors left. An error of
		/// another type with no damaged error still sets synced = true, and that error stays in
		/// res.
		/// </summary>
		private static IResult CheckAreColumnsSynced( IIdentifier uid, out Boolean synced, params String[] keysToCheck )
		{
			synced = false;

			CResult res = EVRIVIKParamsValidator.Validate( FUsersResource.ARE_COLS_SYNCED,
													   new CParamValidator( "uid", uid, null, CIdentifier.Empty ) );
			if( res.Error ) { return res; }

			try
			{
				res.Append( CheckAreColumnsSynced( uid, keysToCheck ) );
				if( res.Error )
				{
					Exception[] errs = res.GetErrors( false, typeof( UsersAccountDamagedException ) );
					synced = errs.Length == 0;
					if( errs.Length != 0 )
					{ res.RemoveError( errs ); }
				}
				else { synced = true; }
			}
			catch( Exception ex )
			{
				res.Add( ex );
			}

			return res;
		}
		/// <summary>
		/// Resolves the login name to an id with _GetUserId, then checks that user against the
		/// default key set.
		/// </summary>
		private static IResult CheckAreColumnsSynced( String loginName, params String[] keysToCheck )
		{
			CResult res = EVRIVIKParamsValidator.Validate( FUsersResource.ARE_COLS_SYNCED );
			try
			{
				IIdentifier uid;
				res.Add( _GetUserId( loginName, true, out uid ) );
				if( res.Success )
				{
					res.Append( CheckAreColumnsSynced( uid ) );
				}
			}
			catch( Exception ex )
			{
				res.Add( ex );
			}
			return res;
		}
		/// <summary>
		/// Loads the user by id. A null user adds a not-found error, and any error stops the check
		/// before the vault is compared.
		/// </summary>
		internal static IResult CheckAreColumnsSynced( IIdentifier uid, params String[] keysToCheck )
		{
			CResult res = EVRIVIKParamsValidator.Validate( FUsersResource.ARE_COLS_SYNCED );

			IUser user;
			res.Add( _GetUser( uid, out user ) );

			if( user == null )
			{
				res.Add( new UsersUserNotFoundException( uid ) );
			}

			if( res.Error ) { return res; }

			return CheckAreColumnsSynced( user, keysToCheck );
		}
		/// <summary>
		/// Compares the user's current property values with the copies kept in the vault.
		/// Configuration data that is null or empty is reported as a damaged account at once. With
		/// no keysToCheck, a default list of ten keys is used.
		/// </summary>
		private static IResult CheckAreColumnsSynced( IUser user, params String[] keysToCheck )
		{
			CResult res = EVRIVIKParamsValidator.Validate( FUsersResource.ARE_COLS_SYNCED,
													   new CParamValidator( "uid", user, null, CIdentifier.Empty ) );
			if( res.Error ) { return res; }

			try
			{
				//First check if the data is there in the first place
				if( user.ConfigurationData == null || user.ConfigurationData.Count == 0 )
				{
					//throw where it gets detected that the two tables have sync issues
					res.Add( new UsersAccountDamagedException( user, FUsersResource.EX_USER_DATA_VAULT_DAMAGED, user.LoginName ) );
					return res;
				}

				//Next, check the consistency of the data - if the user gets refreshed, we won't have to do the sync again
				List<String> syncHereKeys = new List<String>();
				// Each key in the list is handled by the switch below only if it has a case.
				if( keysToCheck.Length == 0 )
				{
					syncHereKeys.Add( ID_KEY );
					syncHereKeys.Add( GUID_KEY );
					syncHereKeys.Add( LOGIN_KEY );
					syncHereKeys.Add( ACTIVE_FROM_KEY );
					syncHereKeys.Add( ACTIVE_TO_KEY );
					syncHereKeys.Add( DISABLED_KEY );
					syncHereKeys.Add( PWD_LAST_CHANGE_KEY );
					syncHereKeys.Add( PWD_SHADOW_KEY );
					syncHereKeys.Add( AUTHENTICATION_KEY );
					syncHereKeys.Add( DOMAIN_SID_KEY);
				}
				else
				{
					syncHereKeys.AddRange( keysToCheck );
				}

				// Keys whose vault entry is missing are gathered here with their current values by
				// CheckKeySync. A missing entry is only a warning, while a differing value is an
				// error.
				Dictionary<String, Object> keyValuesToSync = new Dictionary<String, Object>();

				foreach( String k in syncHereKeys )
				{
					switch( k )
					{
						case GUID_KEY:
							// The vault is compared with the Guid part of the user id, not the
							// whole identifier.
							CheckKeySync( FUsersResource.TXT_GUID, k, user, user.Id.GuidId, ref res, ref keyValuesToSync );
							break;
						case LOGIN_KEY:
							CheckKeySync( FUsersResource.TXT_LOGIN, k, user, user.LoginName, ref res, ref keyValuesToSync );
							break;
						case ACTIVE_FROM_KEY:
							CheckKeySync( FUsersResource.TXT_DATE_FROM, k, user, user.ActiveFrom, ref res, ref keyValuesToSync );
							break;
						case ACTIVE_TO_KEY:
							CheckKeySync( FUsersResource.TXT_DATE_TO, k, user, user.ActiveTo, ref res, ref keyValuesToSync );
							break;
						case DISABLED_KEY:
							CheckKeySync( FUsersResource.TXT_DISABLED, k, user, user.Disabled, ref res, ref keyValuesToSync );
							break;
						case PWD_LAST_CHANGE_KEY:
							CheckKeySync( FUsersResource.TXT_PWD_LAST_CHANGED, k, user, user.PasswordLastChanged, ref res, ref keyValuesToSync );
							break;
						case PWD_SHADOW_KEY:
							CheckKeySync( FUsersResource.TXT_PWD_SHADOW, k, user, user.Password, ref res, ref keyValuesToSync );
							break;
						case AUTHENTICATION_KEY:
							CheckKeySync( FUsersResource.TXT_AUTHENTICATION, k, user, user.Authentication, ref res, ref keyValuesToSync );
							break;
						// ID_KEY is in the default list but is never compared.
						case ID_KEY:
							//No reaction here
							break;
					}
				}
			}
			catch( Exception ex )
			{
				res.Add( ex );
			}

			return res;
		}
		/// <summary>
		/// Failures are appended to res. On success, only a "shadow not exists" warning matters: it
		/// records the key with its current value. Other warnings are not passed on. A duplicate
		/// key in the check list makes Dictionary.Add throw ArgumentException, which the caller's
		/// catch turns into an error.
		/// </summary>
		private static void CheckKeySync( String friendlyName, String k, IUser user, Object referenceValue, ref CResult res, ref Dictionary<String, Object> keysToRecreate )
		{
			IResult subResult = CheckIsColumnSynced( friendlyName, k, user, referenceValue );
			if( !subResult.Success )
			{
				res.Append( subResult );
			}
			else
			{
				if( subResult.HasWarnings( false, typeof( UsersSyncShadowNotExistsWarning ) ) )
				{
					keysToRecreate.Add( k, referenceValue );
				}
			}
		}
		/// <summary>
		/// Returns an error when the vault holds the key with a different value. It returns a
		/// "shadow not exists" warning when the vault, or the key inside it, is missing. A vault
		/// that is not a Dictionary&lt;String, Object&gt; is treated as missing here, not as
		/// damaged.
		/// </summary>
		private static IResult CheckIsColumnSynced( String friendlyName, String key, IUser user, Object referenceValue )
		{
			CResult res = EVRIVIKParamsValidator.Validate( FUsersResource.IS_COL_SYNCED,
													   new CParamValidator( "friendlyName", friendlyName, null, String.Empty ),
													   new CParamValidator( "key", key, null, String.Empty ),
													   new CParamValidator( "user", user, null ),
													   new CParamValidator( "referenceValue", referenceValue, null ) );
			if( res.Error ) { return res; }

			try
			{
				Dictionary<String, Object> userConfData = user.ConfigurationData;
				if( userConfData.ContainsKey( SHADOW_VAULT_KEY ) )
				{
					Dictionary<String, Object> dict = userConfData[ SHADOW_VAULT_KEY ] as Dictionary<String, Object>;
					if( dict != null && dict.ContainsKey( key ) )
					{
						// Object.Equals on boxed values also compares their types. A boxed Int32 5
						// against a stored Int64 5 is unequal and is reported as a violation.
						if( !referenceValue.Equals( dict[ key ] ) )
						{
							Exception ex = new UsersAccountDamagedException( user, FUsersResource.EX_USER_DATA_VAULT_VIOLATION, friendlyName, user.LoginName );
							res.Add( ex );
							res.AddInfo( ex.Message );
						}
					}
					else
					{
						res.Add( new UsersSyncShadowNotExistsWarning( key, user ) );
					}
				}
				else
				{
					res.Add( new UsersSyncShadowNotExistsWarning( key, user ) );
				}
			}
			catch( Exception ex )
			{
				res.Add( ex );
			}

			return res;
		}

		/// <summary>
		/// Returns true only when the vault exists and contains the key. If the vault entry is not
		/// a Dictionary&lt;String, Object&gt;, the as-cast gives null and ContainsKey throws
		/// NullReferenceException.
		/// </summary>
		private static bool HasUserTheKey( IUser user, string key )
		{
			var userConfData = user.ConfigurationData;

			return ( userConfData.ContainsKey( SHADOW_VAULT_KEY ) && 
				   ( userConfData[ SHADOW_VAULT_KEY ] as Dictionary<String, Object> ).ContainsKey( key ) );
		}

		/// <summary>
		/// Returns a new CPasswordPolicy built from the shared static passwordPolicy field.
		/// </summary>
		public static IResult GetPasswordPolicy(
			out IPasswordPolicy policy )
		{
			policy = null;
			CResult res = EVRIVIKParamsValidator.Validate( FUsersResource.GET_PWD_POLICY );
			if( res.Error )
			{
				return res;
			}
			try
			{
				policy = new CPasswordPolicy( passwordPolicy );
			}
			catch( Exception ex )
			{
				res.Add( ex );
			}

			return res;
		}

		/// <summary>
		/// Replaces the shared static policy for every later caller, using a new CPasswordPolicy
		/// built from the argument.
		/// </summary>
		public static IResult SetPasswordPolicy(
			IPasswordPolicy policy )
		{
			CResult res = EVRIVIKParamsValidator.Validate( FUsersResource.SET_PWD_POLICY,
													   new CParamValidator( "policy", policy, null ) );
			if( res.Error )
			{
				return res;
			}
			try
			{
				passwordPolicy = new CPasswordPolicy( policy );
			}
			catch( Exception ex )
			{
				res.Add( ex );
			}

			return res;
		}

		/// <summary>
		/// Builds one "- " line per requirement and puts the PasswordNeeds header in front. With no
		/// lines at all it returns PasswordNoNeeds. Example: a length constraint 8..20 plus a
		/// strength constraint with only Digits set gives two lines. Types are compared exactly, so
		/// a subclass of a known constraint adds no line.
		/// </summary>
		public static IResult GetPasswordPolicyNeedsMessage(out String message)
		{
			CResult res = new CResult("Pobieranie wymagań aktualnej polityki haseł");
			message = "";
			IPasswordPolicy policy;
			res.Check(GetPasswordPolicy(out policy));
			if (res.Error)
			{
				return res;
			}

			foreach (var c in policy.PolicyConstraints)
			{
				Type t = c.GetType();

				if (t == typeof(CPasswordPolicyLengthConstraint))
				{
					var cc = c as CPasswordPolicyLengthConstraint;
					if (cc != null)
						message += "\n- " + EVRIVIKUtility.FormatString(Resource.PasswordNeedsLength, cc.Min, cc.Max);
				}
				if (t == typeof(CPasswordPolicyHistoryConstraint))
				{
					var cc = c as CPasswordPolicyHistoryConstraint;

					if (cc != null)
						message += "\n- " + EVRIVIKUtility.FormatString(Resource.PasswordNeedsHistory, cc.MaxRememberedPasswords);
				}
				if (t == typeof(CPasswordPolicyPasswordTooOldConstraint))
				{
					var cc = c as CPasswordPolicyPasswordTooOldConstraint;
					if (cc != null)
						message += "\n- " + EVRIVIKUtility.FormatString(Resource.PasswordNeedTooOld, cc.MaxAge.Days);
				}
				if (t == typeof(CPasswordPolicyStrengthConstraint))
				{
					var cc = c as CPasswordPolicyStrengthConstraint;
					if (cc != null)
					{
						if (cc.Letters)
							message += "\n- " + Resource.PasswordNeedsLetters;
						if (cc.Digits)
							message += "\n- " + Resource.PasswordNeedsDigits;
						if (cc.Specials)
							message += "\n- " + Resource.PasswordNeedsSpecials;
						if (cc.MixedCase)
							message += "\n- " + Resource.PasswordNeedsMixedCase;
					}
				}
			}
			if (message.Length == 0)
				message = Resource.PasswordNoNeeds;
			else
				message = Resource.PasswordNeeds + "\n" + message;

			return res;
		}

		/// <summary>
		/// Handlers are stored in SessionData, not in a delegate field. Adding the same delegate
		/// twice keeps one entry, and removing one that is absent does nothing.
		/// </summary>
		public static event PasswordPolicyViolationEventHandler PasswordPolicyViolation
		{
			add
			{
				if( !SessionData.PasswordPolicyViolationHandlers.Contains( value ) )
				{
					SessionData.PasswordPolicyViolationHandlers.Add( value );
				}
			}
			remove
			{
				if( SessionData.PasswordPolicyViolationHandlers.Contains( value ) )
				{
					SessionData.PasswordPolicyViolationHandlers.Remove( value );
				}
			}
		}

		/// <summary>
		/// Each handler gets new event args with Cancel already set if an earlier handler
		/// cancelled. The method returns true only if no handler cancelled and the last handler
		/// that ran without cancelling came after any handler that threw. Traces: OK, throws, OK
		/// gives true; OK, cancels, OK gives false; OK, throws gives false; no handlers gives
		/// false.
		/// </summary>
		private static Boolean OnPasswordPolicyViolation( IIdentifier userID, IResult reason )
		{
			if( SessionData.PasswordPolicyViolationHandlers.Count == 0 )
			{
				return false;
			}
			Boolean cancelled = false;
			Boolean anyHandlerAlreadyOK = false;
			foreach( PasswordPolicyViolationEventHandler handler in SessionData.PasswordPolicyViolationHandlers )
			{
				PasswordPolicyViolationEventArgs e = new PasswordPolicyViolationEventArgs( userID, reason );
				e.Cancel = cancelled;

				try
				{
					handler( null, e );
					if( e.Cancel )
					{
						cancelled = true;
						anyHandlerAlreadyOK = false;
					}
					else if( !cancelled )
					{
						anyHandlerAlreadyOK = true;
					}
				}
				catch { anyHandlerAlreadyOK = false; }
			}
			return anyHandlerAlreadyOK;
		}

		/// <summary>
		/// Resolves the id from the name, loads the user, decrypts the stored password with
		/// PASSWORD_KEY and validates it against the current policy. A violation is accepted if a
		/// handler approves it. If none does and the policy result holds a login-abort exception,
		/// the violation, a change-required info and a canceled exception are added. Other
		/// violations leave res successful.
		/// </summary>
		public static IResult ValidatePassword( String userName )
		{
			CResult res = new CResult( "Walidacja hasła" );
			try
			{
				using( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
				{
					IUser user;
					IIdentifier userId;
					res.Check( GetUser( userName, out userId ) );
					// !res relies on CResult's conversion to a boolean; false means the step
					// failed and its result is returned as is.
					if( !res )
					{
						return res;
					}
					res.Check( GetUser( userId, out user ) );
					if( !res )
					{
						return res;
					}
					if( user != null )
					{
						CUserPassword cup = new CUserPassword( user.Password, true, user.PasswordLastChanged );
						cup.Key = user.ConfigurationData[ FUsers.PASSWORD_KEY ] as Byte[];
						cup.Decrypt();

						IPasswordPolicy policy;
						res.Check( GetPasswordPolicy( out policy ) );
						if( !res )
						{
							return res;
						}

						IResult policyResult = policy.Validate( cup, user );
						if( policyResult.Error )
						{
							if( !OnPasswordPolicyViolation( user.Id, policyResult ) )
							{
								if( policyResult.HasErrors( false, typeof( PasswordPolicyCausedLoginAbortException ) ) )
								{
									res.Check( policyResult );
									res.AddInfo( Resource.PWD_REQ_CHANGE );
									res.Add( new ChangingPasswordCanceledException() );
								}
							}
						}
					}
				}
			}
			catch( Exception ex )
			{
				res.Add( ex );
			}
			return res;
		}

		public static IResult ReplicateEx(out IReplicationExecuteInfo execInfo)
		{
			execInfo = null;
			return new CResult("FUsers.ReplicateEx", new Exception[] { new EVRIVIKNotImplementedException() });
		}
	}
}
