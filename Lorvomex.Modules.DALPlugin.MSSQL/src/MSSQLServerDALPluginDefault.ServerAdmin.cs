/*
 * Private handlers of the default MSSQL plugin for server logins and rights, database lists,
 * resource locks, table and constraint changes, and rows of the effective-permissions table. The
 * parameter helpers read values from a DALParameterCollection and write results back into it, so a
 * caller reads outputs from the same collection it passed in. Handlers that touch the server open
 * SAConnection or Connection inside SqlConnectionInTransClose, build the command with NewSACommand
 * and run it. IResult handlers catch exceptions into their CResult, while the list- and
 * value-returning methods let exceptions reach the caller. The table and constraint handlers only
 * build T-SQL into cmdText for the caller to run, and UpgradeTable, DropPK and CreatePK first pass
 * CheckTableDefinitionChangeAllowed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Interfaces;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
	/// <summary>
	/// Piece of the default plugin written again from its callers (GetCommand, MsSqlLockMgr): server logins
	/// and rights, database lists, locks, table upgrade and constraint commands, effective permissions.
	/// </summary>
	public partial class MSSQLServerDALPluginDefault : MSSQLServerDALPluginBase, IDisposable
	{
		#region Parameter helpers

		/// <summary>
		/// Wartość parametru o podanej nazwie (z '@' lub bez); defaultValue gdy parametru brak lub jest pusty.
		/// </summary>
		internal static object GetParamValue(DALParameterCollection dp, string name, object defaultValue)
		{
			// A null collection counts as a missing parameter, so callers get defaultValue instead
			// of an exception.
			if (dp == null)
				return defaultValue;
			// The lookup uses the corrected name, so callers may pass either spelling, for example
			// "LockType" or "@LockType".
			string pn = DALParameter.CorrectParameterName(name);
			if (!dp.Contains(pn))
				return defaultValue;
			// The 'as' cast turns an entry of another type into null, which then also falls back
			// to defaultValue.
			DALParameter p = dp[pn] as DALParameter;
			// A DBNull value counts as absent, so GetParamValue(dp, "LockType", 0) gives 0 both
			// when the parameter is missing and when it holds DBNull.
			if (p == null || p.Value == null || p.Value == DBNull.Value)
				return defaultValue;
			return p.Value;
		}

		/// <summary>
		/// Ustawia wartość parametru o podanej nazwie; parametru, którego brak, dodaje (typ z wartości).
		/// </summary>
		internal static void SetParamValue(DALParameterCollection dp, string name, object value)
		{
			// dp must not be null here, because Contains is called on it without a check.
			string pn = DALParameter.CorrectParameterName(name);
			if (dp.Contains(pn))
			{
				((DALParameter)dp[pn]).Value = value;
			}
			else
			{
				// A missing parameter is added under the corrected name without its first
				// character, with a DbType that SCConvert derives from the runtime type of the
				// value; a null value is typed as object. For example, SetParamValue(dp,
				// "LockResult", 3) adds an Int32-typed parameter holding 3.
				DALParameter p = new DALParameter(pn.Substring(1), SCConvert.GetDbType(value == null ? typeof(object) : value.GetType()), value);
				dp.Add(p);
			}
		}

		/// <summary>
		/// Gives null when GetParamValue falls back to its default; otherwise gives ToString of the
		/// value, so an int 7 becomes "7".
		/// </summary>
		private static string GetStringParam(DALParameterCollection dp, string name)
		{
			object o = GetParamValue(dp, name, null);
			return o == null ? null : o.ToString();
		}

		/// <summary>Literał N'...' z podwojonymi apostrofami (nazwy obiektów wpisywane w tekst polecenia).</summary>
		private static string NLiteral(string s)
		{
			// A null string becomes N''. For example, O'Hara becomes N'O''Hara', which can be
			// embedded in COL_LENGTH or OBJECT_ID calls inside generated text.
			return "N'" + (s ?? string.Empty).Replace("'", "''") + "'";
		}

		/// <summary>Nazwa schematu tabeli (bez nawiasów).</summary>
		private string SchemaOf(DataTable dt)
		{
			// The namespace from the ExtendedAttribute property wins over SqlNameSpace. All
			// leading and trailing brackets are trimmed because callers pass the result to
			// QUOTENAME, which adds its own; "[SSCommon]" becomes "SSCommon".
			DALExtendedPropAttribute propext = dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
			string ns = (propext != null ? propext.Namespace : SqlNameSpace) ?? string.Empty;
			return ns.Trim('[', ']');
		}

		/// <summary>Polecenie wykonywane na połączeniu SA z parametrami z kolekcji (wartości zawsze jako parametry).</summary>
		private SqlCommand NewSACommand(string text, SqlConnection conn, params SqlParameter[] parameters)
		{
			// The timeout is read once, when the command is built.
			SqlCommand cmd = new SqlCommand(text, conn) { CommandTimeout = TimeoutScope.CurrentTimeoutSeconds };
			cmd.Parameters.AddRange(parameters);
			// Every command made by this helper goes through TransactionHelper.SetupCommand after
			// its parameters are added.
			TransactionHelper.SetupCommand(cmd, true);
			return cmd;
		}

		private static SqlParameter NVarChar(string name, string value)
		{
			// Size -1 makes the parameter nvarchar(max). A null value is sent as DBNull because
			// SqlClient treats a parameter whose Value is null as not supplied.
			return new SqlParameter(name, SqlDbType.NVarChar, -1) { Value = (object)value ?? DBNull.Value };
		}

		/// <summary>
		/// Reads only the first column of each row and skips NULL cells, so the list can be shorter
		/// than the number of rows. Each value is turned into text with ToString.
		/// </summary>
		private List<string> ReadStrings(SqlCommand cmd)
		{
			List<string> list = new List<string>();
			using (SqlDataReader reader = cmd.ExecuteReader())
			{
				while (reader.Read())
				{
					if (!reader.IsDBNull(0))
						list.Add(reader.GetValue(0).ToString());
				}
			}
			return list;
		}

		#endregion

		#region Server logins

		/// <summary>
		/// Zakłada na serwerze loginy administratora i użytkownika (@AdminLogin/@AdminPwd, @UserLogin/@UserPwd), o ile ich nie ma.
		/// </summary>
		private IResult InstallServerLogins(DALParameterCollection dp)
		{
			// The result carries the handler's name, so a failure recorded on it says which
			// operation failed.
			CResult res = CResult.New("InstallServerLogins");
			try
			{
				// Server-level work such as creating logins runs on SAConnection. The permission
				// and generic handlers further down use Connection instead.
				SqlConnection conn = SAConnection;
				using (new SqlConnectionInTransClose(conn))
				{
					// Logins and passwords are passed only as parameters, never written into the
					// text. A missing one reaches the server as NULL, and
					// SpecialCommands.InstallServerLogins decides what happens then.
					SqlCommand cmd = NewSACommand(SpecialCommands.InstallServerLogins, conn,
						NVarChar("@AdminLogin", GetStringParam(dp, PN_AdminLogin)),
						NVarChar("@AdminPwd", GetStringParam(dp, PN_AdminPwd)),
						NVarChar("@UserLogin", GetStringParam(dp, PN_UserLogin)),
						NVarChar("@UserPwd", GetStringParam(dp, PN_UserPwd)));
					cmd.ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				// Exceptions are recorded on the result and not rethrown, so the caller must check
				// the result.
				res.Add(ex);
			}
			return res;
		}

		/// <summary>
		/// Azure: loginy zakłada się w bazie master (bez opcji polityki haseł).
		/// </summary>
		private IResult InstallServerLoginsAzure(DALParameterCollection dp)
		{
			CResult res = CResult.New("InstallServerLoginsAzure");
			try
			{
				// ExecuteDDLScript takes a DALParameterCollection, so the values are wrapped as
				// DALParameters named without '@', while the script refers to them as @AdminLogin
				// and so on. A missing value becomes DBNull.
				DALParameterCollection logins = new DALParameterCollection();
				logins.Add(new DALParameter("AdminLogin", DbType.String, (object)GetStringParam(dp, PN_AdminLogin) ?? DBNull.Value));
				logins.Add(new DALParameter("AdminPwd", DbType.String, (object)GetStringParam(dp, PN_AdminPwd) ?? DBNull.Value));
				logins.Add(new DALParameter("UserLogin", DbType.String, (object)GetStringParam(dp, PN_UserLogin) ?? DBNull.Value));
				logins.Add(new DALParameter("UserPwd", DbType.String, (object)GetStringParam(dp, PN_UserPwd) ?? DBNull.Value));
				// True is the same first argument that HasUserRight passes as onMaster. A login is
				// created only when its name is not NULL and no sys.sql_logins row already has
				// that name. CREATE LOGIN does not take variables, so the statement is built as
				// text: QUOTENAME brackets the name, QUOTENAME with a quote character makes the
				// password a quoted literal, and sp_executesql runs the result.
				this.ExecuteDDLScript(true,
					"IF @AdminLogin IS NOT NULL AND NOT EXISTS (SELECT 1 FROM sys.sql_logins WHERE name = @AdminLogin) " +
					"BEGIN DECLARE @s1 nvarchar(max) = N'CREATE LOGIN ' + QUOTENAME(@AdminLogin) + N' WITH PASSWORD = ' + QUOTENAME(@AdminPwd, N''''); EXEC sp_executesql @s1; END; " +
					"IF @UserLogin IS NOT NULL AND NOT EXISTS (SELECT 1 FROM sys.sql_logins WHERE name = @UserLogin) " +
					"BEGIN DECLARE @s2 nvarchar(max) = N'CREATE LOGIN ' + QUOTENAME(@UserLogin) + N' WITH PASSWORD = ' + QUOTENAME(@UserPwd, N''''); EXEC sp_executesql @s2; END;",
					logins);
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		/// <summary>
		/// Loginy serwera (małymi literami, jak porównuje je FDatabase.ServerHasIntegratedLogin).
		/// </summary>
		private IList<string> GetServerLogins()
		{
			// Logins are lower-cased so that comparisons ignore case; "Server\Admins" is stored as
			// "server\admins".
			List<string> logins = new List<string>();
			SqlConnection conn = SAConnection;
			using (new SqlConnectionInTransClose(conn))
			{
				// ToLower uses the current culture.
				foreach (string login in ReadStrings(NewSACommand(SpecialCommands.GetServerLogins, conn)))
					logins.Add(login.ToLower());
			}
			return logins;
		}

		/// <summary>
		/// Grupy Windows bieżącego (zintegrowanego) użytkownika, które mają login na serwerze.
		/// </summary>
		private IList<string> GetIntegratedUserGroups()
		{
			// This uses Connection and not SAConnection, because sys.login_token lists the tokens
			// of the login that runs the query. The filter principal_id > 0 keeps only Windows
			// groups that map to a server principal.
			SqlConnection conn = Connection;
			using (new SqlConnectionInTransClose(conn))
			{
				// The reader is closed inside ReadStrings before the connection scope ends.
				return ReadStrings(NewSACommand(
					"SELECT name FROM sys.login_token WHERE type = N'WINDOWS GROUP' AND principal_id > 0", conn));
			}
		}

		/// <summary>Tryb uwierzytelniania serwera: 1 - tylko Windows, 0 - mieszany; null gdy nieznany.</summary>
		private int? GetAuthenticationMode()
		{
			SqlConnection conn = SAConnection;
			using (new SqlConnectionInTransClose(conn))
			{
				// A NULL or empty scalar means the mode is unknown and gives null. Any other value
				// is converted to int, so 0 gives 0.
				object o = NewSACommand(SpecialCommands.GetAuthenticationMode, conn).ExecuteScalar();
				if (o == null || o == DBNull.Value)
					return null;
				return Convert.ToInt32(o);
			}
		}

		private IResult IsWindowsLogonOnServerEnabled(out bool enabled)
		{
			CResult res = CResult.New("IsWindowsLogonOnServerEnabled");
			// The out value starts as false, so it stays false when reading the mode throws.
			enabled = false;
			try
			{
				// Logowanie Windows działa w obu trybach serwera; Azure SQL go nie ma.
				enabled = GetAuthenticationMode().HasValue && !GetIsAzureCommand();
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		private IResult IsStandardUserLogonOnServerEnabled(out bool enabled)
		{
			CResult res = CResult.New("IsStandardUserLogonOnServerEnabled");
			enabled = false;
			try
			{
				// Only a known mode of exactly 0 enables standard logins. Mode 1 gives false, and
				// an unknown mode (null) also gives false.
				int? mode = GetAuthenticationMode();
				enabled = mode.HasValue && mode.Value == 0;
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		#endregion

		#region User rights

		/// <summary>
		/// Wykonuje skalarne sprawdzenie praw (@UserName - login, DBNull - bieżący login); 1 oznacza prawo.
		/// </summary>
		private IResult HasUserRight(string name, string sql, bool onMaster, DALParameterCollection dp, out bool hasRight)
		{
			// The name becomes the result's name, which tells the wrapper methods below apart in
			// error reports.
			CResult res = CResult.New(name);
			hasRight = false;
			try
			{
				DALParameterCollection pars = new DALParameterCollection();
				// A missing @UserName is sent as DBNull, which the summary says means the current
				// login. The parameter is named without '@', as DALParameters are elsewhere here.
				pars.Add(new DALParameter("UserName", DbType.String, (object)GetStringParam(dp, "@UserName") ?? DBNull.Value));
				object o = this.ExecuteDDLScript<object>(onMaster, sql, pars, true);
				// Only a scalar of exactly 1 grants the right: 0, 2 or NULL give false. A value
				// that Convert.ToInt32 cannot read throws, so it is recorded on the result and
				// hasRight stays false.
				hasRight = o != null && o != DBNull.Value && Convert.ToInt32(o) == 1;
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		private IResult HasUserRightsToCreateDatabase(DALParameterCollection dp, out bool hasRight)
		{
			// Every right check in this region passes true as onMaster, so all of them run against
			// master.
			return HasUserRight("HasUserRightsToCreateDatabase", SpecialCommands.HasUserRightsToCreateDatabase, true, dp, out hasRight);
		}

		private IResult HasUserRightsToCreateDatabaseAzure(DALParameterCollection dp, out bool hasRight)
		{
			// The Azure create check uses the dbmanager role query instead of the on-premises
			// command.
			return HasUserRight("HasUserRightsToCreateDatabaseAzure", SpecialCommands.HasUserRoleDbmanagerAzure, true, dp, out hasRight);
		}

		private IResult HasUserRightsToJoinDatabase(DALParameterCollection dp, out bool hasRight)
		{
			return HasUserRight("HasUserRightsToJoinDatabase", SpecialCommands.HasUserRightsToJoinDatabase, true, dp, out hasRight);
		}

		private IResult HasUserRightsToJoinDatabaseAzure(DALParameterCollection dp, out bool hasRight)
		{
			// Dołączenie bazy na Azure wymaga tych samych uprawnień co jej założenie (rola dbmanager).
			return HasUserRight("HasUserRightsToJoinDatabaseAzure", SpecialCommands.HasUserRoleDbmanagerAzure, true, dp, out hasRight);
		}

		private IResult HasUserRightsToAddLogins(DALParameterCollection dp, out bool hasRight)
		{
			return HasUserRight("HasUserRightsToAddLogins", SpecialCommands.HasUserRightsToAddLogins, true, dp, out hasRight);
		}

		private IResult HasUserRightsToAddLoginsAzure(DALParameterCollection dp, out bool hasRight)
		{
			// On Azure, the right to add logins is the loginmanager role check.
			return HasUserRight("HasUserRightsToAddLoginsAzure", SpecialCommands.HasUserRoleLoginmanagerAzure, true, dp, out hasRight);
		}

		#endregion

		#region Database users

		/// <summary>
		/// Tworzy w bazie firmy użytkowników dla loginów administratora i użytkownika
		/// (@AdminLogin, @UserLogin; @FixAlienAdmin/@FixAlienUser - przepięcie użytkownika z innego serwera na login).
		/// </summary>
		private IResult CreateDBUsers(DALParameterCollection dp)
		{
			CResult res = CResult.New("CreateDBUsers");
			try
			{
				SqlConnection conn = SAConnection;
				using (new SqlConnectionInTransClose(conn))
				{
					// The two flags default to false when missing. Convert.ToBoolean accepts
					// true/false values, numbers (0 is false, any other number is true) and the
					// strings "True"/"False".
					SqlCommand cmd = NewSACommand(SpecialCommands.CreateNewDbUsers, conn,
						NVarChar("@AdminLogin", GetStringParam(dp, PN_AdminLogin)),
						NVarChar("@UserLogin", GetStringParam(dp, PN_UserLogin)),
						new SqlParameter("@FixAlienAdmin", SqlDbType.Bit) { Value = Convert.ToBoolean(GetParamValue(dp, PN_FixAlienAdmin, false)) },
						new SqlParameter("@FixAlienUser", SqlDbType.Bit) { Value = Convert.ToBoolean(GetParamValue(dp, PN_FixAlienUser, false)) });
					cmd.ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		/// <summary>
		/// Azure: użytkownik bazy powstaje z loginu (CreateSQLUser4Azure), potem dostaje role jak w CreateDBUsers.
		/// </summary>
		private IResult CreateDBUsersAzure(DALParameterCollection dp)
		{
			CResult res = CResult.New("CreateDBUsersAzure");
			try
			{
				string admin = GetStringParam(dp, PN_AdminLogin);
				string user = GetStringParam(dp, PN_UserLogin);
				// A database user is first made from each non-empty login, so that the role script
				// below finds its principal. A missing or empty login is skipped.
				if (!string.IsNullOrEmpty(admin))
					CreateSQLUser4Azure(admin);
				if (!string.IsNullOrEmpty(user))
					CreateSQLUser4Azure(user);

				DALParameterCollection pars = new DALParameterCollection();
				pars.Add(new DALParameter("AdminLogin", DbType.String, (object)admin ?? DBNull.Value));
				pars.Add(new DALParameter("UserLogin", DbType.String, (object)user ?? DBNull.Value));
				// False runs the script on the company database, not master. The admin is added to
				// db_owner only if it exists and is not already a member. The user gets
				// db_datareader, db_datawriter and EXECUTE only if it exists and is not db_owner,
				// so a user that is already db_owner is left as it is.
				this.ExecuteDDLScript(false,
					"IF @AdminLogin IS NOT NULL AND EXISTS (SELECT 1 FROM sys.database_principals WHERE name = @AdminLogin) AND IS_ROLEMEMBER(N'db_owner', @AdminLogin) = 0 " +
					"BEGIN DECLARE @s1 nvarchar(max) = N'ALTER ROLE db_owner ADD MEMBER ' + QUOTENAME(@AdminLogin); EXEC sp_executesql @s1; END; " +
					"IF @UserLogin IS NOT NULL AND EXISTS (SELECT 1 FROM sys.database_principals WHERE name = @UserLogin) AND IS_ROLEMEMBER(N'db_owner', @UserLogin) = 0 " +
					"BEGIN DECLARE @s2 nvarchar(max) = N'ALTER ROLE db_datareader ADD MEMBER ' + QUOTENAME(@UserLogin) + N'; ALTER ROLE db_datawriter ADD MEMBER ' + QUOTENAME(@UserLogin) + N'; GRANT EXECUTE TO ' + QUOTENAME(@UserLogin); EXEC sp_executesql @s2; END;",
					pars);
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		#endregion

		#region Databases on the server

		/// <summary>Bazy użytkowników serwera (bez systemowych), do których login SA ma dostęp.</summary>
		private IList<string> GetServerDatabases()
		{
			SqlConnection conn = SAConnection;
			using (new SqlConnectionInTransClose(conn))
			{
				// The SpecialCommands text goes through FormatString with no arguments before it
				// is run on SAConnection.
				return ReadStrings(NewSACommand(EVRIVIKUtility.FormatString(SpecialCommands.GetServerDatabases), conn));
			}
		}

		/// <summary>
		/// Bazy, których właściwość rozszerzona o podanej nazwie ma jedną z podanych (oddzielonych przecinkami) wartości.
		/// </summary>
		private List<string> GetServerDatabasesWithProperty(string sql, string propertyValues)
		{
			SqlConnection conn = SAConnection;
			using (new SqlConnectionInTransClose(conn))
			{
				// A null value list is sent as an empty string rather than NULL. The whole
				// comma-separated list travels in one parameter, and the SQL text does any
				// splitting.
				return ReadStrings(NewSACommand(sql, conn, NVarChar("@Values", propertyValues ?? string.Empty)));
			}
		}

		/// <summary>
		/// Bazy aplikacji wskazanego właściciela (@AppOwner: kody oddzielone przecinkami; CMN - każda baza z typem).
		/// </summary>
		private List<string> GetServerDatabasesForAppOwner(DALParameterCollection dp)
		{
			// @AppOwner is passed through unchanged as the comma-separated value list.
			return GetServerDatabasesWithProperty(SpecialCommands.GetServerDatabasesForOwner, GetStringParam(dp, "@AppOwner"));
		}

		/// <summary>Bazy o wskazanym typie bazy Sage (@SageDatabaseType).</summary>
		private List<string> GetServerDatabasesByType(DALParameterCollection dp)
		{
			return GetServerDatabasesWithProperty(SpecialCommands.GetServerDatabasesByType, GetStringParam(dp, "@SageDatabaseType"));
		}

		/// <summary>
		/// Krótka informacja o firmie bieżącej bazy (właściwości rozszerzone bazy, nazwa serwera i bazy).
		/// </summary>
		private FDatabase.CompanyShortInfo GetCompanyShortInfo(DALParameterCollection dp)
		{
			// This reads the database that Connection is logged on to, taking only the first row
			// of the result.
			SqlConnection conn = Connection;
			using (new SqlConnectionInTransClose(conn))
			{
				using (SqlDataReader reader = NewSACommand(SpecialCommands.GetCompanyShortInfo, conn).ExecuteReader())
				{
					// No row gives null, not an empty info object.
					if (!reader.Read())
						return null;
					FDatabase.CompanyShortInfo info = new FDatabase.CompanyShortInfo();
					info.Name = reader.IsDBNull(0) ? null : reader.GetValue(0).ToString();
					info.Shortcut = reader.IsDBNull(1) ? null : reader.GetValue(1).ToString();
					info.NIP = reader.IsDBNull(2) ? null : reader.GetValue(2).ToString();
					Version v;
					// Version.TryParse needs at least major.minor, so "12.3.0" is stored while
					// "12" or text that is not a version leaves SystemVersion unset. Columns 0 to
					// 5 are read by position, so the order of the command's columns must stay
					// fixed.
					if (!reader.IsDBNull(3) && Version.TryParse(reader.GetValue(3).ToString(), out v))
						info.SystemVersion = v;
					info.ServerName = reader.IsDBNull(4) ? null : reader.GetValue(4).ToString();
					info.DBName = reader.IsDBNull(5) ? null : reader.GetValue(5).ToString();
					return info;
				}
			}
		}

		/// <summary>
		/// Zapisuje typ bazy (@DatabaseType) jako właściwość rozszerzoną bieżącej bazy; zwraca zapisany typ.
		/// </summary>
		private string SetDatabaseType(DALParameterCollection dp)
		{
			// A missing type is sent as DBNull. The method returns the value taken from the
			// parameters and does not read it back from the database.
			string type = GetStringParam(dp, "@DatabaseType");
			SqlConnection conn = SAConnection;
			using (new SqlConnectionInTransClose(conn))
			{
				NewSACommand(SpecialCommands.SetDatabaseTypeProperty, conn, NVarChar("@DatabaseType", type)).ExecuteNonQuery();
			}
			return type;
		}

		/// <summary>
		/// Informacje o bazach podanych w @XMLData (Databases/Database/DBName): typ bazy, dane firmy i wersja systemu.
		/// </summary>
		private List<DatabaseInformations> GetServerDatabasesInformations(DALParameterCollection dp)
		{
			List<DatabaseInformations> list = new List<DatabaseInformations>();
			string xml = GetStringParam(dp, "@XMLData");
			// Null or empty XML gives an empty list without opening a connection.
			if (string.IsNullOrEmpty(xml))
				return list;

			SqlConnection conn = SAConnection;
			using (new SqlConnectionInTransClose(conn))
			{
				// Only direct Database children of the root are read, whatever the root element is
				// called. The list keeps their order, and a repeated DBName gives a repeated
				// entry.
				foreach (XElement db in XElement.Parse(xml).Elements("Database"))
				{
					string name = (string)db.Element("DBName");
					// An entry with no DBName element, or an empty one, is skipped.
					if (string.IsNullOrEmpty(name))
						continue;
					DatabaseInformations info = new DatabaseInformations() { DatabaseName = name };
					// One query runs per database on the same open connection. Each reader is
					// disposed before the next one opens, because a connection without MARS allows
					// only one open reader at a time.
					using (SqlDataReader reader = NewSACommand(SpecialCommands.GetServerDatabasesInformations, conn, NVarChar("@DBName", name)).ExecuteReader())
					{
						if (reader.Read())
						{
							info.DatabaseType = reader.IsDBNull(0) ? null : reader.GetValue(0).ToString();
							info.CompanyFullName = reader.IsDBNull(1) ? null : reader.GetValue(1).ToString();
							info.CompanyNIP = reader.IsDBNull(2) ? null : reader.GetValue(2).ToString();
							Version v;
							if (!reader.IsDBNull(3) && Version.TryParse(reader.GetValue(3).ToString(), out v))
								info.SystemVersion = v;
						}
					}
					// A database for which the query returns no row is still listed, with only its
					// name set.
					list.Add(info);
				}
			}
			return list;
		}

		/// <summary>Rozmiar bieżącej bazy danych w MB.</summary>
		private double GetDatabaseSize()
		{
			SqlConnection conn = SAConnection;
			using (new SqlConnectionInTransClose(conn))
			{
				object o = NewSACommand(SpecialCommands.GetDatabaseSize, conn).ExecuteScalar();
				// A NULL or empty result gives 0.0 instead of throwing.
				return (o == null || o == DBNull.Value) ? 0.0 : Convert.ToDouble(o);
			}
		}

		#endregion

		#region Resource locks

		private IResult LockResource(DALParameterCollection dp)
		{
			// The result's name is Resource.GetLockCmdText, so lock failures are reported under
			// that text.
			CResult res = CResult.New(Resource.GetLockCmdText);
			try
			{
				int lockResult;
				// A LockType or LockOwner that is missing falls back to 0 and is cast to its enum
				// as 0. A ResourceName that is not a string makes the cast throw, and the
				// exception is recorded on the result.
				res.Check(LockManager.LockResource((string)GetParamValue(dp, "ResourceName", null),
					(DALFLockTypeEnum)Convert.ToInt32(GetParamValue(dp, "LockType", 0)),
					(DALFLockOwnerEnum)Convert.ToInt32(GetParamValue(dp, "LockOwner", 0)),
					out lockResult));
				// The outcome is written back into the caller's collection as LockResult, and the
				// parameter is added if the caller did not provide it.
				SetParamValue(dp, "LockResult", lockResult);
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		private IResult UnLockResource(DALParameterCollection dp)
		{
			CResult res = CResult.New(Resource.GetUnLockCmdText);
			try
			{
				int lockResult;
				// Unlocking takes no owner, only the resource name and the lock type.
				res.Check(LockManager.UnLockResource((string)GetParamValue(dp, "ResourceName", null),
					(DALFLockTypeEnum)Convert.ToInt32(GetParamValue(dp, "LockType", 0)),
					out lockResult));
				SetParamValue(dp, "LockResult", lockResult);
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		private IResult GetResourceLocksCount(DALParameterCollection dp)
		{
			CResult res = CResult.New("GetResourceLocksCount");
			try
			{
				int locksCount;
				res.Check(LockManager.GetResourceLocksCount((string)GetParamValue(dp, "ResourceName", null),
					(DALFLockTypeEnum)Convert.ToInt32(GetParamValue(dp, "LockType", 0)),
					out locksCount));
				// The count goes back to the caller as LocksCount in the same collection.
				SetParamValue(dp, "LocksCount", locksCount);
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		#endregion

		#region Table upgrade and constraints

		/// <summary>
		/// Dodaje do tabeli w bazie kolumny, które ma DataTable, a których tabela jeszcze nie ma.
		/// </summary>
		private IResult UpgradeTable(DataTable dt, out string cmdText)
		{
			CResult res = CResult.New(Resource.GetUpgradeTableCmdText, dt.TableName);
			cmdText = null;

			bool allowed;
			// When the check fails or refuses the change, cmdText stays null and the result is
			// returned as it is.
			if (!res.Check(CheckTableDefinitionChangeAllowed(dt, out allowed)) || !allowed)
			{
				return res;
			}

			try
			{
				string table = FullTableNaming(dt);
				StringBuilder sb = new StringBuilder();
				foreach (DataColumn dc in dt.Columns)
				{
					// Each column of the DataTable adds one guarded line. COL_LENGTH is NULL only
					// for a missing column, so existing columns are never altered. For example, a
					// DataTable with columns Id and Name gives two lines, and only the missing one
					// takes effect.
					sb.Append("IF COL_LENGTH(" + NLiteral(table) + ", " + NLiteral(dc.ColumnName) + ") IS NULL ");
					sb.AppendLine("ALTER TABLE " + table + " ADD " + GetColumnDefinitionString(dc, false));
				}
				// Columns that exist in the database but not in the DataTable are left alone. The
				// text is only built here; the caller runs it.
				cmdText = sb.ToString();
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			return res;
		}

		/// <summary>
		/// Usuwa z tabeli ograniczenie o nazwie z parametru @constraintName (gdy istnieje).
		/// Tekst polecenia czyta nazwę z parametru żądania.
		/// </summary>
		private IResult DropConstraint(IDALInternalRequest req, out string cmdText)
		{
			CResult res = CResult.New("DropConstraint");
			cmdText = null;
			DataTable dt = req.ActReference;
			try
			{
				// Without @constraintName the exception is recorded and cmdText stays null. The
				// name itself is not put into the text: the built SQL reads it from the request's
				// parameter when it runs.
				if (req.Parameters == null || !req.Parameters.Contains("@constraintName"))
					throw new DALPluginParameterIncorrectException("@constraintName");

				string table = FullTableNaming(dt);
				// The constraint is found by its name and by the table's object id. Its name is
				// bracket-quoted with QUOTENAME inside the dynamic ALTER TABLE, and nothing
				// happens when it does not exist.
				cmdText =
					"IF EXISTS (SELECT 1 FROM sys.objects WHERE name = @constraintName AND parent_object_id = OBJECT_ID(" + NLiteral(table) + ")) " +
					"BEGIN DECLARE @stmt nvarchar(max) = N'ALTER TABLE ' + " + NLiteral(table) + " + N' DROP CONSTRAINT ' + QUOTENAME(@constraintName); " +
					"EXEC sp_executesql @stmt; END";
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			return res;
		}

		/// <summary>
		/// Usuwa ograniczenie DEFAULT kolumny @colName tabeli.
		/// </summary>
		private IResult DropDefaultConstraint(DataTable dt, DALParameterCollection dp, out string cmdText)
		{
			CResult res = CResult.New("DropDefaultConstraint");
			cmdText = null;
			try
			{
				// Unlike UpgradeTable, DropPK and CreatePK, this handler and DropConstraint do not
				// call CheckTableDefinitionChangeAllowed.
				if (dp == null || !dp.Contains("@colName"))
					throw new DALPluginParameterIncorrectException("@colName");

				string table = FullTableNaming(dt);
				// The default constraint is found through the column id from COLUMNPROPERTY. A
				// missing column or a column without a default leaves @dfName NULL, so nothing is
				// dropped.
				cmdText =
					"DECLARE @dfName sysname = (SELECT d.name FROM sys.default_constraints d " +
					"WHERE d.parent_object_id = OBJECT_ID(" + NLiteral(table) + ") " +
					"AND d.parent_column_id = COLUMNPROPERTY(OBJECT_ID(" + NLiteral(table) + "), @colName, 'ColumnId')); " +
					"IF @dfName IS NOT NULL BEGIN DECLARE @stmt nvarchar(max) = N'ALTER TABLE ' + " + NLiteral(table) + " + N' DROP CONSTRAINT ' + QUOTENAME(@dfName); " +
					"EXEC sp_executesql @stmt; END";
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			return res;
		}

		/// <summary>
		/// Usuwa klucz główny tabeli (nazwę klucza odczytuje z bazy).
		/// </summary>
		private IResult DropPK(DataTable dt, out string cmdText)
		{
			CResult res = CResult.New("DropPK", dt.TableName);
			cmdText = null;

			bool allowed;
			if (!res.Check(CheckTableDefinitionChangeAllowed(dt, out allowed)) || !allowed)
			{
				return res;
			}

			try
			{
				string table = FullTableNaming(dt);
				// The key's name is looked up when the SQL runs, so the caller does not need to
				// know it. A table without a primary key makes the SQL do nothing.
				cmdText =
					"DECLARE @pkName sysname = (SELECT name FROM sys.key_constraints WHERE type = 'PK' AND parent_object_id = OBJECT_ID(" + NLiteral(table) + ")); " +
					"IF @pkName IS NOT NULL BEGIN DECLARE @stmt nvarchar(max) = N'ALTER TABLE ' + " + NLiteral(table) + " + N' DROP CONSTRAINT ' + QUOTENAME(@pkName); " +
					"EXEC sp_executesql @stmt; END";
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			return res;
		}

		/// <summary>
		/// Zakłada klucz główny tabeli według klucza DataTable (nazwa z ograniczenia klucza, jak przy instalacji tabeli).
		/// </summary>
		private IResult CreatePK(DataTable dt, out string cmdText)
		{
			CResult res = CResult.New("CreatePK", dt.TableName);
			cmdText = null;

			bool allowed;
			if (!res.Check(CheckTableDefinitionChangeAllowed(dt, out allowed)) || !allowed)
			{
				return res;
			}

			try
			{
				// A DataTable without key columns returns success with cmdText still null.
				if (dt.PrimaryKey.Length == 0)
					return res;

				// Unless a primary-key UniqueConstraint names the key, the default is PK_ plus the
				// table name: a table Users gives PK_Users.
				string pkName = "PK_" + dt.TableName;
				foreach (Constraint cons in dt.Constraints)
				{
					UniqueConstraint ucons = cons as UniqueConstraint;
					// A DataTable can hold only one primary-key constraint, so at most one name
					// replaces the default.
					if (ucons != null && ucons.IsPrimaryKey)
						pkName = ucons.ConstraintName;
				}

				StringBuilder sb = new StringBuilder();
				// pkName goes into the text without QUOTENAME, while the column names go through
				// ColumnNaming.
				sb.Append("ALTER TABLE " + FullTableNaming(dt) + " ADD CONSTRAINT " + pkName + " PRIMARY KEY CLUSTERED (");
				string delim = string.Empty;
				foreach (DataColumn dc in dt.PrimaryKey)
				{
					// Key columns keep the order of dt.PrimaryKey: key (A, B) gives "(A,B)", each
					// name in ColumnNaming form.
					sb.Append(delim + ColumnNaming(dc.ColumnName));
					delim = ",";
				}
				sb.Append(") " + IndexWithOptions);
				cmdText = sb.ToString();
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			return res;
		}

		/// <summary>
		/// Zmienia nazwę tabeli na @newname (sp_rename).
		/// </summary>
		private IResult RenameTable(DataTable dt, DALParameterCollection dp)
		{
			// A null DataTable or parameter collection gives an empty successful result and does
			// nothing.
			CResult res = CResult.New("RenameTable", dt == null ? string.Empty : dt.TableName);
			if (dt == null || dp == null)
				return res;
			try
			{
				string newName = GetStringParam(dp, "@newname");
				if (string.IsNullOrEmpty(newName))
					throw new DALPluginParameterIncorrectException("@newname");

				// Unlike the handlers above that return cmdText, this one runs at once on
				// SAConnection.
				SqlConnection conn = SAConnection;
				using (new SqlConnectionInTransClose(conn))
				{
					// @objname is the full table name. @newname is used as a bare name, so the
					// table keeps its schema.
					NewSACommand("EXEC sp_rename @objname, @newname, 'OBJECT'", conn,
						NVarChar("@objname", FullTableNaming(dt)),
						NVarChar("@newname", newName)).ExecuteNonQuery();
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			return res;
		}

		/// <summary>
		/// Zmienia nazwę ograniczenia @oldname na @newname, gdy istnieje. Gdy nie istnieje, a podano tabelę nadrzędną
		/// (@foreigntablename, @foreigncolumnname, @columnname, @deleterule), zakłada klucz obcy o nowej nazwie.
		/// </summary>
		private IResult RenameConstraint(DataTable dt, DALParameterCollection dp)
		{
			CResult res = CResult.New("RenameConstraint", dt == null ? string.Empty : dt.TableName);
			if (dt == null || dp == null)
				return res;
			try
			{
				string oldName = GetStringParam(dp, "@oldname");
				string newName = GetStringParam(dp, "@newname");
				if (string.IsNullOrEmpty(oldName) || string.IsNullOrEmpty(newName))
					throw new DALPluginParameterIncorrectException("@oldname, @newname");

				string schema = SchemaOf(dt);
				string foreignTable = GetStringParam(dp, "@foreigntablename");
				string deleteRule = "NO ACTION";
				// @deleterule holds a System.Data.Rule value; missing means None, which keeps NO
				// ACTION. For example, 1 (Cascade) gives CASCADE and 2 (SetNull) gives SET NULL.
				object rule = GetParamValue(dp, "@deleterule", Rule.None);
				switch ((Rule)Convert.ToInt32(rule))
				{
					case Rule.Cascade: deleteRule = "CASCADE"; break;
					case Rule.SetNull: deleteRule = "SET NULL"; break;
					case Rule.SetDefault: deleteRule = "SET DEFAULT"; break;
				}

				SqlConnection conn = SAConnection;
				using (new SqlConnectionInTransClose(conn))
				{
					// There are three cases. If the old constraint exists and the new name is
					// free, it is renamed. If both are missing and a foreign table is given, a
					// foreign key is created WITH NOCHECK, so existing rows are not validated
					// against it. Otherwise nothing happens, for example when the new name is
					// already taken.
					NewSACommand(
						"DECLARE @old nvarchar(600) = QUOTENAME(@schema) + N'.' + QUOTENAME(@oldname); " +
						"IF OBJECT_ID(@old) IS NOT NULL AND OBJECT_ID(QUOTENAME(@schema) + N'.' + QUOTENAME(@newname)) IS NULL " +
						"    EXEC sp_rename @old, @newname, 'OBJECT' " +
						"ELSE IF OBJECT_ID(@old) IS NULL AND OBJECT_ID(QUOTENAME(@schema) + N'.' + QUOTENAME(@newname)) IS NULL AND ISNULL(@foreigntable, N'') <> N'' " +
						"BEGIN " +
						"    DECLARE @stmt nvarchar(max) = N'ALTER TABLE ' + @table + N' WITH NOCHECK ADD CONSTRAINT ' + QUOTENAME(@newname) + " +
						"        N' FOREIGN KEY (' + QUOTENAME(@column) + N') REFERENCES ' + QUOTENAME(@schema) + N'.' + QUOTENAME(@foreigntable) + " +
						"        N' (' + QUOTENAME(@foreigncolumn) + N') ON DELETE ' + @deleterule; " +
						"    EXEC sp_executesql @stmt; " +
						"END", conn,
						NVarChar("@schema", schema),
						NVarChar("@table", FullTableNaming(dt)),
						NVarChar("@oldname", oldName),
						NVarChar("@newname", newName),
						NVarChar("@column", GetStringParam(dp, "@columnname")),
						NVarChar("@foreigntable", foreignTable),
						NVarChar("@foreigncolumn", GetStringParam(dp, "@foreigncolumnname")),
						NVarChar("@deleterule", deleteRule)).ExecuteNonQuery();
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			return res;
		}

		#endregion

		#region Effective permissions (STEffPerm)

		/// <summary>
		/// Every permission statement below uses this fully qualified name.
		/// </summary>
		private const string STEffPermTable = "[SSCommon].[STEffPerm]";

		/// <summary>
		/// Dopisuje użytkownikowi @TargetUserId uprawnienia użytkownika @SourceUserId, których jeszcze nie ma (@AuId - kto zmienia).
		/// </summary>
		private IResult AddPermissions(DALParameterCollection dp)
		{
			CResult res = CResult.New("AddPermissions");
			try
			{
				SqlConnection conn = Connection;
				using (new SqlConnectionInTransClose(conn))
				{
					// Source rows are copied to the target with AUId replaced by @AuId. A row
					// counts as already present when all five id columns match, with NULL equal to
					// 0; ActiveTo and ActiveFrom are not compared. For example, if the source has
					// OperId 5 with the other ids NULL and the target already has the same, no row
					// is added.
					NewSACommand(
						"INSERT INTO " + STEffPermTable + " (OperId, SetId, UserId, GroupId, RoleId, ElementId, AUId, ActiveTo, ActiveFrom) " +
						"SELECT s.OperId, s.SetId, @TargetUserId, s.GroupId, s.RoleId, s.ElementId, @AuId, s.ActiveTo, s.ActiveFrom " +
						"FROM " + STEffPermTable + " s WHERE s.UserId = @SourceUserId AND NOT EXISTS (" +
						"SELECT 1 FROM " + STEffPermTable + " t WHERE t.UserId = @TargetUserId " +
						"AND ISNULL(t.OperId, 0) = ISNULL(s.OperId, 0) AND ISNULL(t.SetId, 0) = ISNULL(s.SetId, 0) " +
						"AND ISNULL(t.GroupId, 0) = ISNULL(s.GroupId, 0) AND ISNULL(t.RoleId, 0) = ISNULL(s.RoleId, 0) " +
						"AND ISNULL(t.ElementId, 0) = ISNULL(s.ElementId, 0))", conn,
						new SqlParameter("@SourceUserId", SqlDbType.Int) { Value = Convert.ToInt32(GetParamValue(dp, "@SourceUserId", 0)) },
						new SqlParameter("@TargetUserId", SqlDbType.Int) { Value = Convert.ToInt32(GetParamValue(dp, "@TargetUserId", 0)) },
						new SqlParameter("@AuId", SqlDbType.Int) { Value = Convert.ToInt32(GetParamValue(dp, "@AuId", 0)) }).ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		/// <summary>Usuwa wszystkie uprawnienia użytkownika @TargetUserId.</summary>
		private IResult DeletePermissions(DALParameterCollection dp)
		{
			CResult res = CResult.New("DeletePermissions");
			try
			{
				SqlConnection conn = Connection;
				using (new SqlConnectionInTransClose(conn))
				{
					// A missing @TargetUserId deletes the rows whose UserId is 0.
					NewSACommand("DELETE FROM " + STEffPermTable + " WHERE UserId = @TargetUserId", conn,
						new SqlParameter("@TargetUserId", SqlDbType.Int) { Value = Convert.ToInt32(GetParamValue(dp, "@TargetUserId", 0)) }).ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		/// <summary>Uprawnienia (wiersze STEffPerm) użytkownika @SourceUserId.</summary>
		private IEnumerable<ISTEffPerm> DownloadPermissionRangeFromTargetUserId(DALParameterCollection dp)
		{
			List<ISTEffPerm> list = new List<ISTEffPerm>();
			SqlConnection conn = Connection;
			using (new SqlConnectionInTransClose(conn))
			{
				SqlCommand cmd = NewSACommand(
					"SELECT Id, OperId, SetId, UserId, GroupId, RoleId, ElementId, AUId, Guid, ActiveTo, ActiveFrom, St_last_modified " +
					"FROM " + STEffPermTable + " WHERE UserId = @SourceUserId", conn,
					new SqlParameter("@SourceUserId", SqlDbType.Int) { Value = Convert.ToInt32(GetParamValue(dp, "@SourceUserId", 0)) });
				using (SqlDataReader r = cmd.ExecuteReader())
				{
					while (r.Read())
					{
						STEEffPerm p = new STEEffPerm();
						p.Id = r.IsDBNull(0) ? 0 : Convert.ToInt32(r.GetValue(0));
						p.OperId = r.IsDBNull(1) ? 0 : Convert.ToInt32(r.GetValue(1));
						p.SetId = r.IsDBNull(2) ? 0 : Convert.ToInt32(r.GetValue(2));
						p.UserId = r.IsDBNull(3) ? 0 : Convert.ToInt32(r.GetValue(3));
						p.GroupId = r.IsDBNull(4) ? 0 : Convert.ToInt32(r.GetValue(4));
						p.RoleId = r.IsDBNull(5) ? 0 : Convert.ToInt32(r.GetValue(5));
						p.ElementId = r.IsDBNull(6) ? 0 : Convert.ToInt32(r.GetValue(6));
						p.AUId = r.IsDBNull(7) ? 0 : Convert.ToInt32(r.GetValue(7));
						p.Guid = r.IsDBNull(8) ? Guid.Empty : r.GetGuid(8);
						p.ActiveTo = r.IsDBNull(9) ? DateTime.MaxValue : r.GetDateTime(9);
						p.ActiveFrom = r.IsDBNull(10) ? DateTime.MinValue : r.GetDateTime(10);
						p.St_last_modified = r.IsDBNull(11) ? DateTime.MinValue : r.GetDateTime(11);
						list.Add(p);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Nadaje użytkownikowi @TargetUserId pojedyncze uprawnienie do operacji @OperId (gdy go jeszcze nie ma; @AuId - kto nadaje).
		/// </summary>
		private IResult GrantAccessToSinglePermissionToUser(DALParameterCollection dp)
		{
			CResult res = CResult.New("GrantAccessToSinglePermissionToUser");
			try
			{
				SqlConnection conn = Connection;
				using (new SqlConnectionInTransClose(conn))
				{
					// Nothing is inserted when the user already has a row for this operation with
					// group, role, set and element all NULL. A new row gets ActiveFrom from the
					// server's clock and the fixed ActiveTo literal in the text.
					NewSACommand(
						"IF NOT EXISTS (SELECT 1 FROM " + STEffPermTable + " WHERE UserId = @TargetUserId AND OperId = @OperId " +
						"AND GroupId IS NULL AND RoleId IS NULL AND SetId IS NULL AND ElementId IS NULL) " +
						"INSERT INTO " + STEffPermTable + " (OperId, UserId, AUId, ActiveTo, ActiveFrom) " +
						"VALUES (@OperId, @TargetUserId, @AuId, '99991231', GETDATE())", conn,
						new SqlParameter("@TargetUserId", SqlDbType.Int) { Value = Convert.ToInt32(GetParamValue(dp, "@TargetUserId", 0)) },
						new SqlParameter("@OperId", SqlDbType.Int) { Value = Convert.ToInt32(GetParamValue(dp, "@OperId", 0)) },
						new SqlParameter("@AuId", SqlDbType.Int) { Value = Convert.ToInt32(GetParamValue(dp, "@AuId", 0)) }).ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		/// <summary>
		/// Ogólny odczyt kolumn @IdColumnName z tabeli @TableName (nazwy podaje kod aplikacji, nie użytkownik);
		/// każdy wiersz staje się krotką T (kolejne kolumny na kolejne pola krotki).
		/// </summary>
		private IEnumerable<T> GetGenericFromTable<T>(DALParameterCollection dp)
		{
			string table = GetStringParam(dp, "@TableName");
			string columns = GetStringParam(dp, "@IdColumnName");
			// The names are put straight into the SELECT text. Missing names throw, and this
			// method does not catch, so the exception reaches the caller.
			if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(columns))
				throw new DALPluginParameterIncorrectException("@TableName, @IdColumnName");

			// The first constructor that GetConstructors returns is used, so T should have a
			// single public constructor, as a Tuple does.
			ConstructorInfo ctor = typeof(T).GetConstructors()[0];
			ParameterInfo[] fields = ctor.GetParameters();
			List<T> list = new List<T>();
			SqlConnection conn = Connection;
			using (new SqlConnectionInTransClose(conn))
			{
				using (SqlDataReader r = NewSACommand("SELECT " + columns + " FROM " + table, conn).ExecuteReader())
				{
					while (r.Read())
					{
						object[] values = new object[fields.Length];
						// Column i feeds constructor parameter i, so the query must return at
						// least as many columns as there are parameters. A NULL value becomes the
						// default of the parameter's type (0 for int, null for a reference type).
						// Any other value goes through Convert.ChangeType, so a bigint 42 becomes
						// int 42.
						for (int i = 0; i < fields.Length; i++)
						{
							Type ft = fields[i].ParameterType;
							if (r.IsDBNull(i))
								values[i] = ft.IsValueType ? Activator.CreateInstance(ft) : null;
							else
								values[i] = Convert.ChangeType(r.GetValue(i), ft);
						}
						list.Add((T)ctor.Invoke(values));
					}
				}
			}
			return list;
		}

		#endregion
	}
}
