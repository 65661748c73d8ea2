using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Application;

namespace Lorvomex.Common.Users
{
	/// <summary>
	/// Udostępnia funkcje do zarządzania użytkownikami Lorvomex.Common.
	/// </summary>
	/// <remarks>
	/// Uprawnienia: w zależności od wykonywanej operacji funkcje wymagają, aby
	/// bieżący użytkownik miał prawo roli <see cref="FRoles.AdminRole"/>. Prawa wymagane
	/// przez funkcje tej klasy są opisane w szczegółach ich użycia.
	/// </remarks>
	public static partial class FUsers
	{
		#region Implementacja

		/// <summary>
		/// Waliduje login użytkownika przed jego nadaniem lub edycją.
		/// </summary>
		/// <param name="login">Login użytkownika.</param>
		/// <returns>Zwraca rezultat z informacją o wyniku walidacji użytkownika. </returns>
		/// <remarks>
		/// Metoda jest dostępna bez uzyskania stanu aplikacji.<br />
		/// </remarks>
		public static IResult ValidateLoginAndDomain(String login)
		{
			CResult result = new CResult("Walidacja loginu użytkownika");

			// Despite its name, this set lists rejected characters: any single match in the user
			// part fails validation.
			String loginCharWhitelist = @"[\\/""[\]:|<>+*=;,?@]";
			// These are the characters rejected in the domain part, including any whitespace.
			String domainCharWhitelist = @"[\s\\~!""#$&()*+,'`:;<=>?@[/\]^'{|}]";

			// login must not be null, because Contains is called on it before any other check.
			if (login.Contains(@"\"))
			{
				// Weryfikacja domeny i loginu dla deklaracji w postaci "domena\uzytkownik".
				String[] domainAndLogin = login.Split('\\');
				// Exactly one backslash is allowed. "corp\jan" gives domain "corp" and user "jan";
				// "a\b\c" gives three parts and is rejected.
				if (domainAndLogin.Length != 2)
				{
					result.Add(new UsersException("Login użytkownika zawiera więcej niż 1 znak '\\'"));
					result.AddInfo("Login użytkownika zawiera więcej niż 1 znak '\\'. Dozwolony jest tylko jeden znak '\\' oddzielający nazwę domeny i login użytkownika.");
				}
				else
				{
					String userPart = domainAndLogin[1];
					String domainPart = domainAndLogin[0];

					// Sprawdzenie maksymalnej długości poszczególnych etykiet domeny.
					// Jedna etykieta domeny może zawierać maksymalnie 63 znaki.
					String[] domainPartLabels = domainPart.Split('.');
					foreach (String label in domainPartLabels)
					{
						// Each label is checked on its own, and one error is added per label that
						// is too long. "sub.corp" gives two labels to check.
						if (label.Length > 63)
						{
							result.Add(new UsersException("Etykieta domeny nie może mieć więcej niż 63 znaki."));
							result.AddInfo("Pojedyncza etykieta domeny nie może mieć więcej niż 63 znaki. Jest to ograniczenie standardu DNS.");
						}
					}

					Regex UserRegex = new Regex(loginCharWhitelist, RegexOptions.Compiled | RegexOptions.CultureInvariant);
					if (UserRegex.Match(userPart).Success)
					{
						result.Add(new UsersException(FUsersResource.VALIDATION_LOGIN_CONTAINS_DISALLOWED_CHARACTERS));
						result.AddInfo(FUsersResource.VALIDATION_LOGIN_CONTAINS_DISALLOWED_CHARACTERS);
					}

					Regex DomainRegex = new Regex(domainCharWhitelist, RegexOptions.Compiled | RegexOptions.CultureInvariant);
					if (DomainRegex.Match(domainPart).Success)
					{
						result.Add(new UsersException(FUsersResource.VALIDATION_DOMAIN_CONTAINS_DISALLOWED_CHARACTERS));
						result.AddInfo(FUsersResource.VALIDATION_DOMAIN_CONTAINS_DISALLOWED_CHARACTERS);
					}
				}
			}
			else
			{
				String userPart = login;
				Regex UserRegex = new Regex(loginCharWhitelist);
				if (UserRegex.Match(userPart).Success)
				{
					result.Add(new UsersException(FUsersResource.VALIDATION_LOGIN_CONTAINS_DISALLOWED_CHARACTERS));
					result.AddInfo(FUsersResource.VALIDATION_LOGIN_CONTAINS_DISALLOWED_CHARACTERS);
				}
			}

			// check the length
			DSUsers ds = new DSUsers();
			if (login.Length > ds.Users.LoginNameColumn.MaxLength)
			{
				result.Add(new UsersException(FUsersResource.VALIDATION_LOGIN_TOO_LONG));
				result.AddInfo(FUsersResource.VALIDATION_LOGIN_TOO_LONG);
			}
			// All checks add to the same result without stopping, so one login can collect several
			// errors. A single-character login such as "a" fails here.
			if (login.Length < 2)
			{
				result.Add(new UsersException(FUsersResource.VALIDATION_LOGIN_TOO_SHORT));
				result.AddInfo(FUsersResource.VALIDATION_LOGIN_TOO_SHORT);
			}

			return result;
		}

		#region Change password

		/// <summary>
		/// Zmień hasło.
		/// </summary>
		/// <param name="loginName">Nazwa logowania użytkownika.</param>
		/// <param name="newPassword">Nowe hasło.</param>
		/// <returns>
		/// Zwraca rezultat operacji.
		/// </returns>
		/// <remarks>
		/// Metoda jest dostępna bez uzyskania stanu aplikacji.<br />
		/// Wymagane uprawnienia: Użytkownik musi posiadać prawo roli <see cref="FRoles.AdminRole"/>.
		/// </remarks>
		public static IResult ChangePassword(String loginName, IUserPassword newPassword)
		{
			CResult result = EVRIVIKParamsValidator.Validate(
				FUsersResource.CHANGE_PASSWORD,
				new CParamValidator(nameof(loginName), loginName, null, string.Empty),
				new CParamValidator(nameof(newPassword), newPassword, null));

			if (result.Error)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IIdentifier userId;
					if (!(bool)result.Check(_GetUserId(loginName, true, out userId)))
						return result;
					result.Check(ChangePassword(userId, newPassword));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Zmień hasło.
		/// </summary>
		/// <param name="userId">Identyfikator użytkownika.</param>
		/// <param name="newPassword">Nowe hasło.</param>
		/// <returns>
		/// Zwraca rezultat operacji.
		/// </returns>
		/// <remarks>
		/// Metoda jest dostępna bez uzyskania stanu aplikacji.<br />
		/// Wymagane uprawnienia: Użytkownik musi posiadać prawo roli <see cref="FRoles.AdminRole"/>.
		/// </remarks>
		public static IResult ChangePassword(IIdentifier userId, IUserPassword newPassword)
		{
			CResult result = EVRIVIKParamsValidator.Validate(
				FUsersResource.CHANGE_PASSWORD,
				new CParamValidator(nameof(userId), userId, null, CIdentifier.Empty),
				new CParamValidator(nameof(newPassword), newPassword, null));

			if (result.Error)
				return result;

			result.Check(Initialize());

			if (result.Error)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// The admin role is checked inside the state lock, before any data is changed.
					result.Check(FRoles.HasAdminRole());
					if (result.Success)
					{
						result.Append(ChangePasswordInternal(userId, newPassword as CUserPassword, null));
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
		/// Zmień hasło z walidacją.
		/// </summary>
		/// <param name="loginName">Nazwa logowania użytkownika.</param>
		/// <param name="oldPassword">Stare hasło.</param>
		/// <param name="newPassword">Nowe hasło.</param>
		/// <returns>
		/// Zwraca rezultat operacji.
		/// </returns>
		/// <remarks>
		/// Metoda jest dostępna bez uzyskania stanu aplikacji.<br />
		/// Hasło jest zmieniane tylko wtedy, gdy <paramref name="oldPassword"/> zgadza się
		/// z przechowywanym hasłem dla danego użytkownika.
		/// </remarks>
		public static IResult ChangePassword(String loginName, IUserPassword oldPassword, IUserPassword newPassword)
		{
			CResult result = EVRIVIKParamsValidator.Validate(
				FUsersResource.CHANGE_PASSWORD,
				new CParamValidator(nameof(loginName), loginName, null, string.Empty),
				new CParamValidator(nameof(newPassword), newPassword, null));

			if (result.Error)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IIdentifier userId;
					result.Add(GetUser(loginName, out userId));
					if (result.Success)
					{
						result.Append(ChangePassword(userId, oldPassword, newPassword));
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
		/// Zmień hasło z walidacją.
		/// </summary>
		/// <param name="userId">Identyfikator użytkownika.</param>
		/// <param name="oldPassword">Stare hasło.</param>
		/// <param name="newPassword">Nowe hasło.</param>
		/// <returns>
		/// Zwraca rezultat operacji.
		/// </returns>
		/// <remarks>
		/// Hasło jest zmieniane tylko wtedy, gdy <paramref name="oldPassword"/> zgadza się
		/// z przechowywanym hasłem dla danego użytkownika.
		/// </remarks>
		public static IResult ChangePassword(IIdentifier userId, IUserPassword oldPassword, IUserPassword newPassword)
		{
			// Unlike the other overloads, this one also requires newPassword to be a CUserPassword
			// and oldPassword to be non-null.
			CResult result = EVRIVIKParamsValidator.Validate("Zmiana hasła z walidacją",
				new CParamValidator(nameof(userId), userId, null, CIdentifier.Empty),
				new CParamValidator(nameof(oldPassword), oldPassword, null),
				new CParamValidator(nameof(newPassword), newPassword, newPassword is CUserPassword));

			if (result.Error)
				return result;

			try
			{
				result.CheckAndVerify(Initialize());
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					result.Check(CheckAreColumnsSynced(userId));
					if (result.Error)
						return result;

					IUser user;
					result.Add(GetUser(userId, out user));
					if (!result.Success)
						return result;

					// A stored password only compares correctly with the key kept under
					// PASSWORD_KEY, so the key is attached before CompareWith.
					CUserPassword passwordFromBase = new CUserPassword(user.Password, true);
					passwordFromBase.Key = user.ConfigurationData[PASSWORD_KEY] as Byte[];

					if (!oldPassword.CompareWith(passwordFromBase))
					{
						result.Add(new UsersOldPasswordIncorrectException());
						result.AddInfo(FUsersResource.OLD_PASS_NOT_MATCH);
						return result;
					}

					CUserPassword newPasswordObj = newPassword as CUserPassword;
					// The old password is passed on so that it ends up in the password history.
					result.Add(ChangePasswordInternal(userId, newPasswordObj, oldPassword as CUserPassword));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Ustaw hasło w celu zmiany hasła po wyłapaniu wyjątku o naruszeniu polityki haseł
		/// </summary>
		/// <param name="oldPassword">Stare hasło.</param>
		/// <param name="newPassword">Nowe hasło.</param>
		public static void SetPasswordChangeOnPasswordPolicyViolation(String oldPassword, String newPassword)
		{
			// Both values are kept in static properties, so they are shared by the whole process
			// until they are used or reset.
			_oldPasswordOnViolationChange = oldPassword;
			_newPasswordOnViolationChange = newPassword;
		}

		public static Boolean ChangePasswordOnPasswordPolicyViolation()
		{
			// A change is attempted only when both values have been set through
			// SetPasswordChangeOnPasswordPolicyViolation.
			if (CanChangePasswordOnPasswordPolicyViolation())
			{
				IIdentifier currentUserId;
				FLoginService.GetCurrentUserId(out currentUserId);

				CUserPassword newPasswordObj = new CUserPassword(_newPasswordOnViolationChange);
				CUserPassword oldPasswordObj = new CUserPassword(_oldPasswordOnViolationChange);

				// This runs against the currently logged-in user's id. Passing the old password
				// records it in the history.
				IResult result = ChangePasswordInternal(currentUserId, newPasswordObj, oldPasswordObj);

				// The stored values are cleared after one attempt whether it succeeded or not. A
				// retry needs SetPasswordChangeOnPasswordPolicyViolation to be called again.
				ResetPasswordChangeOnPasswordPolicyViolation();

				return (result.Success) ? true : false;
			}

			return false;
		}

		private static void ResetPasswordChangeOnPasswordPolicyViolation()
		{
			_oldPasswordOnViolationChange = null;
			_newPasswordOnViolationChange = null;
		}

		private static bool CanChangePasswordOnPasswordPolicyViolation()
		{
			return _oldPasswordOnViolationChange != null && _newPasswordOnViolationChange != null;
		}

		private static string _oldPasswordOnViolationChange { get; set; }
		private static string _newPasswordOnViolationChange { get; set; }

		#endregion

		#region Used by EVRIVIK

		/// <summary>
		/// Sets the password for the specified user.
		/// </summary>
		/// <param name="userId">User identifier.</param>
		/// <param name="newPassword">New password.</param>
		/// <returns>
		/// Returns the operation result.
		/// </returns>
		internal static IResult SetPassword(IIdentifier userId, CUserPassword newPassword)
		{
			CResult result = EVRIVIKParamsValidator.Validate(
				FUsersResource.CHANGE_PASSWORD,
				new CParamValidator("userId", userId, !CIdentifier.IsNullOrEmpty(userId)),
				new CParamValidator("newPassword", newPassword, null));

			if (result.Error)
				return result;

			try
			{
				// Any exception from the change is caught below and added to the result.
				_SetPassword(userId, newPassword);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		private static void _SetPassword(IIdentifier userId, CUserPassword newPassword)
		{
			EVRIVIKUtility.Verify(ChangePasswordInternal(userId, newPassword, null));
		}

		/// <summary>
		/// Zmień hasło.
		/// </summary>
		/// <param name="userId">Identyfikator użytkownika.</param>
		/// <param name="password">Nowe hasło.</param>
		/// <returns>
		/// Zwraca rezultat operacji.
		/// </returns>
		/// <param name="oldPassword">Stare hasło.</param>
		private static IResult ChangePasswordInternal(IIdentifier userId, CUserPassword password, CUserPassword oldPassword)
		{
			// The password must be non-empty and its Key must be at least 8 bytes long.
			CResult result = EVRIVIKParamsValidator.Validate("Zmiana hasła",
				new CParamValidator("userId", userId, null, CIdentifier.Empty),
				new CParamValidator("password", password, null, string.Empty),
				new CParamValidator("password", password, password.Key.Length >= 8)
				);

			if (!result.Success)
				return result;

			DSUsers.UsersRow udr;
			result.Add(_GetUser(userId, out udr));
			// _GetUser can leave udr null without an error, so a missing user is reported
			// explicitly here.
			if (udr == null)
				result.Add(new UsersUserNotFoundException(userId));
			if (!result.Success)
				return result;

			return ChangePasswordInternal(udr, password, oldPassword);
		}


		/// <summary>
		/// Zmienia hasło dla danego wiersza użytkownika.
		/// </summary>
		/// <param name="udr">Wiersz użytkownika, którego hasło ma zostać zmienione.</param>
		/// <param name="password">Nowe hasło.</param>
		private static IResult ChangePasswordInternal(DSUsers.UsersRow udr, CUserPassword password, CUserPassword oldPassword)
		{
			CResult result = EVRIVIKParamsValidator.Validate("Zmiana hasła",
				new CParamValidator(nameof(udr), udr, null),
				new CParamValidator(nameof(password), password, null, string.Empty),
				new CParamValidator(nameof(password), password, password.Key.Length >= 8)
				);

			if (!result.Success)
				return result;

			try
			{
				CUser user = new CUser(udr);
				List<string> passwordHistoryList = new List<string>();

				// When no history is stored yet, the change starts from an empty list.
				if (user.ConfigurationData.ContainsKey(PASSWORD_HISTORY_LIST))
				{
					passwordHistoryList = user.ConfigurationData[PASSWORD_HISTORY_LIST] as List<string>;
				}

				// The caller owns the password object. Its original encryption state is recorded
				// so the finally block can return it encrypted even if validation throws.
				bool passwordEncrypted = password.Encrypted;
				try
				{
					// The policy and history steps work on the plaintext, so an encrypted password
					// is decrypted first.
					if (password.Encrypted) password.Decrypt();

					if (oldPassword != null)
					{
						bool oldPasswordEncrypted = oldPassword.Encrypted;
						if (oldPassword.Encrypted) oldPassword.Decrypt();
						try
						{
							String oldPasswordNetwork = oldPassword.Password;
							// The old password goes into history only in the symmetric-encrypted
							// form. If encryption fails, nothing is added and the policy check
							// below is still reached with that error in the result.
							result.Check(FCrypt.Symmetric.EncryptString(ref oldPasswordNetwork));
							if (result.Success)
							{
								passwordHistoryList.Add(oldPasswordNetwork);
							}
						}
						finally
						{
							// nawet jak walidacja się nie wykona i poleci exception
							// musimy to zaszyfrować wracając do stanu pierwotnego
							if (oldPasswordEncrypted)
								oldPassword.Encrypt();
						}
					}

					result.Add(passwordPolicy.Validate(password, user));
				}
				catch (Exception ex)
				{
					result.Add(ex);
				}
				finally
				{
					// nawet jak walidacja się nie wykona i poleci exception
					// musimy to zaszyfrować wracając do stanu pierwotnego
					if (passwordEncrypted)
						password.Encrypt();
				}

				// jak wystąpiły jakieś błędy to zmienianie hasła się kończy
				if (!result.Success) return result;

				// ustawienie klucza

				if (user.ConfigurationData.ContainsKey(PASSWORD_KEY))
					user.ConfigurationData[PASSWORD_KEY] = password.Key;
				else
					user.ConfigurationData.Add(PASSWORD_KEY, password.Key);

				if (user.ConfigurationData.ContainsKey(PASSWORD_HISTORY_LIST))
					user.ConfigurationData[PASSWORD_HISTORY_LIST] = passwordHistoryList;
				else
					user.ConfigurationData.Add(PASSWORD_HISTORY_LIST, passwordHistoryList);


				// jak nie udało się przygotować ConfigurData to się kończy
				byte[] confData = null;
				// The configuration blob is built from the dictionary updated above, holding the
				// new key and history. It is built before the row is touched, so a failure here
				// leaves LoginPwd and PwdLastChange unchanged.
				result.Add(FConfig.PrepareConfigurationData(user.Id.IntId, user.Id.GuidId, user.LoginName, out confData, user.ConfigurationData));
				if (!result.Success) return result;

				// zmieniamy wpisy w tabeli Users
				udr.LoginPwd = password.Password;
				// The timestamp is passed through MakeDatabaseCompatible before it is stored in
				// the row and copied to PWD_LAST_CHANGE_KEY below.
				udr.PwdLastChange = EVRIVIKDateTime.MakeDatabaseCompatible(EVRIVIKDateTime.Now);		// ze względu na historię PWD
				udr.ConfigData = confData;

				IIdentifier userId = new CIdentifier(udr.Id, udr.Guid);
				using (TransScope ts = new TransScope()) // transakcja jest potrzebna, bo jak nie powiedzie się SaveCurrentUserConfig, to hasło ma być zostać zmienione na stare 
				{
					// jak zmienimy hasło aktualnego użytkownika to musimy to uwzględnić w CurrentLoginData
					if (Common.Defs.CurrentLoginData.UserId != null && Common.Defs.CurrentLoginData.UserId.Equals(userId))
					{
						result.Add(SaveCurrentUserConfig());
					}

					// Returning here leaves the using block without Complete, so the transaction
					// is rolled back.
					if (!result.Success)
						return result;

					result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", udr.Table)));

					// Saving changes in Users and UserConfigurations at database provider.
					Dictionary<string, object> colValuesRaw = new Dictionary<string, object>();
					// The same password and change time are mirrored through SyncColumns.
					// CheckAreColumnsSynced is called before reading passwords in the other
					// methods.
					colValuesRaw.Add(PWD_LAST_CHANGE_KEY, udr.PwdLastChange);
					colValuesRaw.Add(PWD_SHADOW_KEY, udr.LoginPwd);

					result.Add(SyncColumns(userId, colValuesRaw));

					if (result.Success)
					{
						// jak zmieniliśmy hasło i zapisaliśmy w UserConfigurations
						// to trzeba zaktualizować CurrentUserConfig
						if (Common.Defs.CurrentLoginData.UserId != null && Common.Defs.CurrentLoginData.UserId.Equals(userId))
						{
							// Reloads only after the new data was written, so the session's config
							// matches what was saved in this transaction.
							result.Add(LoadCurrentUserConfig());
						}

						// This is the single commit point. It needs the save, SyncColumns and, for
						// the logged-in user, LoadCurrentUserConfig to have all succeeded.
						if (result.Success) ts.Complete(); // complete zatwierdza transakcję
					}
				}

			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		#endregion

		#region HasPassword, Can change password

		/// <summary>
		/// Sprawdza czy można zmienić hasło dla danego użytkownika.
		/// </summary>
		/// <param name="userId">Identyfikator użytkownika.</param>
		/// <returns>
		/// Zwraca rezultat z błędem, jeżeli użytkownik loguje się logowaniem zintegrowanym.
		/// </returns>
		public static IResult CanChangePassword(IIdentifier userId)
		{
			CResult result = new CResult("Sprawdzenie czy można zmienić hasło dla danego użytkownika");

			IUser user;
			result.Add(GetUser(userId, out user));
			// The integrated-logon check is made only when the user was found. For such users the
			// password cannot be changed here.
			if ((bool)result && user != null && user.Authentication == UserAuthenticationMode.UsingIntegratedLogon)
			{
				result.Add(new PasswordCannotBeChangedForIntegratedUserException());
			}

			return result;
		}

		/// <summary>
		/// Sprawdza czy użytkownik posiada hasło.
		/// </summary>
		/// <param name="loginName">Nazwa użytkownika z jaką loguje się do programu.</param>
		/// <returns>
		/// Zwraca Result informujący czy wszystko poszło ok.
		/// </returns>
		/// <param name="hasPassword">[out] Parametr ma wartość True jeżeli użytkownik ma hasło.</param>
		/// <remarks>
		/// Metoda jest dostępna bez uzyskania stanu aplikacji.<br />
		/// </remarks>
		public static IResult HasPassword(String loginName, out Boolean hasPassword)
		{
			CResult result;

			hasPassword = false;
			result = EVRIVIKParamsValidator.Validate(FUsersResource.HAS_PWD,
				new CParamValidator("loginName", loginName, null, string.Empty));

			result.Check(Initialize());
			if (result.Error)
				return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DSUsers.UsersDataTable udt = new DSUsers.UsersDataTable();
					result.Add(DALFExec.ExecuteCmd(
						DALMaker.MakeReadRequest(
							udt,
							new CCondition(udt.LoginNameColumn, loginName))));
					if (result.Success)
					{
						// Only the first row matching the login name is used.
						if (udt.Rows.Count > 0)
						{
							DSUsers.UsersRow udr = udt.Rows[0] as DSUsers.UsersRow;
							result.Check(CheckAreColumnsSynced(new CIdentifier(udr.Id, udr.Guid)));
							if (result.Success)
							{
								CUser user = new CUser(udr);

								CUserPassword passwordFromBase = new CUserPassword(udr.LoginPwd, true);
								passwordFromBase.Key = user.ConfigurationData[PASSWORD_KEY] as Byte[];

								// A user has a password when the stored value, under its stored
								// key, does not match CUserPassword.EmptyPassword.
								hasPassword = (passwordFromBase.CompareWith(CUserPassword.EmptyPassword) == false);
							}
						}
						else
						{
							result.Add(new UsersUserNotFoundException(loginName));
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
		/// Sprawdza czy użytkownik posiada hasło.
		/// </summary>
		/// <param name="userId">Identyfikator użytkownika</param>
		/// <returns>
		/// Zwraca Result informujący czy wszystko poszło ok.
		/// </returns>
		/// <param name="hasPassword">[out] Parametr ma wartość True jeżeli użytkownik ma hasło.</param>
		/// <remarks>
		/// Metoda jest dostępna bez uzyskania stanu aplikacji.<br />
		/// </remarks>
		public static IResult HasPassword(IIdentifier userId, out Boolean hasPassword)
		{
			CResult result;

			hasPassword = false;
			result = EVRIVIKParamsValidator.Validate(FUsersResource.HAS_PWD,
				new CParamValidator("userId", userId, null, CIdentifier.Empty));
			if (result.Error)
				return result;

			result.Check(Initialize());
			if (result.Error)
				return result;

			// In this overload the sync check runs before the lock and the read. The login-name
			// overload checks it only after finding the row.
			result.Check(CheckAreColumnsSynced(userId));
			if (result.Error)
				return result;
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DSUsers.UsersDataTable udt = new DSUsers.UsersDataTable();
					result.Add(DALFExec.ExecuteCmd(
						DALMaker.MakeReadRequest(
							udt,
							DALMaker.MakeIdentifierCondition(userId, udt.IdColumn, udt.GuidColumn))));
					if (result.Success)
					{
						if (udt.Rows.Count > 0)
						{
							DSUsers.UsersRow udr = udt.Rows[0] as DSUsers.UsersRow;
							CUser user = new CUser(udr);

							CUserPassword passwordFromBase = new CUserPassword(udr.LoginPwd, true);
							passwordFromBase.Key = user.ConfigurationData[PASSWORD_KEY] as Byte[];

							hasPassword = (passwordFromBase.CompareWith(CUserPassword.EmptyPassword) == false);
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

		#endregion

		#region Modify user

		/// <summary>
		/// Edit the user's data.
		/// </summary>
		/// <param name="userId">Id of the user.</param>
		/// <param name="loginName">User's login name (User[Domain]\User).</param>
		/// <param name="description">Opis/pełna nazwa użytkownika.</param>
		/// <param name="disabled">Flag informs whether the user is blocked, - TRUE if the user is blocked.</param>
		/// <param name="authMode">Authentication type.</param>
		/// <param name="activeFrom">The user account is active from this date.</param>
		/// <param name="activeTo">To another day of operation of the user account.</param>
		/// <param name="configData">Additional user's information.</param>
		/// <returns>
		/// Returns the operation result.
		/// </returns>
		/// <remarks>
		/// Metoda jest dostępna bez uzyskania stanu aplikacji.<br />
		/// Wymagane uprawnienia: Użytkownik musi posiadać prawo roli <see cref="FRoles.AdminRole"/>.
		/// </remarks>
		[Obsolete("Używaj metody _ModifyUser(IUser user)")]
		[ObsoleteFrom("12.0.2.0")]
		private static IResult _ModifyUser(IIdentifier userId, ref String loginName, String description,
			Boolean disabled, UserAuthenticationMode authMode, DateTime activeFrom, DateTime activeTo,
			Dictionary<String, Object> configData)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FUsersResource.MODIFY_USER,
				new CParamValidator("userId", userId, null, CIdentifier.Empty),
				new CParamValidator("loginName", loginName, (string.IsNullOrEmpty(loginName) == false)),
				new CParamValidator("description", description, null)
			);

			result.Check(Initialize());
			if (result.Error)
				return result;

			try
			{
				DSUsers.UsersDataTable udt = new DSUsers.UsersDataTable();

				// A failed read is reported the same way as a missing row, as
				// UsersUserNotFoundException.
				if (DALFExec.ExecuteCmd(
                    DALMaker.MakeReadRequest(
                        udt,
                        DALMaker.MakeIdentifierCondition(userId, udt.IdColumn, udt.GuidColumn))).Success)
				{
					if (udt.Rows.Count > 0)
					{
						DSUsers.UsersRow udr = udt.Rows[0] as DSUsers.UsersRow;

						result.Check(_ModifyUserRow(udr, ref loginName, description,
							disabled, authMode, activeFrom, activeTo));

						// Configuration Data

						if (configData != null)
						{
							Byte[] parsedConfig;
							result.Add(FConfig.PrepareConfigurationData(userId.IntId, userId.GuidId, udr.LoginName, out parsedConfig, configData));
							if (!result.Success)
								return result;

							udr.ConfigData = parsedConfig;
						}
						else
						{
							// A null configData clears the stored configuration rather than
							// keeping it.
							udr.SetConfigDataNull();
						}

						result.Add(DALFExec.ExecuteCmd(
							DALMaker.MakeRequest("EVRIVIKReservedCommandSave", udt)));
					}
					else
					{
						result.Add(new UsersUserNotFoundException(userId));
					}
				}
				else
				{
					result.Add(new UsersUserNotFoundException(userId));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Edit the user's data.
		/// </summary>
		/// <param name="userId">Id of the user.</param>
		/// <param name="loginName">User's login name (User[Domain]\User).</param>
		/// <param name="description">Opis/pełna nazwa użytkownika.</param>
		/// <param name="disabled">Flag informs whether the user is blocked, - TRUE if the user is blocked.</param>
		/// <param name="authMode">Authentication type.</param>
		/// <param name="activeFrom">The user account is active from this date.</param>
		/// <param name="activeTo">To another day of operation of the user account.</param>
		/// <param name="configData">Additional user's information.</param>
		/// <param name="userType">User type.</param>
		/// <param name="hidden">Flag informs whether the user is hidden.</param>
		/// <returns>
		/// Returns the operation result.
		/// </returns>
		/// <remarks>
		/// Metoda jest dostępna bez uzyskania stanu aplikacji.<br />
		/// Wymagane uprawnienia: Użytkownik musi posiadać prawo roli <see cref="FRoles.AdminRole"/>.
		/// </remarks>
		private static IResult _ModifyUser(IIdentifier userId, ref String loginName, String description,
			Boolean disabled, UserAuthenticationMode authMode, DateTime activeFrom, DateTime activeTo,
			Dictionary<String, Object> configData, String userType, Boolean hidden)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FUsersResource.MODIFY_USER,
				new CParamValidator("userId", userId, null, CIdentifier.Empty),
				new CParamValidator("loginName", loginName, (string.IsNullOrEmpty(loginName) == false)),
				new CParamValidator("description", description, null)
			);

			result.Check(Initialize());
			if (result.Error)
				return result;

			try
			{
				DSUsers.UsersDataTable udt = new DSUsers.UsersDataTable();

				if (DALFExec.ExecuteCmd(
                    DALMaker.MakeReadRequest(
                        udt,
                        DALMaker.MakeIdentifierCondition(userId, udt.IdColumn, udt.GuidColumn))).Success)
				{
					if (udt.Rows.Count > 0)
					{
						DSUsers.UsersRow udr = udt.Rows[0] as DSUsers.UsersRow;

						result.Check(_ModifyUserRow(udr, ref loginName, description,
							disabled, authMode, activeFrom, activeTo));

						// Configuration Data

						if (configData != null)
						{
							Byte[] parsedConfig;
							// This overload prepares the data with PrepareUserConfigurationData,
							// whereas the older overload uses FConfig.PrepareConfigurationData.
							result.Add(FUsers.PrepareUserConfigurationData(userId.IntId, userId.GuidId, udr.LoginName, out parsedConfig, configData));
							if (!result.Success)
								return result;

							udr.ConfigData = parsedConfig;
						}
						else
						{
							udr.SetConfigDataNull();
						}

						// Hidden
						result.Check(_ModifyUserRow(udr, userType, hidden));

						result.Add(DALFExec.ExecuteCmd(
							DALMaker.MakeRequest("EVRIVIKReservedCommandSave", udt)));
					}
					else
					{
						result.Add(new UsersUserNotFoundException(userId));
					}
				}
				else
				{
					result.Add(new UsersUserNotFoundException(userId));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Edytuje wiersz użytkownika.
		/// </summary>
		/// <param name="udr">Wiersz użytkownika do edycji.</param>
		/// <param name="loginName">Nazwa logowania użytkownika.</param>
		/// <param name="description">Opis/pełna nazwa użytkownika.</param>
		/// <param name="disabled">Flaga informuje czy użytkownik jest zablokowany - TRUE jeżeli zablokowany.</param>
		/// <param name="authMode">Sposób autentykacji.</param>
		/// <param name="activeFrom">Konto użytkownika jest aktywne od tej daty.</param>
		/// <param name="activeTo">Do kiedy konto użytkownika jest aktywne.</param>
		/// <returns>
		/// Zwraca rezultat operacji.
		/// </returns>
		private static IResult _ModifyUserRow(DSUsers.UsersRow udr, ref String loginName, String description,
			Boolean disabled, UserAuthenticationMode authMode, DateTime activeFrom, DateTime activeTo)
		{
			CResult result = new CResult(FUsersResource.MODIFY_USER);

			CIdentifier userId = new CIdentifier(udr.Id, udr.Guid);

			// Changing the login needs the admin role. An empty loginName or one equal to the
			// stored value skips the check and leaves the login alone.
			if ((loginName != string.Empty) && (udr.LoginName != loginName))
			{
				result.Check(FRoles.HasAdminRole());
				if (!result.Success)
					return result;

				String[] newParts = loginName.Split('\\');
				String[] oldParts = udr.LoginName.Split('\\');

				// Zgodnie z zaleceniem marketingu zezwalam na zmiane praw tylko w
				// obrębie jednego formatu - to znaczy: nazwywomeny\uzytkownik
				// nie dopuszczam zmiany na postac uzytkownika@nazwadomeny
				if ((newParts.Length == 2) && (oldParts.Length == 2))
				{
					// Only the domain comes from the new login; the user part is always kept. For
					// example, old "corp\jan" and new "sales\anna" are stored as "sales\jan", with
					// a warning because the user parts differ.
					udr.LoginName = newParts[0] + @"\" + oldParts[1];

					if (newParts[1] != oldParts[1])
						result.Add(new UsersLoginOnlyDomainChangedWarning(userId));
				}
				else
				{
					result.Add(new UsersLoginNotChangedWarning(userId));
				}

				// Hands back the login actually stored, which may differ from the one requested.
				loginName = udr.LoginName;
			}

			udr.Description = description;
			udr.Disabled = disabled;
			udr.Authentication = (short)authMode;
			udr.ActiveFrom = activeFrom;
			udr.ActiveTo = activeTo;

			return result;
		}

		private static IResult _ModifyUserRow(DSUsers.UsersRow udr, String userType, Boolean hidden)
		{
			CResult result = new CResult(FUsersResource.MODIFY_USER);


			if (String.IsNullOrEmpty(userType))
			{
				// An empty or null userType is stored as a database null.
				udr.SetUserTypeNull();
			}
			else
			{
				udr.UserType = userType;
			}
			udr.Hidden = hidden;

			return result;
		}

		#endregion

		#region Used by EVRIVIK

		/// <summary>
		/// Modyfikuje dane użytkownika.
		/// </summary>
		/// <param name="user">Dane użytkownika.</param>
		/// <returns>
		/// Zwraca operacji.
		/// </returns>
		internal static IResult _ModifyUserCore(IUser user)
		{
			IUser outUser;
			return _ModifyUserCore(user, out outUser);
		}

		/// <summary>
		/// Edytuje dane użytkownika.
		/// </summary>
		/// <param name="user">Dane użytkownika.</param>
		/// <returns>
		/// Zwraca rezultat operacji.
		/// </returns>
		/// <remarks>
		/// Wymagane uprawnienia: Użytkownik musi posiadać prawo roli <see cref="FRoles.AdminRole"/>.
		/// </remarks>
		internal static IResult ModifyUser(IUser user)
		{
			CResult result = new CResult("ModifyUser ");

			result.Add(_ModifyUserCore(user));
			// The columns are synced after the core modification whatever its outcome, and that
			// call adds nothing to the returned result.
			_SyncColumns(user);

			return result;
		}

		#endregion

		#endregion
	}
}
