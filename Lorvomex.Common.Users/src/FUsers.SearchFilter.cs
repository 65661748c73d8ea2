/*
 * Provides user search and comparison for the static FUsers class. It compares two users field by
 * field, lists the fields that criteria may use, and translates criterion trees into DAL
 * conditions against a users data table. Those conditions are run to fetch matching users or their
 * identifiers; GetSimilarObjects and GetSimilarObjectsId both translate each criterion through
 * TranslateCondition before querying. The integrated-logon guard is a database-scoped
 * configuration entry behind the private IntegratedLogonSecured property, whose setter notifies
 * handlers kept in shared session data through SecurityChanged. Filter wraps common ID and name
 * conditions, and each of them funnels into ByCustom.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
	/// <summary>
	/// Operacje na użytkownikach systemu
	/// </summary>
	public static partial class FUsers
	{
		/// <summary>
		/// Porónuje użytkowników.
		/// </summary>
		/// <param name="user1"></param>
		/// <param name="user2"></param> 
		/// <param name="result">
		/// <c>false</c> - są różni
		/// <c>true</c> - nie tylko ID tak samo jak użytkownik, ewentualnie jest to ten sam użytkownik; w praktyce sprawdza wszytkie możliwe cechy.
		/// </param>
		/// <returns></returns>
		public static IResult CompareUsers(IUser user1, IUser user2, out bool result)
		{
			// The out value starts as false, so a failed validation or a thrown exception always
			// leaves the caller with "different".
			result = false;
			CResult ret = EVRIVIKParamsValidator.Validate("FUsers.CompareUsers",
				new CParamValidator("user1", user1),
				new CParamValidator("user2", user2));
			// When validation fails, neither user is read, which means null users are never
			// dereferenced below.
			if (ret.Error) return ret;
			try
			{
				// The comparison runs under the state lock that is taken when a firm is logged on,
				// as every query in this file does.
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// Reference equality short-circuits every other check. The same instance is
					// equal even if its fields could not be compared.
					if (user1 == user2)
						result = true;
					else if (EVRIVIKUtility.SafeCompare(user1.ActiveFrom, user2.ActiveFrom) == 0 &&
						EVRIVIKUtility.SafeCompare(user1.ActiveTo, user2.ActiveTo) == 0)
					{
						// The checks are nested, so the first mismatch stops evaluation and result
						// stays false.
						if (user1.Authentication.CompareTo(user2.Authentication) == 0)
						{
							// Configuration data counts as equal when both sides are null, or when
							// both are non-null and hold the same number of entries. The entries
							// themselves are not compared, so two users with different settings of
							// equal count pass this step.
							if ((user1.ConfigurationData == null
								&& user2.ConfigurationData == null)
								||
								(user1.ConfigurationData != null
								&& user2.ConfigurationData != null
								&& user1.ConfigurationData.Count == user2.ConfigurationData.Count)
								)
							{
								// Description, like the other string and date fields, goes through
								// SafeCompare rather than CompareTo, presumably so null values on
								// either side do not throw.
								if (EVRIVIKUtility.SafeCompare(user1.Description, user2.Description) == 0)
                                {
                                    // The last group requires the disabled flag, identifier, login
                                    // name, password and password-change date to all match. Only
                                    // then is result set to true.
                                    if (user1.Disabled.CompareTo(user2.Disabled) == 0 
                                        && EVRIVIKUtility.SafeCompare(user1.Id, user2.Id) == 0 
                                        && EVRIVIKUtility.SafeCompare(user1.LoginName, user2.LoginName) == 0
                                        && EVRIVIKUtility.SafeCompare(user1.Password, user2.Password) == 0
                                        && EVRIVIKUtility.SafeCompare(user1.PasswordLastChanged, user2.PasswordLastChanged) == 0)
										result = true;
                                }
							}
						}
					}
				}
			}
			catch (Exception x)
			{
				// Exceptions are collected into the result instead of propagating, so callers must
				// inspect the returned IResult to tell a failure from "different".
				ret.Add(x);
			}

			return ret;
		}
		/// <summary>
		/// Sprawdza czy identyfikowany użytkownik odwołuje się do innych obiektów
		/// poza grupą.
		/// </summary>
		/// <param name="userId">Identyfikator poszukiwanego użytkownika</param>
		/// <param name="has">
		/// True jeżeli jest jakiekolwiek odwołanie do innego obiektu (przejęte)
		/// False w przeciwnym przypadku.
		/// </param>
		/// <returns />
		[Obsolete("Użycie referencji zostało wyłączone"), ObsoleteFrom("12.0.32.0")]
		public static IResult HasRefToOtherApp(IIdentifier userId, out bool has)
		{
			// has is set to true before validation and never changed, so it is true whatever the
			// validation outcome. The returned IResult carries only the validation of userId.
			has = true; // Zawsze musi być TRUE na powodzenie obecny
			return EVRIVIKParamsValidator.Validate(FUsersResource.GET_USER,
				new CParamValidator("userId", userId, null, CIdentifier.Empty));
		}
		/// <summary>
		/// Poblera pola, które mogą być użyte dla warunków.
		/// </summary>
		/// <param name="fields"></param>
		/// <returns></returns>
		public static IResult GetCriterionConditionFields(out ICollection<CriterionConditionField> fields)
		{
			// An empty array is assigned first so that fields is never null, even if building the
			// real list throws.
			fields = new CriterionConditionField[0];
			CResult ret = CResult.New("FUsers.GetCriterionConditionFields");
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// These six names are the criterion field names understood by
					// TranslateCondition. "Id.GuidId" is the only one it renames, to the Guid
					// column; the rest must match table column names directly.
					fields = new CriterionConditionField[]
					{
						new CriterionConditionField("Id.GuidId", typeof(Guid), "Identyfikator globalny"),
						new CriterionConditionField("LoginName", typeof(String), "Login"),
						new CriterionConditionField("Description", typeof(String), "Opis"),
						new CriterionConditionField("Disabled", typeof(Boolean), "Zablokowany"),
						new CriterionConditionField("ActiveFrom", typeof(DateTime), "Aktywny od"),
						new CriterionConditionField("ActiveTo", typeof(DateTime), "Aktywny do")
					};
				}
			}
			catch (Exception x)
			{
				// On failure, fields keeps the empty array assigned above, and the exception
				// travels in the result.
				ret.Add(x);
			}
			return ret;
		}
		private static string GetDBColumnNameForField(string fieldName)
		{
			// The field name is used unchanged as the column name, so a criterion field must equal
			// a column name of the users table.
			return fieldName;
		}
		/// <summary>
		/// Tłumaczy CriterionCondition na CCondition
		/// </summary>
		/// <param name="critCondition"></param>
		/// <param name="dalCondition"></param>
		/// <param name="table"></param>
		/// <param name="withNested"></param>
		/// <returns></returns>
		public static IResult TranslateCondition(CriterionCondition critCondition, out CCondition dalCondition, DSUsers.UsersDataTable table, bool withNested)
		{
			// The validation label reads "TranslateConditions" while the method is
			// TranslateCondition; errors from here carry that label.
			CResult ret = EVRIVIKParamsValidator.Validate("FUsers.TranslateConditions",
				new CParamValidator("critCondition", critCondition),
				new CParamValidator("table", table));
			// dalCondition is cleared before the validation check, so the out value is null on a
			// validation failure.
			dalCondition = null;
			if (!ret) return ret;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// A null FieldName is treated as an empty name, which sends the condition down
					// the nested-group branch below.
					string dbColName = string.Empty;
					if (critCondition.FieldName != null)
						dbColName = critCondition.FieldName;

					// This is the only alias. A criterion on "Id.GuidId" becomes a condition on
					// the Guid column; for example, "Id.GuidId" becomes "Guid", which splits into
					// ["Guid"].
					if (dbColName == "Id.GuidId")
						dbColName = "Guid";

					// The split keeps at most two parts and drops empty ones. For example, "A.B.C"
					// gives ["A", "B.C"] and only "A" is used, while an empty or "." name gives no
					// parts.
					string[] splitFieldName = dbColName.Split(new string[] { "." }, 2, StringSplitOptions.RemoveEmptyEntries);
					// No usable field name means the criterion can only be a group of nested
					// conditions.
					if (splitFieldName.Length == 0)
					{
						// A group is built only when nesting is allowed and there is at least one
						// child. Otherwise dalCondition stays null and an error is added further
						// down.
						if (withNested
							&& critCondition.Conditions != null && critCondition.Conditions.Count > 0)
						{
							// The group carries the parent's Logic and collects each child
							// translated recursively, always with nesting enabled.
							dalCondition = new CCondition(critCondition.Logic);
							foreach (CriterionCondition critCond in critCondition.Conditions)
							{
								CCondition cond;
								// On the first failing child, the method returns at once. The out
								// value then holds the partly filled group, and the error is in
								// ret.
								if (!ret.Check(TranslateCondition(critCond, out cond, table, true)))
									return ret;
								dalCondition.Conditions.Add(cond);
							}
						}
					}
					else
					{
						//Wydobywanie nazwy kolumny
						dbColName = GetDBColumnNameForField(splitFieldName[0]);
						// An unknown column leaves dalCondition null, which is reported as an
						// error below rather than thrown.
						if (table.Columns.Contains(dbColName))
						{
							// The leaf condition takes its logic, operator and value from the
							// criterion, bound to the column of the given table.
							DataColumn column = table.Columns[dbColName];
							dalCondition = new CCondition(critCondition.Logic,
								column, critCondition.DALOperator, critCondition.DALValue);

						}
					}
					// Any path that produced no condition ends here. The message includes the
					// field name when one was given.
					if (dalCondition == null)
						if (critCondition.FieldName != null)
							ret.Add(new DALException("Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName));
						else
							ret.Add(new DALException("Nie udało się utworzyć warunku DAL"));
				}
			}
			catch (Exception x)
			{
				ret.Add(x);
			}
			return ret;
		}

		/// <summary>
		/// Zwraca liste obiektow pochodnych do obietku CUzer
		/// </summary>
		/// <param name="conditions"></param>
		/// <param name="similarObjects"></param>
		/// <returns></returns>
		public static IResult GetSimilarObjects(IEnumerable<CriterionCondition> conditions, out IList<IIdentifiable> similarObjects)
		{
			// The conditions enumerable is validated for being non-null before initialization and
			// translation.
			CResult ret = EVRIVIKParamsValidator.Validate("FUsers.GetSimilarObjects",
				new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));
			similarObjects = null;
			// Initialize runs before any query; if it fails, similarObjects stays null.
			if (!ret.Check(Initialize()))
				return ret;
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					List<ICondition> dalConditions = new List<ICondition>();
					// A fresh, empty users table is used only for its column definitions, so
					// TranslateCondition can bind each condition to a column.
					DSUsers.UsersDataTable dt = new DSUsers.UsersDataTable();
					foreach (CriterionCondition crit in conditions)
					{
						CCondition cond;
						// A single untranslatable criterion aborts the whole search, with
						// similarObjects left null.
						if (!ret.Check(TranslateCondition(crit, out cond, dt, true)))
							return ret;
						dalConditions.Add(cond);
					}

					if (dt == null)
						return ret;
					DREnumerable<CUser> users;

					// The translated conditions go to _GetUsers together with the other arguments
					// shown. Its error is checked on the next line before users is read.
					ret.Check(_GetUsers(out users, -1, null, null, dalConditions, null));

					if (!ret) return ret;
					similarObjects = new List<IIdentifiable>();
					// The enumerable is disposed by using after all users have been copied into
					// the list, so the returned list does not depend on it.
					using (users)
						foreach (CUser user in users)
							similarObjects.Add(user);
				}

			}
			catch (Exception x)
			{
				ret.Add(x);
			}
			return ret;
		}
		/// <summary>
		/// Zwraca liste obiektow pakietu Lorvomex.Common 
		/// </summary>
		/// <param name="conditions"></param>
		/// <param name="similarObjects"></param>
		/// <returns></returns>
		public static IResult GetSimilarObjectsId(IEnumerable<CriterionCondition> conditions, out IList<IIdentifier> similarObjects)
		{
			// The same validation label as GetSimilarObjects is reused here, so errors from both
			// methods look alike.
			CResult ret = EVRIVIKParamsValidator.Validate("FUsers.GetSimilarObjects",
				new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));
			similarObjects = null;
			if (!ret.Check(Initialize()))
				return ret;
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					List<ICondition> dalConditions = new List<ICondition>();
					// As in GetSimilarObjects, the empty table only supplies columns for condition
					// translation and for the request below.
					DSUsers.UsersDataTable dt = new DSUsers.UsersDataTable();
					foreach (CriterionCondition crit in conditions)
					{
						CCondition cond;
						if (!ret.Check(TranslateCondition(crit, out cond, dt, true)))
							return ret;
						dalConditions.Add(cond);
					}
					if (dt == null)
						return ret;

					// The request selects only the Id and Guid columns, as distinct rows through a
					// data reader. RowsToRetrieve is set to 100 on the request.
					IDALResult res = DALFExec.ExecuteCmd(
						new CDALRequest(dt,
							CDALRequest.GetResCols(dt.IdColumn, dt.GuidColumn),
							dalConditions,
							null, null, null,
							ResultSetModifiers.Distinct | ResultSetModifiers.DataReader)
						{ RowsToRetrieve = 100 });
					if (!ret.Check(res))
						return ret;
					// The list is created only after the query succeeds, so a failed query leaves
					// similarObjects null.
					similarObjects = new List<IIdentifier>();
					DbDataReader dr = res.DataReader;
					try
					{
						while (dr.Read())
						{
							// Column positions are looked up by the table's column names on every
							// row. Each row becomes an identifier holding both the integer ID and
							// the GUID.
							IIdentifier id = new CIdentifier(dr.GetInt32(dr.GetOrdinal(dt.IdColumn.ColumnName)), dr.GetGuid(dr.GetOrdinal(dt.GuidColumn.ColumnName)));
							similarObjects.Add(id);
						}
					}
					finally
					{
						// The reader is closed in finally, so it is released even when reading a
						// row throws.
						dr.Close();
					}
				}

			}
			catch (Exception x)
			{
				ret.Add(x);
			}
			return ret;
		}
		/// <summary>
		/// Pobiera metadane wyszukiwania tekstowego użytkowników
		/// </summary>
		/// <param name="textToSearchField"></param>
		/// <returns></returns>
		public static IResult GetTextSearchFields(out TextSearchField[] textToSearchField)
		{
			// No initialization or state lock is needed here, because the result is a fixed list
			// of three text search fields.
			CResult ret = new CResult("FUsers.GetTextSearchFields");
			textToSearchField = new TextSearchField[]{
				new TextSearchField("LoginName",	"Nazwa użytkownika"),
				new TextSearchField("Firstname",	"Imię"),
				new TextSearchField("Surname",		"Nazwisko")
			};
			return ret; 
		}
		/// <summary>
		/// Pobiera nazwę kolumny bazy danych dla podanego pola kryerium
		/// </summary>
		/// <param name="tsf"></param>
		/// <param name="columnName"></param>
		/// <param name="isNIP"></param>
		/// <returns></returns>
		public static IResult GetColumnNameForTextSearchField(TextSearchField tsf, out string columnName, out bool isNIP)
		{
			CResult ret = new CResult("FUserts.GetColumnNameForTextSearchField");
			// Every field maps to a column of the same name, because the switch has only a default
			// case. isNIP is always false.
			columnName = tsf.Field;
			isNIP = false;
			switch (tsf.Field)
			{
				default:
					columnName = tsf.Field;
					break;
			}
			return ret;
		}
		/// <summary>
		/// Sprawdza czy włączone zostało zabezpieczenie logowania przed glupimi.
		/// </summary>
		/// <returns></returns>
		public static bool IsIntegratedLogonSecured()
		{
			// If initialization fails, the guard is reported as off, not as an error.
			if (Initialize().Error)
				return false;
			return IntegratedLogonSecured;
		}
		/// <summary>
		/// Włącza zabezpieczenie logowania przed glupimi.
		/// </summary>
		/// <returns></returns>
		public static IResult SecureIntegratedLogon()
		{
			CResult ret = new CResult("Włączenie zabezpieczenia logowania uzytkowników zintegrowanych");
			try
			{
				// Steps run in order: initialize, check that an active standard-logon
				// administrator exists, set the flag, then save the database-scope configuration.
				ret.CheckAndVerify(Initialize());
				ret.CheckAndVerify(CanISecureIntegratedLogon());
				// Setting the property writes the configuration entry and notifies SecurityChanged
				// handlers before the configuration is saved.
				IntegratedLogonSecured = true;
				ret.CheckAndVerify(FConfig.SaveConfig(ConfigEntryScope.Database));
			}
			catch (Exception x)
			{
				ret.Add(x);
			}
			return ret;
		}
		/// <summary>
		/// Sprawdza czy można włączyć zabezpieczenie logowania przed beznadziejnymi uzytkownikami.
		/// Gdyby nie sprawdzało, to mogłoby zostać włączone i bez żadnego zarzadcy.
		/// </summary>
		/// <returns></returns>
		public static IResult CanISecureIntegratedLogon()
		{
			CResult ret = new CResult("Sprawdzenie czy można włączyć zabezpieczenie logowania uzytkowników zintegrowanych");
			try
			{
				ret.CheckAndVerify(Initialize());
				DSUsers.UsersDataTable dt;
				// Fetches the users table for the global role identified by FRoles.AUID, which is
				// then searched for a usable account.
				ret.CheckAndVerify(FRoles.GetUsersByGlobalRole(FRoles.AUID, out dt));
				// An account qualifies only when it is not disabled, uses standard logon, and
				// today lies in the range where ActiveFrom <= today < ActiveTo. For example, a
				// user whose ActiveTo is today does not count. If no row qualifies, the result
				// gets an error.
				if (!dt.Any(u => { return !u.Disabled && u.Authentication == (int)UserAuthenticationMode.UsingStandardLogon && u.ActiveFrom <= EVRIVIKDateTime.Now.Date && u.ActiveTo > EVRIVIKDateTime.Now.Date; }))
					ret.Add(new UsersException("Brak aktywnego użytkownika z logowanie standardowym w roli Administratora"));
			}
			catch (Exception x)
			{
				// Exceptions, including any raised while querying the role table, are added to the
				// result rather than thrown.
				ret.Add(x);
			}
			return ret;
		}
		/// <summary>
		/// Wyłącza zabezpieczenie logowania przed glupimi.
		/// </summary>
		/// <returns></returns>
		public static IResult UnsecureIntegratedLogon()
		{
			CResult ret = new CResult("Wyłączenie zabezpieczenia logowania uzytkowników zintegrowanych");
			try
			{
				ret.CheckAndVerify(Initialize());
				// Turning the guard off needs no administrator check. The property setter still
				// notifies handlers before the save.
				IntegratedLogonSecured = false;
				ret.CheckAndVerify(FConfig.SaveConfig(ConfigEntryScope.Database));
			}
			catch (Exception x)
			{
				ret.Add(x);
			}
			return ret;
		}

		private static bool IntegratedLogonSecured
		{
			get
            {
                // The value is read only when the existence query succeeds and reports the entry
                // as present. A missing entry or a failed query means the guard is off.
                if (FConfig.EntityExists(Resource.IsSidValidationAtLogonEnabledConfigName, ConfigEntryScope.Database, out Boolean values).Success && values)
                {
                    FConfig.GetEntityValue(Resource.IsSidValidationAtLogonEnabledConfigName, ConfigEntryScope.Database, out Object value);
                    // Only a boxed true counts as enabled; a non-boolean value is treated as
                    // false.
                    return (value is bool && (bool)value);
                }
                return false;
            }
			set
			{
				bool exists;
				// The existence result itself is not inspected. Only the out flag decides between
				// updating the entry and defining it.
				FConfig.EntityExists(Resource.IsSidValidationAtLogonEnabledConfigName, ConfigEntryScope.Database, out exists);
				if (exists)
					FConfig.SetEntityValue(Resource.IsSidValidationAtLogonEnabledConfigName, value, ConfigEntryScope.Database);
				else
					FConfig.DefineEntity(Resource.IsSidValidationAtLogonEnabledConfigName, value, ConfigEntryScope.Database);
				// Each registered handler is started through BeginInvoke with a null sender, and
				// the setter does not wait for it to finish.
				foreach (EventHandler ev in SessionData.SecurityChangedHandlers)
				{
					ev.BeginInvoke(null, new EventArgs(), null, null);
				}
			}
		}
		/// <summary>
		/// Dodaje/usuwa metodę zwrotną dla zdarzeń zmiany bezpieczeństwa;
		/// 
		/// Zmianą bezpieczeństwa jest włączenie/wyłączenie logowania przez zabezpieczenie logowania konta przed beznadziejnym adminem.
		/// </summary>
		public static event EventHandler SecurityChanged
		{
			add
			{
				// Null handlers are ignored on both add and remove.
				if (value != null)
					try
					{
						// The handler list itself is the lock object, and a handler already in the
						// list is not added twice.
						lock (SessionData.SecurityChangedHandlers)
							if (!SessionData.SecurityChangedHandlers.Contains(value))
								SessionData.SecurityChangedHandlers.Add(value);
					}
					catch (Exception x)
					{
						// Registration errors are passed to Verify instead of being thrown to the
						// subscriber.
						EVRIVIKUtility.Verify(new CResult("RegisterForSecurityChanged", x));
					}
			}
			remove
			{
				if (value != null)
					try
					{
						// Removal takes the same lock as add. Removing a handler that is not
						// registered does nothing.
						lock (SessionData.SecurityChangedHandlers)
							if (SessionData.SecurityChangedHandlers.Contains(value))
								SessionData.SecurityChangedHandlers.Remove(value);
					}
					catch (Exception x)
					{
						EVRIVIKUtility.Verify(new CResult("UnregisterForSecurityChanged", x));
					}
			}
		}

		/// <summary>
		/// Zasobnik danych sesji aktywnej
		/// </summary>
		private class CSessionData
		{
			/// <summary>
			/// The Initializying and Initialized flags are shared state for initialization.
			/// </summary>
			public bool Initializying;
			public BoolLock Initialized = new BoolLock(false);
			/// <summary>
			/// Each list holds the subscribers of one FUsers event; SecurityChangedHandlers is the
			/// list read by the IntegratedLogonSecured setter and kept by SecurityChanged.
			/// </summary>
			public List<EventHandler<CancelRemovingUserEventArgs>> RemovingUserHandlers = new List<EventHandler<CancelRemovingUserEventArgs>>();
			public List<EventHandler<RemovedUserEventArgs>> RemovedUserHandlers = new List<EventHandler<RemovedUserEventArgs>>();
			public List<EventHandler<AddedUserEventArgs>> AddedUserHandlers = new List<EventHandler<AddedUserEventArgs>>();
			public List<EventHandler<ModifiedUserEventArgs>> ModifiedUserHandlers = new List<EventHandler<ModifiedUserEventArgs>>();
			public List<PasswordPolicyViolationEventHandler> PasswordPolicyViolationHandlers = new List<PasswordPolicyViolationEventHandler>();
			public List<ResultEventHandler<UserChangedEventArgs>> UserChangedHandlers = new List<ResultEventHandler<UserChangedEventArgs>>();
			public List<EventHandler<CancelUserChangingEventArgs>> UserChangingHandlers = new List<EventHandler<CancelUserChangingEventArgs>>();
			public List<EventHandler> SecurityChangedHandlers = new List<EventHandler>();
		}

		/// <summary>
		/// Kolumny tabeli użytkowników.
		/// </summary>
		public static class Columns
		{
			/// <summary>
			/// One shared dataset instance supplies the column objects below. Filter conditions
			/// built from them refer to columns of this table, not of the table a query fills.
			/// </summary>
			internal static readonly DSUsers ds = new DSUsers();
			/// <summary>
			/// ID
			/// </summary>
			public static readonly DataColumn IntId = ds.Users.IdColumn;
			/// <summary>
			/// GUID
			/// </summary>
			public static readonly DataColumn GuidId = ds.Users.GuidColumn;
			/// <summary>
			/// Nazwa
			/// </summary>
			public static readonly DataColumn LoginName = ds.Users.LoginNameColumn;
			/// <summary>
			/// Hasło
			/// </summary>
			public static readonly DataColumn Password = ds.Users.LoginPwdColumn;
			/// <summary>
			/// Opis
			/// </summary>
			public static readonly DataColumn Description = ds.Users.DescriptionColumn;
			/// <summary>
			/// Na okres
			/// </summary>
			public static readonly DataColumn ActiveFrom = ds.Users.ActiveFromColumn;
			/// <summary>
			/// Na okres
			/// </summary>
			public static readonly DataColumn ActiveTo = ds.Users.ActiveToColumn;
			/// <summary>
			/// Wyłączony
			/// </summary>
			public static readonly DataColumn Disabled = ds.Users.DisabledColumn;
			/// <summary>
			/// Uwierzytelnienie
			/// </summary>
			public static readonly DataColumn Authentication = ds.Users.AuthenticationColumn;

			
		}
		/// <summary>
		/// Operacje filtrujące żródło danych (analogia do LINQ).
		/// </summary>
		public static partial class Filter
		{
			/// <summary>
			/// Wszystkie.
			/// </summary>
			/// <param name="users"></param>
			/// <returns></returns>
			public static IResult All(out IList<IUser> users)
			{
				// An empty condition list places no restriction, so every user is returned as
				// CUser objects.
				return ByCustom(new ICondition[] { }, out users);
			}
			/// <summary>
			/// ID jest większe od podanego.
			/// </summary>
			/// <param name="id"></param>
			/// <param name="bordersCounts"></param>
			/// <param name="users"></param>
			/// <returns></returns>
			public static IResult ByIdGreaterThan(IIdentifier id, bool bordersCounts, out IList<IUser> users)
			{
				// With bordersCounts set, the given ID itself is included (>=); otherwise the
				// comparison is strict (>).
				return ByCustom(
					new ICondition[] 
					{
						new CCondition(FUsers.Columns.IntId, 
							bordersCounts? SSOperationType.GreaterOrEqual : SSOperationType.Greater, 
							id.IntId)
					},
					out users);
			}
			/// <summary>
			/// ID jest mniejsze od podanego.
			/// </summary>
			/// <param name="id"></param>
			/// <param name="bordersCounts"></param>
			/// <param name="users"></param>
			/// <returns></returns>
			public static IResult ByIdLessThan(IIdentifier id, bool bordersCounts, out IList<IUser> users)
			{
				// With bordersCounts set, the given ID is included (<=); otherwise the comparison
				// is strict (<).
				return ByCustom(
					new ICondition[] 
					{
						new CCondition(FUsers.Columns.IntId, 
							bordersCounts? SSOperationType.LessOrEqual : SSOperationType.Less, 
							id.IntId)
					},
					out users);
			}
			/// <summary>
			/// ID jest w określonym zakresie.
			/// </summary>
			/// <param name="idFrom"></param>
			/// <param name="idTo"></param>
			/// <param name="bordersCounts"></param>
			/// <param name="users"></param>
			/// <returns></returns>
			public static IResult ByIdInRange(IIdentifier idFrom, IIdentifier idTo, bool bordersCounts, out IList<IUser> users)
			{
				// Both bounds are added as separate conditions with no explicit logic, unlike
				// ByIdNotInRange, which marks its second condition Or. For example, 10 to 20 with
				// bordersCounts true gives Id >= 10 and Id <= 20.
				return ByCustom(
					new ICondition[] 
					{
						new CCondition(FUsers.Columns.IntId,
							bordersCounts? SSOperationType.GreaterOrEqual : SSOperationType.Greater, 
							idFrom.IntId),
						new CCondition(FUsers.Columns.IntId, 
							bordersCounts? SSOperationType.LessOrEqual : SSOperationType.Less, 
							idTo.IntId)
					},
					out users);
			}
			/// <summary>
			/// ID nie jest z określonego zakresu.
			/// </summary>
			/// <param name="idFrom"></param>
			/// <param name="idTo"></param>
			/// <param name="bordersCounts"></param>
			/// <param name="users"></param>
			/// <returns></returns>
			public static IResult ByIdNotInRange(IIdentifier idFrom, IIdentifier idTo, bool bordersCounts, out IList<IUser> users)
			{
				// The second condition is marked Or, so a row matches below idFrom or above idTo.
				// For example, 10 to 20 with bordersCounts true gives Id <= 10 or Id >= 20, so 10
				// and 20 themselves are returned.
				return ByCustom(
					new ICondition[] 
					{
						new CCondition(FUsers.Columns.IntId, 
							bordersCounts? SSOperationType.LessOrEqual : SSOperationType.Less, 
							idFrom.IntId),
						new CCondition(SSLogic.Or, FUsers.Columns.IntId, 
							bordersCounts? SSOperationType.GreaterOrEqual : SSOperationType.Greater, 
							idTo.IntId)
					},
					out users);
			}
			/// <summary>
			/// Nazwa pasuje do maski.
			/// </summary>
			/// <param name="likeMask"></param>
			/// <param name="users"></param>
			/// <returns></returns>
			public static IResult ByLoginNameLike(string likeMask, out IList<IUser> users)
			{
				// The mask is passed unchanged to a Like condition, so any wildcards must already
				// be in it.
				return ByCustom(
					new ICondition[] 
					{
						new CCondition(FUsers.Columns.LoginName, 
							SSOperationType.Like, 
							likeMask)
					},
					out users);
			}
			/// <summary>
			/// Opis pasuje do maski.
			/// </summary>
			/// <param name="likeMask"></param>
			/// <param name="users"></param>
			/// <returns></returns>
			public static IResult ByDescriptionLike(string likeMask, out IList<IUser> users)
			{
				// This works as the login-name filter does, but matches the Description column.
				return ByCustom(
					new ICondition[] 
					{
						new CCondition(FUsers.Columns.Description, 
							SSOperationType.Like, 
							likeMask)
					},
					out users);
			}

			internal static IResult ByCustom(IEnumerable<ICondition> conditions, out IList<IUser> users)
			{
				// Delegates to the aggregate overload with an empty aggregate list.
				return ByCustom(conditions, new IAggregate[] { }, out users);
			}

			internal static IResult ByCustom(IEnumerable<ICondition> conditions, IEnumerable<IAggregate> aggregates, out IList<IUser> users)
			{
				users = null;
				DSUsers.UsersDataTable dt;
				// The table-returning overload runs the query first, and its result is wrapped in
				// a new CResult for this call.
				CResult ret = new CResult(ByCustom(conditions, aggregates, out dt));
				try
				{
					using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
					{
						if (ret.Success)
						{
							// Rows are converted into CUser objects in table order, and only when
							// the query succeeded; otherwise users stays null.
							users = new List<IUser>(dt.Count);
							foreach (DSUsers.UsersRow r in dt)
								users.Add(new CUser(r));
						}
					}
				}
				catch (Exception x)
				{
					// An exception during conversion discards any partly filled list, so users is
					// either complete or null.
					users = null;
					ret.Add(x);
				}
				return ret;
			}
			/// <summary>
			/// Wszystkie.
			/// </summary>
			/// <param name="users"></param>
			/// <returns></returns>
			public static IResult All(out DSUsers.UsersDataTable users)
			{
				// This is the data-table counterpart of All: the empty condition list returns the
				// users table itself, without converting rows into CUser objects.
				return ByCustom(new ICondition[] { }, out users);
			}
			/// <summary>
			/// ID jest większe od podanego.
			/// </summary>
			/// <param name="id"></param>
			/// <param name="bordersCounts"></param>
			/// <param name="users"></param>
			/// <returns></returns>
			public static IResult ByIdGreaterThan(IIdentifier id, bool bordersCounts, out DSUsers.UsersDataTable users)
			{
				// Same conditions as the list overload, but the caller gets the filled users data
				// table.
				return ByCustom(
					new ICondition[] 
					{
						new CCondition(FUsers.Columns.IntId, 
							bordersCounts? SSOperationType.GreaterOrEqual : SSOperationType.Greater, 
							id.IntId)
					},
					out users);
			}
			/// <summary>
			/// ID jest mniejsze od podanego.
			/// </summary>
			/// <param name="id"></param>
			/// <param name="bordersCounts"></param>
			/// <param name="users"></param>
			/// <returns></returns>
			public static IResult ByIdLessThan(IIdentifier id, bool bordersCounts, out DSUsers.UsersDataTable users)
			{
				// Same conditions as the list overload of ByIdLessThan, returned as a data table.
				return ByCustom(
					new ICondition[] 
					{
						new CCondition(FUsers.Columns.IntId, 
							bordersCounts? SSOperationType.LessOrEqual : SSOperationType.Less, 
							id.IntId)
					},
					out users);
			}
			/// <summary>
			/// ID jest w określonym zakresie.
			/// </summary>
			/// <param name="idFrom"></param>
			/// <param name="idTo"></param>
			/// <param name="bordersCounts"></param>
			/// <param name="users"></param>
			/// <returns></returns>
			public static IResult ByIdInRange(IIdentifier idFrom, IIdentifier idTo, bool bordersCounts, out DSUsers.UsersDataTable users)
			{
				// Same two bound conditions as the list overload of ByIdInRange, returned as a
				// data table.
				return ByCustom(
					new ICondition[] 
					{
						new CCondition(FUsers.Columns.IntId,
							bordersCounts? SSOperationType.GreaterOrEqual : SSOperationType.Greater, 
							idFrom.IntId),
						new CCondition(FUsers.Columns.IntId, 
							bordersCounts? SSOperationType.LessOrEqual : SSOperationType.Less, 
							idTo.IntId)
					},
					out users);
			}
			/// <summary>
			/// ID nie jest z określonego zakresu.
			/// </summary>
			/// <param name="idFrom"></param>
			/// <param name="idTo"></param>
			/// <param name="bordersCounts"></param>
			/// <param name="users"></param>
			/// <returns></returns>
			public static IResult ByIdNotInRange(IIdentifier idFrom, IIdentifier idTo, bool bordersCounts, out DSUsers.UsersDataTable users)
			{
				// The second condition is again marked Or, matching rows outside the range,
				// returned as a data table.
				return ByCustom(
					new ICondition[] 
					{
						new CCondition(FUsers.Columns.IntId, 
							bordersCounts? SSOperationType.LessOrEqual : SSOperationType.Less, 
							idFrom.IntId),
						new CCondition(SSLogic.Or, FUsers.Columns.IntId, 
							bordersCounts? SSOperationType.GreaterOrEqual : SSOperationType.Greater, 
							idTo.IntId)
					},
					out users);
			}
			/// <summary>
			/// Nazwa pasuje do maski.
			/// </summary>
			/// <param name="likeMask"></param>
			/// <param name="users"></param>
			/// <returns></returns>
			public static IResult ByLoginNameLike(string likeMask, out DSUsers.UsersDataTable users)
			{
				// There is no data-table variant of ByDescriptionLike; only the login-name mask is
				// offered here.
				return ByCustom(
					new ICondition[] 
					{
						new CCondition(FUsers.Columns.LoginName, 
							SSOperationType.Like, 
							likeMask)
					},
					out users);
			}
		}
	}

}
