/*
 * Saves, reads and verifies user accounts. SaveUser looks a user up by identifier. A stored user
 * goes through _ModifyUserCore, which rewrites the stored row inside a transaction, and then
 * _SyncColumns pushes key fields into the synced columns. An unknown user goes to _AddUser. The
 * SyncRead, SyncSave and Save overloads funnel into GetUser and SaveUser. Login checks go through
 * TryUser, which reads the account with a direct SQL query, unpacks its configuration data and
 * compares passwords, falling back to the token that GetUserToken keeps in the shared
 * userTokenData field.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.StructTree;
using Lorvomex.Common.Application;
using PrilaDex.Tools;

namespace Lorvomex.Common.Users
{
	/// <summary>
	/// Fasada biblioteki użytkowników.
	/// </summary>
	public static partial class FUsers
	{
		#region USER CHANGES

		/// <summary>
		/// DO NOT USE THIS on CLIENT side! Modify user
		/// </summary>
		/// <param name="user">user data object</param>
		/// <param name="originalUser">original user</param>
		/// <returns>Rezultat operacji</returns>
		private static IResult _ModifyUserCore(IUser user, out IUser originalUser)
		{
			// originalUser stays null on every early return, so callers should read it only after
			// a successful result.
			originalUser = null;
			// The first validation only checks that user is present; the second one dereferences
			// user.Id and user.LoginName, so it must not run when this one fails.
			CResult result = EVRIVIKParamsValidator.Validate(FUsersResource.MODIFY_USER,
				new CParamValidator("user", user));

			if (!result.Success)
			{
				return result;
			}

			// result is reassigned here rather than merged; this is reached only after the first
			// validation succeeded.
			result = EVRIVIKParamsValidator.Validate(FUsersResource.MODIFY_USER,
				new CParamValidator("user.Id", user.Id, null, CIdentifier.Empty),
				new CParamValidator("user.LoginName", user.LoginName, !string.IsNullOrEmpty(user.LoginName)),
				new CParamValidator("user.Description", user.Description)
				);

			//inicjalizacja modułu
			result.Check(Initialize());

			if (result.Error)
			{
				return result;
			}

			try
			{
				// Reading, modifying and saving the row all happen inside one TransScope. Any
				// return before trans.Complete() leaves the scope without completing it.
				using (new PerformanceMeterScope("FUsers._ModifyUserCore(IUser user)", string.Format("User.LoginName={0}", user.LoginName)))
				using (TransScope trans = new TransScope())
				{
					//szukamy użytkownika o zadanym guidzie
					DSUsers.UsersDataTable users = new DSUsers.UsersDataTable();

					// The read matches the row by the integer id or the GUID of user.Id, using the
					// table's IdColumn and GuidColumn.
					if (!(bool)result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(users,
						DALMaker.MakeIdentifierCondition(user.Id, users.IdColumn, users.GuidColumn)))))
					{
						return result;
					}

					// With no matching row the user is reported as not found, and the transaction
					// is not completed.
					if (users.Rows.Count > 0)
					{
						DSUsers.UsersRow userRow = (DSUsers.UsersRow)users.Rows[0];

						// This snapshot is taken before any field is changed; SaveUser passes it
						// as the old value in UserChangedEventArgs.
						originalUser = new CUser(userRow);

						// An empty LoginName means keep the stored login. Changing the login
						// requires the admin role.
						if (user.LoginName != string.Empty && userRow.LoginName != user.LoginName)
						{
							result.Check(FRoles.HasAdminRole());

							if (!result.Success)
							{
								return result;
							}

							// Example: new "DOMB\john" with stored "DOMA\jan" gives "DOMB\jan"
							// plus a domain-only warning. If either name is not exactly
							// "domain\name", for example "john", the stored login is kept and
							// UsersLoginNotChangedWarning is added.
							string[] newLoginNameParts = user.LoginName.Split('\\');
							string[] currentLoginNameParts = userRow.LoginName.Split('\\');

							//czy możemy zmienić nazwę? - ta sama domena
							if (newLoginNameParts.Length == 2 && currentLoginNameParts.Length == 2)
							{
								userRow.LoginName = string.Concat(newLoginNameParts[0], @"\", currentLoginNameParts[1]);

								if (newLoginNameParts[1] != currentLoginNameParts[1])
								{
									result.Add(new UsersLoginOnlyDomainChangedWarning(user.Id));
								}
							}
							else
							{
								//nie, oddajemy bezczelnie stary login
								result.Add(new UsersLoginNotChangedWarning(user.Id));
							}

							// The login actually stored is written back into the caller's object,
							// so the caller and the later _SyncColumns see the same name.
							user.LoginName = userRow.LoginName;
						}

						// These fields are copied from the caller's object unconditionally,
						// overwriting whatever the row held.
						userRow.Description = user.Description;
						userRow.Disabled = user.Disabled;
						userRow.Authentication = (short)user.Authentication;
						userRow.ActiveFrom = user.ActiveFrom;
						userRow.ActiveTo = user.ActiveTo;

						// A null or empty UserType is stored as a database null, not as an empty
						// string.
						if (string.IsNullOrEmpty(user.UserType))
						{
							userRow.SetUserTypeNull();
						}
						else
						{
							userRow.UserType = user.UserType;
						}

						userRow.Hidden = user.Hidden;

						// A null ConfigurationData clears the stored config column in the else
						// branch.
						if (user.ConfigurationData != null)
						{
							// The stored password may have changed after the caller loaded its
							// copy. Saving that copy would overwrite the newer password. Instead,
							// the stored password, its date, key, history and shadow value are
							// copied into the caller's object and configuration first.
							if (userRow.PwdLastChange > user.PasswordLastChanged)
							{
								CUser cUser = (CUser)user;

								cUser.PasswordLastChanged = userRow.PwdLastChange;
								cUser.Password = userRow.LoginPwd;

								// These values come from the stored row and from the original
								// user's configuration; the history entry is added only when the
								// original configuration has one.
								var passwordColumnsSyncData = new Dictionary<string, object>();
								passwordColumnsSyncData.Add(PWD_LAST_CHANGE_KEY, userRow.PwdLastChange);
								passwordColumnsSyncData.Add(PASSWORD_KEY, originalUser.ConfigurationData[PASSWORD_KEY] as byte[]);
								if (originalUser.ConfigurationData.ContainsKey(PASSWORD_HISTORY_LIST))
								{
									passwordColumnsSyncData.Add(PASSWORD_HISTORY_LIST, originalUser.ConfigurationData[PASSWORD_HISTORY_LIST]);
								}
								passwordColumnsSyncData.Add(PWD_SHADOW_KEY, userRow.LoginPwd);

								// update config, so PrepareUserConfigurationData can save new values for PWD_LAST_CHANGE_KEY & PASSWORD_KEY
								SyncColumn(PWD_LAST_CHANGE_KEY, user.ConfigurationData, passwordColumnsSyncData);
								SyncColumn(PASSWORD_KEY, user.ConfigurationData, passwordColumnsSyncData);
								SyncColumn(PASSWORD_HISTORY_LIST, user.ConfigurationData, passwordColumnsSyncData);
								SyncColumn(PWD_SHADOW_KEY, user.ConfigurationData, passwordColumnsSyncData);

								// sync the shadow vault
								if (user.ConfigurationData.ContainsKey(SHADOW_VAULT_KEY))
								{
									// The shadow vault is a nested dictionary under
									// SHADOW_VAULT_KEY, and the same four keys are synchronised
									// into it.
									Dictionary<string, object> shadowVaultConfig = user.ConfigurationData[SHADOW_VAULT_KEY] as Dictionary<string, object>;
									SyncColumn(PWD_LAST_CHANGE_KEY, shadowVaultConfig, passwordColumnsSyncData);
									SyncColumn(PASSWORD_KEY, shadowVaultConfig, passwordColumnsSyncData);
									SyncColumn(PASSWORD_HISTORY_LIST, shadowVaultConfig, passwordColumnsSyncData);
									SyncColumn(PWD_SHADOW_KEY, shadowVaultConfig, passwordColumnsSyncData);
								}
							}
							byte[] configData;

							// The configuration is packed into bytes using the id, the GUID and
							// the login stored in the row, which may differ from the caller's
							// input after the domain adjustment above. If packing fails, the
							// method returns before saving.
							result.Add(PrepareUserConfigurationData(user.Id.IntId, user.Id.GuidId, userRow.LoginName, out configData, user.ConfigurationData));

							if (!result.Success)
							{
								return result;
							}

							userRow.ConfigData = configData;
						}
						else
						{
							userRow.SetConfigDataNull();
						}

						// The save command writes the modified table back through the DAL. Its
						// result decides at the next check whether the transaction completes.
						result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", users)));
					}
					else
					{
						result.Add(new UsersUserNotFoundException(user.Id));
					}

					// The transaction is completed only when the accumulated result is successful.
					if (result.Success)
					{
						trans.Complete();
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are recorded in the result, so this method reports failures through
				// its return value.
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Modyfikuje użytkownika.
		/// </summary>
		/// <param name="userId">Identyfikator użytkownika.</param>
		/// <param name="description">Opis użytkownika.</param>
		/// <param name="disabled">Czy użytkownik jest zablokowany.</param>
		/// <param name="authMode">Tryb autentyfikacji.</param>
		/// <param name="activeFrom">Data archiwizacji użytkownika.</param>
		/// <param name="activeTo">Data aktywacji użytkownika.</param>
		/// <param name="configData">Dane konfiguracyjne użytkownika.</param>
		/// <returns>Rezultat operacji.</returns>
		[Obsolete("Używaj metody IResult SaveUser(IUser user)"), ObsoleteFrom("12.0.2.0")]
		public static IResult ModifyUser(IIdentifier userId, string description, bool disabled, UserAuthenticationMode authMode, DateTime activeFrom, DateTime activeTo, Dictionary<string, object> configData)
		{
			// The admin role is checked before the parameters are validated.
			IResult result = FRoles.HasAdminRole();

			if (!result.Success)
			{
				return result;
			}

			CResult cResult = EVRIVIKParamsValidator.Validate(FUsersResource.MODIFY_USER,
				new CParamValidator("userId", userId, null, CIdentifier.Empty));

			if (cResult.Error)
			{
				return cResult;
			}

			//inicjalizacja modułu
			cResult.Check(Initialize());

			// Column synchronisation is checked before any change is made; a failure there stops
			// the modification.
			cResult.Check(CheckAreColumnsSynced(userId));

			if (!cResult.Success)
			{
				return cResult;
			}

			try
			{
				// The lock is held across the cancel check, the transaction and the change event.
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// CanChangeUser gives listeners a chance to veto the modification before
					// anything is written.
					cResult.Check(CanChangeUser(new CancelUserChangingEventArgs(userId, DataChangeType.Modify)));

					if (!cResult.Success)
					{
						return cResult;
					}

					using (TransScope trans = new TransScope())
					{
						// loginName is passed by ref to _ModifyUser and is not used afterwards.
						string loginName = string.Empty;

						cResult.Append(_ModifyUser(userId, ref loginName, description, disabled, authMode, activeFrom, activeTo, configData));

						if (!cResult.Success)
						{
							return cResult;
						}

						// These four values are pushed into the synced columns. SyncColumns also
						// returns the modified user, which is passed to the change event.
						Dictionary<string, object> globalData = new Dictionary<string, object>();

						globalData.Add(ACTIVE_FROM_KEY, activeFrom);
						globalData.Add(ACTIVE_TO_KEY, activeTo);
						globalData.Add(DISABLED_KEY, disabled);
						globalData.Add(AUTHENTICATION_KEY, authMode);

						IUser modifiedUser;

						cResult.Add(SyncColumns(userId, globalData, out modifiedUser));

						if (cResult.Success)
						{
							// The event is raised only after the transaction is completed, and its
							// original user is null.
							trans.Complete();

							InvokeUserChanged(new UserChangedEventArgs(null, modifiedUser, DataChangeType.Modify));
						}
					}
				}
			}
			catch (Exception ex)
			{
				cResult.Add(ex);
			}

			return cResult;
		}
		#endregion

		#region FUNKCJE OBSŁUGUJĄCE SYNCHRONIZACJĘ

		/// <summary>
		/// Synchronizuje wiersz w tabelie użytkowników z repozytorium.
		/// </summary>
		/// <param name="userRow">Dane użytkownika do synchronizacji.</param>
		/// <returns>Rezultat operacji.</returns>
		[Obsolete("Używaj metody GetUser( IIdentifier userId, out IUser user )"), ObsoleteFrom("12.0.2.0")]
		public static IResult SyncRead(DSUsers.UsersRow userRow)
		{
			// The explicit null check comes first because the validation message below formats
			// userRow.Id.
			if (userRow == null)
			{
				return new CResult(FUsersResource.NULL_PARAM);
			}

			// The second validator passes only when the row's Id and Guid do not form
			// CIdentifier.Empty.
			CResult result = EVRIVIKParamsValidator.Validate(
				EVRIVIKUtility.FormatString(FUsersResource.SYNC_READ, userRow.Id),
				new CParamValidator("userRow", userRow),
				new CParamValidator("userRow2", userRow, new CIdentifier(userRow.Id, userRow.Guid) != CIdentifier.Empty));

			if (result.Error)
			{
				return result;
			}

			result.Check(Initialize());

			result.Check(CheckAreColumnsSynced(new CIdentifier(userRow.Id, userRow.Guid)));

			if (result.Error)
			{
				return result;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DSUsers.UsersRow modifiedUserRow;
					CIdentifier userId = new CIdentifier(userRow.Id, userRow.Guid);

					// GetUser may succeed and still return no row; that case becomes
					// UsersUserNotFoundException.
					result.Add(GetUser(userId, out modifiedUserRow));

					if (result.Success)
					{
						if (modifiedUserRow != null)
						{
							// Copying ItemArray overwrites every column of the caller's row in
							// place.
							userRow.ItemArray = modifiedUserRow.ItemArray;
						}
						else
						{
							result.Add(new UsersUserNotFoundException(userId));
						}
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Synchronizuje wiersz w tabelie użytkowników z repozytorium.
		/// </summary>
		/// <param name="user">User passed as parameter.</param>
		/// <returns>Rezultat operacji.</returns>
		[Obsolete("Używaj metody GetUser( IIdentifier userId, out IUser user )"), ObsoleteFrom("12.0.2.0")]
		public static IResult SyncRead(IUser user)
		{
			if (user == null)
			{
				return new CResult(FUsersResource.NULL_PARAM);
			}

			CResult result = EVRIVIKParamsValidator.Validate(
				EVRIVIKUtility.FormatString(FUsersResource.SYNC_READ, user.Id),
				new CParamValidator("user", user),
				new CParamValidator("user2", user, user != null && !user.Id.Equals(CIdentifier.Empty))
			);

			if (result.Error)
			{
				return result;
			}

			result.Check(Initialize());

			result.Check(CheckAreColumnsSynced(user.Id));

			if (result.Error)
			{
				return result;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// A temporary row carrying only Id and Guid lets the row overload do the
					// lookup. Its columns are then copied onto the user object by property name.
					DSUsers.UsersDataTable users = new DSUsers.UsersDataTable();
					DSUsers.UsersRow userRow = users.NewUsersRow();

					userRow.Id = user.Id.IntId;
					userRow.Guid = user.Id.GuidId;

					result.Add(SyncRead(userRow));

					if (result.Success)
					{
						Dictionary<string, object> configData;

						// The result of unpacking the config is added, but the property copy below
						// still runs whatever that result is.
						result.Add(FConfig.UnPrepareConfigurationData(userRow.Id, userRow.Guid, userRow.LoginName, userRow.ConfigData, out configData));

						result.Add(EVRIVIKPropertyBinder.TrySetValue(user,
							new KeyValuePair<string, object>("LoginName", userRow.LoginName),
							new KeyValuePair<string, object>("Description", userRow.Description),
							new KeyValuePair<string, object>("Password", userRow.LoginPwd),
							new KeyValuePair<string, object>("PasswordLastChanged", userRow.PwdLastChange),
							new KeyValuePair<string, object>("Disabled", userRow.Disabled),
							new KeyValuePair<string, object>("Authentication", userRow.Authentication),
							new KeyValuePair<string, object>("ActiveFrom", userRow.ActiveFrom),
							new KeyValuePair<string, object>("ActiveTo", userRow.ActiveTo),
							new KeyValuePair<string, object>("ConfigurationData", configData)
							));
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Synchronizuje wiersz w tabelie użytkowników z repozytorium.
		/// </summary>
		/// <param name="userRow">Dane użytkownika do synchronizacji.</param>
		/// <returns>Rezultat operacji.</returns>
		[Obsolete("Używaj metody IResult SaveUser(IUser user)"), ObsoleteFrom("12.0.2.0")]
		public static IResult SyncSave(DSUsers.UsersRow userRow)
		{
			// The row is validated and the module initialised before anything is read.
			CResult result = EVRIVIKParamsValidator.Validate("SyncSave", new CParamValidator("userRow", userRow));

			result.Check(Initialize());

			if (result.Error)
			{
				return result;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// The row is wrapped in a CUser and saved through SaveUser. Values that saving
					// may change, such as a new id and GUID after an add or an adjusted login, are
					// then copied back into the row.
					CUser user = new CUser(userRow);

					result.Add(SyncSave(user));

					if (!result.Success)
					{
						return result;
					}

					userRow.Id = user.Id.IntId;
					userRow.Guid = user.Id.GuidId;
					userRow.LoginName = user.LoginName;
					userRow.ActiveFrom = user.ActiveFrom;
					userRow.ActiveTo = user.ActiveTo;
					userRow.Authentication = (short)user.Authentication;

					byte[] configData;

					// The configuration is packed again from the saved user's data before being
					// stored in the row.
					result.Add(FConfig.PrepareConfigurationData(user.Id.IntId, user.Id.GuidId, user.LoginName, out configData, user.ConfigurationData));

					if (!result.Success)
					{
						return result;
					}

					userRow.ConfigData = configData;
					userRow.Description = user.Description;
					userRow.Disabled = user.Disabled;
					userRow.LoginPwd = user.Password;
					userRow.UserType = user.UserType;
					userRow.Hidden = user.Hidden;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Synchronizuje obiekt użytkownika z repozytorium.
		/// </summary>
		/// <param name="user">Użytkownik do synchronizacji.</param>
		/// <returns>Rezultat operacji.</returns>
		[Obsolete("Używaj metody IResult SaveUser(IUser user)"), ObsoleteFrom("12.0.2.0")]
		public static IResult SyncSave(IUser user)
		{
			return SaveUser(user);
		}

		/// <summary>
		/// Dodaje lub modyfikuje użytkownika.
		/// </summary>
		/// <param name="user">Dane użytkownika.</param>
		/// <returns>Rezultat operacji.</returns>
		[Obsolete("Używaj metody IResult SaveUser(IUser user)"), ObsoleteFrom("12.0.39.0")]
		public static IResult Save(IUser user)
		{
			return SaveUser(user);
		}

		/// <summary>
		/// Dodaje lub modyfikuje użytkownika.
		/// </summary>
		/// <param name="user">Dane użytkownika.</param>
		/// <returns>Rezultat operacji.</returns>
		public static IResult SaveUser(IUser user)
		{
			// The null check comes before the result is built, because its message formats
			// user.Id.
			if (user == null)
			{
				return new CResult(FUsersResource.NULL_PARAM);
			}

			CResult result = new CResult(EVRIVIKUtility.FormatString(FUsersResource.SYNC_SAVE, user.Id));

			using (new PerformanceMeterScope("FUsers.SaveUser(IUser user)", string.Format("User.LoginName={0}", user.LoginName)))
			{
				result.Check(Initialize());

				if (result.Error)
				{
					return result;
				}

				try
				{
					using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
					{
						bool foundUser = false;

						//jeżeli id jest dostępne, szukaj użytkownika w bazie
						if (!CIdentifier.IsNullOrEmpty(user.Id))
						{
							DSUsers.UsersDataTable usersTable = new DSUsers.UsersDataTable();

							result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(usersTable,
								DALMaker.MakeIdentifierCondition(user.Id, usersTable.IdColumn, usersTable.GuidColumn))));

							if (result.Success)
							{
								if (usersTable.Rows.Count > 0)
								{
									foundUser = true;
								}
							}
							else
							{
								// A failed read stops the save; it does not fall through to adding
								// a new user.
								return result;
							}
						}

						//aktualizujemy rolę lub dodajemy nową
						if (foundUser)
						{
							// Listeners may cancel the modification through CanChangeUser before
							// _ModifyUserCore runs.
							if (!(bool)result.Check(CanChangeUser(new CancelUserChangingEventArgs(user, DataChangeType.Modify))))
							{
								return result;
							}

							IUser originalUser = null;

							result.Add(_ModifyUserCore(user, out originalUser));

							if (result.Success)
							{
								// The synced columns are updated, and the change event is raised
								// with old and new user, only after the row was saved.
								_SyncColumns(user);
								result.Check(InvokeUserChanged(new UserChangedEventArgs(originalUser, user, DataChangeType.Modify)));
							}
						}
						else
						{
							// A user not found by identifier is added, after the same cancel check
							// with DataChangeType.Add.
							if (!(bool)result.Check(CanChangeUser(new CancelUserChangingEventArgs(user, DataChangeType.Add))))
							{
								return result;
							}

							// The add path raises no change event in this method.
							result.Add(_AddUser(user));
						}
					}
				}
				catch (Exception ex)
				{
					result.Add(ex);
				}
			}

			return result;
		}

		/// <summary>
		/// Imports the user.
		/// </summary>
		/// <param name="user">Dane użytkownika.</param>
		/// <returns>Rezultat operacji.</returns>
		public static IResult ImportUser(IUser user)
		{
			if (user == null)
			{
				return new CResult(FUsersResource.NULL_PARAM);
			}

			// Unlike SaveUser, an already stored user is left untouched. In that case the returned
			// result carries only the lookup outcome.
			CResult result = new CResult(EVRIVIKUtility.FormatString("Import obiektu użytkownika", user.Id));

			result.Check(Initialize());

			if (result.Error)
			{
				return result;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					bool foundUser = false;

					//jeżeli id jest dostępne, szukaj użytkownika w bazie
					if (!CIdentifier.IsNullOrEmpty(user.Id))
					{
						DSUsers.UsersDataTable usersTable = new DSUsers.UsersDataTable();

						result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(usersTable,
							DALMaker.MakeIdentifierCondition(user.Id, usersTable.IdColumn, usersTable.GuidColumn))));

						if (result.Success)
						{

							if (usersTable.Rows.Count > 0)
							{
								foundUser = true;
							}
						}
						else
						{
							return result;
						}
					}

					//aktualizujemy rolę lub dodajemy nową
					if (!foundUser)
					{
						if (!(bool)result.Check(CanChangeUser(new CancelUserChangingEventArgs(user, DataChangeType.Add))))
						{
							return result;
						}

						result.Add(_ImportUser(user));
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		private static void _SyncColumns(IUser user)
		{
			// Seven fields, including the GUID, the login and the domain SID, are sent to
			// SyncColumns. Its result goes to EVRIVIKUtility.Verify instead of back to SaveUser.
			Dictionary<string, object> globalData = new Dictionary<string, object>();

			globalData.Add(GUID_KEY, user.Id.GuidId);
			globalData.Add(LOGIN_KEY, user.LoginName);
			globalData.Add(ACTIVE_FROM_KEY, user.ActiveFrom);
			globalData.Add(ACTIVE_TO_KEY, user.ActiveTo);
			globalData.Add(AUTHENTICATION_KEY, user.Authentication);
			globalData.Add(DISABLED_KEY, user.Disabled);
			globalData.Add(DOMAIN_SID_KEY, user.DomainSid);

			// The result is not returned to the caller; it is passed to EVRIVIKUtility.Verify.
			EVRIVIKUtility.Verify(SyncColumns(user.Id, globalData));
		}
		#endregion

		#region AUTHENTICATE USER & PERMISSIONS

		/// <summary>
		/// Funkcja odpowiedzialna za sprawdzenie tylko uprawnień uzytkownika
		/// </summary>
		/// <param name="login"></param>
		/// <param name="password"></param>
		/// <param name="integrated"></param>
		/// <param name="operations_shortcuts"></param>
		/// <param name="authenticated"></param>
		/// <param name="permitted"></param>
		/// <returns></returns>
		public static IResult PeekUser(string login, IUserPassword password, bool integrated, IList<string> operations_shortcuts, out bool authenticated, out bool permitted)
		{
			authenticated = false;
			permitted = false;

			// The login is validated against string.Empty and the password for presence before
			// anything else runs.
			CResult result = EVRIVIKParamsValidator.Validate("PeekUser",
										  new CParamValidator("login", login, null, string.Empty),
										  new CParamValidator("password", password));

			if (result.Error)
			{
				return result;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IIdentifier userID = null;
					// The user id is looked up only when the credentials pass. authenticated is
					// true only when both steps succeed.
					if (result.Check(_TryUser(login, password, null, integrated)).Success)
					{
						result.Add(_GetUserId(login, true, out userID));
					}
					authenticated = result.Success;

					if (!authenticated)
					{
						return result;
					}

					List<IOperation> operations = new List<IOperation>();
					// Each shortcut becomes an operation using the same string for both
					// constructor arguments. A null list throws inside the try, and the exception
					// ends up in result.
					foreach (string item in operations_shortcuts)
					{
						operations.Add(new COperation(item, item));
					}

					IList<IOperation> opNotFounded = null;
					if (!(result.Check(FOPermissions._VerifyAccess(userID, operations, out opNotFounded)).Success))
					{
						return result;
					}

					permitted = (opNotFounded != null) && (operations.Count == opNotFounded.Count);
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}
		#endregion

		#region FUNKCJE OBSŁUGUJĄCE AUTORYZACJĘ

		/// <summary>
		/// Weryfikuje, czy użytkownik o danym loginie może ustanowić sesję na serwerze ze wskazanym hasłem.
		/// </summary>
		/// <param name="login">login użytkownika.</param>
		/// <param name="password">hasło użytkownika.</param>
		/// <param name="integrated">Specifies if the integrated login shoud be used.</param>
		/// <returns>Rezultat operacji.</returns>
		public static IResult TryUser(string login, IUserPassword password, bool integrated)
		{
			// A null condition array makes this call bind to the internal overload that validates
			// and delegates to _TryUser.
			return TryUser(login, password, null, integrated);
		}

		public static IResult TryUser(SqlConnection connection, string login, IUserPassword password, bool integrated)
		{
			// These defaults remain when no row is read, and userId 0 then leads to the not-found
			// result.
			CResult result = new CResult(FUsersResource.VERIFY_USER);
			string loginPwd = string.Empty;
			int userId = 0;
			Guid userGuid = Guid.Empty;
			byte[] configData = null;
			DateTime passwordLastChanged = DateTime.Now;

			try
			{
				// A connection that is not open skips the query entirely, which ends as user not
				// found.
				if (connection.State == ConnectionState.Open)
				{
					// The query matches the login case-insensitively by lowering both sides. It
					// requires the account and its effective permission to be active now, the
					// account not disabled, no operation on the permission row, and a role with a
					// fixed GUID.
					using (SqlCommand command = new SqlCommand(
@"SELECT users.LoginName, users.Id, LoginPwd, ConfigData, users.Guid, PwdLastChange FROM [SSCommon].[STUsers] users JOIN [SSCommon].[STEffPerm] eff on users.Id = eff.UserId JOIN [SSCommon].[STRoles] roles on roles.Id = eff.RoleId and roles.GUID = 'F49610C9-37CD-4F62-8FEC-AA778C886476' WHERE users.ActiveFrom <= GETDATE() and users.ActiveTo >= GETDATE() and eff.ActiveFrom <= GETDATE() and eff.ActiveTo >= GETDATE() and Disabled = 0 and eff.OperId is null and LOWER(LoginName) = @login"
						, connection))
					{
						command.Parameters.AddWithValue("@login", login.ToLower());

						using (SqlDataReader sqlReader = command.ExecuteReader())
						{
							while (sqlReader.Read())
							{
								// The login is replaced with the stored spelling, so later
								// messages and the token check use the database's casing.
								login = sqlReader.GetString(0);
								userId = sqlReader.GetInt32(1);
								loginPwd = sqlReader.GetString(2);
								Stream stream = sqlReader.GetStream(3);
								using (var memoryStream = new MemoryStream())
								{
									stream.CopyTo(memoryStream);
									configData = memoryStream.ToArray();
								}
								userGuid = sqlReader.GetGuid(4);
								passwordLastChanged = sqlReader.GetDateTime(5);
								// Only the first matching row is used.
								break;
							}
						}
					}
				}
			}
			catch
			{
				// Any exception while reading, including a null connection, is reported only as
				// user not found.
				result.Add(new UsersUserNotFoundException(login));
				return result;
			}

			if (userId == 0 || userGuid == Guid.Empty)
			{
				result.Add(new UsersUserNotFoundException(login));
				return result;
			}

			Dictionary<string, object> config;

			// Configuration data that cannot be unpacked is reported as a damaged account rather
			// than a bad password.
			if (!(UnPrepareUserConfigurationData(userId, userGuid, login, configData, out config).Success))
			{
				result.Add(new UsersGeneralException(string.Format(FUsersResource.USER_ACCOUNT_DAMAGED, login)));
				return result;
			}

			try
			{

				// The password check is skipped when the stored password is empty or integrated
				// login is requested. In that case the method succeeds once the account is found.
				if (!string.IsNullOrEmpty(loginPwd) && !integrated)
				{
					if (!config.ContainsKey(FUsers.PASSWORD_KEY))
					{
						result.AddInfo(FUsersResource.INVALID_USER_OR_PASSWORD);
						result.Add(new UsersGeneralException(FUsersResource.USER_ACCOUNT_DAMAGED));
					}
					else
					{
						// The stored password is built as encrypted, using the key kept in the
						// configuration under PASSWORD_KEY.
						var userPassword = new CUserPassword(loginPwd, true, passwordLastChanged);
						userPassword.Key = config[FUsers.PASSWORD_KEY] as byte[];
						if (!password.CompareWith(userPassword))
						{
							// Get the entered password in the decrypted form.
							bool passwordEncrypted = false;
							string decryptedEnteredPassword;
							try
							{
								// The provided password is encrypted, temoporarily decrypt it. It will be returned later.
								if ((password.Encrypted) && (password as CUserPassword) != null)
								{
									// An encrypted CUserPassword is decrypted only long enough to
									// read its text. The finally block encrypts it again even if
									// reading throws, so the caller's object keeps its original
									// state.
									passwordEncrypted = true;
									(password as CUserPassword).Decrypt();
								}
								decryptedEnteredPassword = password.Password;
							}
							finally
							{
								if (passwordEncrypted)
								{
									(password as CUserPassword).Encrypt();
								}
							}

							// Compare against the cached user token.
							if (!IsUserTokenCorrect(login, userPassword, decryptedEnteredPassword))
							{
								// A failure adds two errors, one tagged with EventId "User.Login",
								// plus an info message.
								result.Add(new UsersNotLoggedBadLoginOrPasswordException(login));
								var errInfo = new UsersUserNotFoundException(login);
								errInfo.EventId = "User.Login";
								result.Add(errInfo);
								result.AddInfo(FUsersResource.INVALID_USER_OR_PASSWORD);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Weryfikuje, czy użytkownik o danym loginie może ustanowić sesję na serwerze ze wskazanym hasłem i warunkiem.
		/// </summary>
		/// <param name="login">login użytkownika.</param>
		/// <param name="password">hasło użytkownika.</param>
		/// <param name="conditions">warunek, który musi być spełniony.</param>
		/// <param name="integrated">Specifies if the integrated login shoud be used.</param>
		/// <returns>Rezultat operacji.</returns>
		internal static IResult TryUser(string login, IUserPassword password, ICondition[] conditions, bool integrated)
		{
			// This overload validates the parameters, initialises the module and takes the state
			// lock before delegating to _TryUser.
			CResult result = EVRIVIKParamsValidator.Validate(FUsersResource.VERIFY_USER,
				new CParamValidator("login", login, null, string.Empty), new CParamValidator("password", password));

			result.Check(Initialize());

			if (result.Error)
			{
				return result;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					result.Add(_TryUser(login, password, conditions, integrated));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Each call discards the previous token, so only the most recently issued token can match.
		/// The result is null when no user is logged in.
		/// </summary>
		internal static string GetUserToken()
		{
			userTokenData = null;
			if (FLoginService.IsAnyUserLoggedIn())
			{
				IUser user;
				// The currently logged-in user is loaded and cached with a fresh GUID token in the
				// shared userTokenData field.
				CResult.Verify(GetUser(CurrentLoginData.UserName, out user));
				userTokenData = new UserTokenData() { User = user, Token = Guid.NewGuid().ToString() };
			}
			return userTokenData?.Token;
		}

		/// <summary>
		/// The user name is compared ignoring case and the token ordinally. The cached user's
		/// password is then compared with the stored password read by TryUser, so a token stops
		/// working once the account's password changes after the token was issued.
		/// </summary>
		static bool IsUserTokenCorrect(string userName, IUserPassword password, string userToken)
		{
			if (!string.Equals(userName, userTokenData?.UserName, StringComparison.OrdinalIgnoreCase)
				|| !string.Equals(userToken, userTokenData?.Token, StringComparison.Ordinal))
			{
				return false;
			}

			var userPassword = new CUserPassword(userTokenData.User.Password, true, userTokenData.User.PasswordLastChanged);
			userPassword.Key = userTokenData.User.ConfigurationData[PASSWORD_KEY] as byte[];

			return userPassword.CompareWith(password);
		}
		#endregion
	}
}
