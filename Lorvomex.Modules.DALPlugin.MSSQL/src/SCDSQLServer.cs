/*
 * Builds SQL Server connection strings from the configured server, database and credentials, and
 * opens pooled connections for either the regular access-level login or the SA login. Opening a
 * connection retries once with a fresh connection, clearing all connection pools first when the
 * error looks like a dropped or shutting-down server. It maps typical SQL errors to
 * plugin-specific exceptions. After a successful open it applies session options and, for regular
 * connections, registers the current application user. Per-session state (the pool-cleared flag
 * and the reset-done handlers) lives in the current server session. Each instance also remembers
 * the last server and database it reached and whether a connection failure was already reported,
 * so that a lost server is announced once until a later open succeeds.
 */
namespace Lorvomex.Modules.DALPlugin.MSSQL
{
	using System;
	using Lorvomex.Common.Defs;
	using System.Data.SqlClient;
	using System.Transactions;
	using Lorvomex.Common.DAL;
	using System.Data;
	using System.Diagnostics;
	using System.Timers;
	using System.Data.Common;
	using System.Text;
	using System.Collections.Generic;

	/// <summary>
	/// Lets a using block close a connection through TransactionHelper.CloseConnection instead of
	/// plain Dispose. A null connection, or one already closed, is left alone on dispose.
	/// </summary>
	public class SqlConnectionInTransClose : IDisposable
	{
		SqlConnection m_SqlConnection;
		public SqlConnection SqlConnection
		{
			get
			{
				return m_SqlConnection;
			}
			set
			{
				m_SqlConnection = value;
			}
		}

		public SqlConnectionInTransClose(SqlConnection sqlConnection)
		{
			m_SqlConnection = sqlConnection;
		}
		#region IDisposable Members

		public void Dispose()
		{
			if (m_SqlConnection != null && m_SqlConnection.State != ConnectionState.Closed)
			{
				TransactionHelper.CloseConnection(m_SqlConnection);
			}
		}

		#endregion
	}



	/// <summary>
	/// Bibliotek bazodanowy dla odpowiednio skonfigurowanej bazy Lorvomex na SQL Server.
	/// </summary>
	public class SCDSQLServer
	{
	    /// <summary>
	    /// Holds state for the current server session: whether pools were cleared after a
	    /// connection error, and the handlers to call once a connection succeeds again afterwards.
	    /// </summary>
	    private sealed class CSessionData
	    {
			/// <summary>
			/// Set when the retry loop clears all pools. The next successful open resets it and
			/// fires the reset-done handlers.
			/// </summary>
			public bool PoolClearedBOEsxeption = false;
			public List<EventHandler> ConnectionsResetDoneHandlersList = new List<EventHandler>();
	    }

	    /// <summary>
	    /// Created lazily and stored in FCommonServer.CurrentSession under this class's full name,
	    /// so each session gets its own copy and later reads return the same object.
	    /// </summary>
	    private static CSessionData SessionData
	    {
	        get
	        {
                string key = typeof(SCDSQLServer).FullName;
	            CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(key);
	            if (data == null)
	            {
	                data = new CSessionData();
	                FCommonServer.CurrentSession[key] = data;
	            }
	            return data;
	        }
	    }

		private bool m_CreateMisingDB;
        /// <summary>
        /// Default used as Max Pool Size in every connection string built below.
        /// </summary>
        private int m_MaxPoolSize = 100;
		private bool m_saIntegrated;
		private SecureBox m_saUserId;
		private SecureBox m_saPwd;
		private SecureBox m_pwd;
		private string m_serverName;
		private string m_dbName;
		private SecureBox m_userId;
		private bool m_isecurity;

        /// <summary>
        /// Set after FDatabase.FireServerConnectionFailure has been raised, so repeated failures do
        /// not raise it again. Cleared on the next successful open.
        /// </summary>
        private bool NotifiedAboutServerConnectionFailure;
        /// <summary>
        /// Recorded after each successful open and compared with a failing connection's target, to
        /// tell a lost server apart from bad settings. Both start empty, so a failure before any
        /// success does not count as lost.
        /// </summary>
        private string LastConnectedDBName = String.Empty;
        private string LastConnectedSQLServer = String.Empty;

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public SCDSQLServer()
		{
		}

		/// <summary>
		/// Masks a password for display. Null or empty input is returned unchanged. The mask is all
		/// asterisks, at least five long. First and last characters show only when the password is
		/// longer than the threshold, which is raised to at least 5. Example: "abc" gives "*****",
		/// "abcde" gives "*****", and "abcdefgh" with threshold 5 gives "a******h".
		/// </summary>
		private string PartiallyHidePassword(string passwordToHide, uint minLengthToPartialEncode)
		{
			if (String.IsNullOrEmpty(passwordToHide))
				return passwordToHide;

			if (minLengthToPartialEncode < 5) minLengthToPartialEncode = 5;
			StringBuilder sb = new StringBuilder(passwordToHide.Length);
			sb.Append('*', passwordToHide.Length > 4 ? passwordToHide.Length : 5);
			if (passwordToHide.Length > minLengthToPartialEncode)
			{
				sb[0] = passwordToHide[0];
				sb[sb.Length - 1] = passwordToHide[passwordToHide.Length - 1];
			}
			return sb.ToString();
		}

		/// <summary>
		/// Określa, czy przy próbie zapisania manipulanta do opcji protoł zostanie założona baza danych.
		/// </summary>
		public bool CreateMisingDB
		{
			get
			{
				return m_CreateMisingDB;
			}
			set
			{
				m_CreateMisingDB = value;
				LogConnectionStringSettings("Create Missing DB", value);
			}
		}

		/// <summary>
		/// Określa, czy połączenie manipulanta do opcji protoŁ ma być nawiązane w trybie integrated security
		/// czy za pomocą wskazanego użytkownika SA
		/// </summary>
		public bool SaIntegrated
		{
			get
			{
				return m_saIntegrated;
			}
			set
			{
				m_saIntegrated = value;
				LogConnectionStringSettings("SA Integrated Security", value);
			}
		}

		/// <summary>
		/// Nazwa użytkownika SA.
		/// </summary>
		public SecureBox SaUserId
		{
			get
			{
				return m_saUserId;
			}
			set
			{
				m_saUserId = value;
				LogConnectionStringSettings("SA User ID", value);
			}
		}
		/// <summary>
		/// Hasło użytkownika SA.
		/// </summary>
		public SecureBox SaPwd
		{
			get
			{
				return m_saPwd;
			}
			set
			{
				m_saPwd = value;
			}
		}

		/// <summary>
		/// Hasło użytkownika poziomu dostępu.
		/// </summary>
		public SecureBox Pwd
		{
			get
			{
				return m_pwd;
			}
			set
			{
				m_pwd = value;
			}
		}
		/// <summary>
		/// Nazwa serwera SQL Server.
		/// </summary>
		public string ServerName
		{
			get
			{
				return m_serverName;
			}
			set
			{
				m_serverName = value;
				LogConnectionStringSettings("Server Name", value);
			}
		}

		/// <summary>
		/// Nazwa bazy danych SQL Server.
		/// </summary>
		public string DbName
		{
			get
			{
				return m_dbName;
			}
			set
			{
				m_dbName = value;
				LogConnectionStringSettings("Database Name", value);
			}
		}

		/// <summary>
		/// Indicates if the database has name of presently used DUMMY DB.
		/// </summary>
		public bool IsDumyDB
		{
			get { 
				string dbname = DbName;
				// Case-sensitive match against the four SQL Server system database names. A null
				// DbName gives false.
				if ((dbname == "master") || (dbname=="tempdb") || (dbname == "model") || (dbname == "msdb"))
				{
					return true;
				}
				return false;
			}

		}


		/// <summary>
		/// Nazwa użytkownika poziomu dostępu.
		/// </summary>
		public SecureBox UserId
		{
			get
			{
				return m_userId;
			}
			set
			{
				m_userId = value;
				LogConnectionStringSettings("User ID", value);
			}
		}
		/// <summary>
		/// Indykacja użycia integrated security
		/// </summary>
		public bool Isecurity
		{
			get
			{
				return m_isecurity;
			}
			set
			{
				m_isecurity = value;
				LogConnectionStringSettings("Integrated Security", value);
			}
		}

		void LogConnectionStringSettings(string prop, object value)
		{
		}

		/// <summary>
		/// Maksymalny rozmiar puli połączeń. Domyślnie 100
		/// </summary>
		public int MaxPoolSize
		{
			get
			{
				return m_MaxPoolSize;
			}
			set
			{
				m_MaxPoolSize = value;
			}
		}


		internal string ConnectionString
		{
			get
			{
				string s;
				if (m_isecurity)
				{
                    // Integrated-security form with no UID/PWD. Pooled connections live at most 15
                    // seconds, the pool holds 1 to MaxPoolSize connections, connecting times out
                    // after 7 seconds, and the connection enlists in an ambient transaction.
                    s = "DATA SOURCE=" + m_serverName + ";Initial Catalog=" + m_dbName + ";Trusted_connection=yes;Connection Lifetime=15;Enlist=true;Min Pool Size =1;Max Pool Size=" + m_MaxPoolSize + ";Pooling=true;Connection Reset=false;Connect Timeout=7;Application Name=" + FEnvironment.Commons.ClientId + ";Encrypt=yes;TrustServerCertificate=yes;";
				}
				else {
					// SQL-login form. m_userId and m_pwd must be set here, or ToString on null
					// throws.
					s = "DATA SOURCE=" + m_serverName + ";Initial Catalog=" + m_dbName + ";Trusted_connection=no" + ";UID=" + m_userId.ToString() + ";PWD=" + m_pwd.ToString() + ";Connection Lifetime=15;Pooling=true;Enlist=true;Min Pool Size =1;Max Pool Size=" + m_MaxPoolSize + ";Connection Reset=false;Connect Timeout=7;Application Name=" + FEnvironment.Commons.ClientId + ";Encrypt=yes;TrustServerCertificate=yes;"; ;
				}
				return s;
			}
		}
		/// <summary>
		/// Same layout as ConnectionString but with the SA credentials and a 120-second connection
		/// lifetime.
		/// </summary>
		internal string SAConnectionString
		{
			get
			{
				string s;
				if (m_saIntegrated)
				{
                    s = "DATA SOURCE=" + m_serverName + ";Initial Catalog=" + m_dbName + ";Trusted_connection=yes;Connection Lifetime=120;Connect Timeout=7;Enlist=true;Min Pool Size =1;Max Pool Size=" + m_MaxPoolSize + ";Pooling=true;Connection Reset=false;Application Name=" + FEnvironment.Commons.ClientId + ";Encrypt=yes;TrustServerCertificate=yes;";
				}
				else {
					s = "DATA SOURCE=" + m_serverName + ";Initial Catalog=" + m_dbName + ";Trusted_connection=no" + ";UID=" + m_saUserId.ToString() + ";PWD=" + m_saPwd.ToString() + ";Connection Lifetime=120;Connect Timeout=7;Pooling=true;Enlist=true;Min Pool Size =1;Max Pool Size=" + m_MaxPoolSize + ";Connection Reset=false;Application Name=" + FEnvironment.Commons.ClientId + ";Encrypt=yes;TrustServerCertificate=yes;";
				}
				return s;
			}
		}

		/// <summary>
		/// Connection string builder method
		/// </summary>
		/// <param name="saUser">Flag indicates if builder method shoud return SA login connection string</param>
		/// <returns>Connection String</returns>
		internal string GetConnectionString(bool saUser)
		{
			// Builder form of the strings above. LoadBalanceTimeout is the builder's name for
			// Connection Lifetime, and UserID/Password are filled only when integrated security is
			// off for the chosen login.
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
			builder.DataSource = m_serverName;
			// A system database name is replaced by master.
			builder.InitialCatalog = IsDumyDB ? "master" : m_dbName;
			builder.IntegratedSecurity = saUser ? m_saIntegrated : m_isecurity;
			if (!builder.IntegratedSecurity)
			{
				builder.UserID = saUser ? m_saUserId.ToString() : m_userId.ToString();
				builder.Password = saUser ? m_saPwd.ToString() : m_pwd.ToString();
			}

			builder.ConnectTimeout = 7;
			builder.LoadBalanceTimeout = 120;
			builder.Pooling = true;
			builder.Enlist = true;
			builder.MinPoolSize = 1;
			builder.MaxPoolSize = m_MaxPoolSize;
			builder.ApplicationName = FEnvironment.Commons.ClientId;

			builder.Encrypt = true;
			builder.TrustServerCertificate = true;

			return builder.ConnectionString;
		}

		internal static string DefaultConnectionString
		{
			get 
			{
						// Composite format template: {0} server, {1} database, {2} user, {3}
						// password, {4} application name. Pool size is fixed at 100 here.
						return "DATA SOURCE={0};Initial Catalog={1};Trusted_connection=no" + ";UID={2};PWD={3};Connection Lifetime=15;Pooling=true;Enlist=true;Min Pool Size =1;Max Pool Size=100;Connection Reset=false;Connect Timeout=7;Application Name={4};Encrypt=yes;TrustServerCertificate=yes;";
			}
		}

		/// <summary>
		/// Null when the SA login uses integrated security. Otherwise the password goes in as
		/// BoxedString() rather than as plain text.
		/// </summary>
		internal SqlCredential SaSqlCredencial
		{
			get 
			{ 
				if (!m_saIntegrated)
				{
					SqlCredential cred = new SqlCredential(m_saUserId.ToString(), m_saPwd.BoxedString());
					return cred;
				}
				else 
				{
					return null;
				}
			}
		}

		internal SqlCredential RegularSqlCredencial
		{
			get 
			{ 
				if (!m_isecurity)
				{
					SqlCredential cred = new SqlCredential(m_userId.ToString(), m_pwd.BoxedString());
					return cred;
				}
				else 
				{
					return null;
				}
			}
		}

		
		/// <summary>
		/// Otwiera połączenie do serwera SQL Server. 
		/// </summary>
		/// <value>Zwraca nowo zainstalizowaną instancję klasy 
		/// System.Data.SqlClient.SqlConnection.</value>
		public SqlConnection Connection
		{
			// Each read opens a new connection, and the caller must close it.
			get
			{
				return OpenConnection(false);
			}
		}

		/// <summary>
		/// Otwiera połączenie SA do serwera SQL Server. 
		/// </summary>
		/// <value>Zwraca nowo zainstalizowaną instancję klasy 
		/// System.Data.SqlClient.SqlConnection.</value>
		public SqlConnection SAConnection
		{
			get
			{
				return OpenConnection(true);
			}
		}

		/// <summary>
		/// Creates the configured database on the server when it is missing. Returns true only if
		/// it was created. Returns false if it already exists or DbName is a system database.
		/// </summary>
		internal bool CreateDatabase()
		{
			bool result = false;
			if (IsDumyDB)
			{
				return result;
			}
			try
			{

				// building connection string for initial catalog ('master' system db)

				SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(SAConnectionString);
				// The target database may not exist yet, so the SA connection is pointed at
				// master.
				builder.InitialCatalog = "master";
				using (SqlConnectionInTransClose conn = new SqlConnectionInTransClose(_OpenConnection(builder.ConnectionString, true)))
				{
					SqlCommand cmd = new SqlCommand(
							"select count(*) from master.dbo.sysdatabases where name = @name",
							conn.SqlConnection);
					cmd.Parameters.AddWithValue("@name", m_dbName ?? string.Empty);
					TransactionHelper.SetupCommand(cmd, true);
					cmd.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;
					//check if new database exists
					int dbCount = (int)cmd.ExecuteScalar();
					String dbdataPath = String.Empty;
					String dblogPath = String.Empty;
					Version sqlEdition = null;

					cmd.CommandText = "SELECT ISNULL(SERVERPROPERTY('productversion'), '0.0.0.0')";
					// An unparsable or null version leaves sqlEdition null, which selects the
					// default CREATE below.
					Version.TryParse((string)cmd.ExecuteScalar(), out sqlEdition);

					// Example: "11.0.2100.60" has Major 11, so the instance default data and log
					// paths are read. "10.50.1600.1" has Major 10 and keeps both paths empty.
					if ((sqlEdition != null) && (sqlEdition.Major > 10))
					{
						//SQL2012+
						cmd.CommandText = "SELECT ISNULL(SERVERPROPERTY('instancedefaultdatapath'), '')";
						dbdataPath = (string)cmd.ExecuteScalar();

						cmd.CommandText = "SELECT ISNULL(SERVERPROPERTY('instancedefaultlogpath'), '')";
						dblogPath = (string)cmd.ExecuteScalar();
					}

					// If either path is empty, the database is created with server-default files.
					// Otherwise explicit data and log files are declared.
					if (dbCount == 0) //create database
					{
						// The name is escaped separately for each quoting context: ] for brackets,
						// " for the logical file NAME, and ' for the FILENAME literal.
						string bracketDbName = (m_dbName ?? string.Empty).Replace("]", "]]");

						//locate data & log paths.

						if (string.IsNullOrEmpty(dbdataPath) || string.IsNullOrEmpty(dblogPath))
						{
							//default locations for older SQL versions
							cmd = new SqlCommand(String.Format("CREATE DATABASE [{0}] COLLATE Polish_CI_AS", bracketDbName), conn.SqlConnection);
						}
						else
						{
							//SQL2012+ create with initial size of 180MB for data and 200MB for log
							string nameDbName = (m_dbName ?? string.Empty).Replace("\"", "\"\"");
							string fileDbName = (m_dbName ?? string.Empty).Replace("'", "''");
							// File names are the path followed by the name. For database Shop and
							// path D:\Data\ this gives D:\Data\Shop.mdf and D:\Data\Shoplog.ldf.
							string dataDesc = String.Format(" ON ( NAME = \"{0}\", FILENAME = '{1}{2}.mdf', SIZE = 180MB, MAXSIZE = UNLIMITED, FILEGROWTH = 200MB ) ", nameDbName, dbdataPath, fileDbName);
							string logDesc = String.Format(" LOG ON ( NAME = \"{0}_log\", FILENAME = '{1}{2}log.ldf', SIZE = 200MB, MAXSIZE = UNLIMITED, FILEGROWTH = 100MB )", nameDbName, dblogPath, fileDbName);
							cmd = new SqlCommand(
								String.Format("CREATE DATABASE [{0}] {1} {2} COLLATE Polish_CI_AS ", bracketDbName, dataDesc, logDesc)
								, conn.SqlConnection);
						}

						TransactionHelper.SetupCommand(cmd, true);
						cmd.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;
						cmd.ExecuteNonQuery();
						// The same command object is reused: only its text changes, so the setup
						// and timeout applied above still hold.
						cmd.CommandText = String.Format("ALTER DATABASE [{0}] SET READ_COMMITTED_SNAPSHOT ON", bracketDbName);
						cmd.ExecuteNonQuery();
						//On SQL Server 2014 set the database compatibility level to SQL Server 2012
						if ((sqlEdition != null) && (sqlEdition.Major == 12))
						{
							// Runs only when the product version's major number is 12.
							cmd.CommandText = String.Format("ALTER DATABASE [{0}] SET COMPATIBILITY_LEVEL = 110", bracketDbName);
							cmd.ExecuteNonQuery();
						}
					
						result = true;
					}
				}
			}
			catch (SqlException ex)
			{
				// SQL errors, including those from the creation statements, are wrapped as
				// DALCreateDBException. Any other failure becomes DALException.
				throw new DALCreateDBException(ex);
			}
			catch (Exception ex)
			{
				throw new DALException(ex);
			}
			return result;
		}

        public SqlConnection OpenConnection(bool bSA)
        {
            string connectionString = bSA ? SAConnectionString : ConnectionString;
            return _OpenConnection(connectionString, bSA);
        }

        /// <summary>
        /// Opens the connection with up to two attempts, then runs session setup. Failures are
        /// translated into DAL exceptions. Tracing events are switched off for the whole attempt
        /// and restored in finally.
        /// </summary>
        internal SqlConnection _OpenConnection(string connectionString, bool bSA)
	    {
	        SqlConnection connection = new SqlConnection(connectionString);

			//Wyłączamy zdarzenia, aby nie wysłały informacji o nawiązaniu połączenia z bazą danych.
			DALTraceListener.EnableTracingEvents = false;

            try
            {
                // The loop leaves by break on success or by rethrowing on the second failure, so a
                // connection that falls out of the loop is open.
                const byte MaxNumberNewConnectionTries = 2;
                byte attemptNumber = 0;
                while (attemptNumber < MaxNumberNewConnectionTries)
                {
                    try
                    {
                        connection.Open();

                        // Remembered so a later failure against the same target counts as a lost
                        // server, not as wrong settings.
                        LastConnectedSQLServer = connection.DataSource;
                        LastConnectedDBName = connection.Database;

                        DbConnectionsMonitor.MonitorConnection(connection);

                        string setOptions = "SET DATEFORMAT YMD";
                        int setDeadLockPriority = DeadLockPriorityScope.CurrentDeadLockPriority;
                        // Default priority adds nothing. Example: priority -5 becomes "LOW" on a
                        // server version starting "08", and "-5" on other versions. A positive
                        // value on "08" becomes "NORMAL".
                        if (setDeadLockPriority != (int)DeadLockPriority.Normal)
                        {
                            string newLevel = (connection.ServerVersion.StartsWith("08") ?
                                ((setDeadLockPriority < 0) ? "LOW" : "NORMAL") :
                                setDeadLockPriority.ToString());
                            setOptions += String.Format("; SET DEADLOCK_PRIORITY {0}", newLevel);
                        }

                        SqlCommand cmdSetOptions = new SqlCommand(setOptions, connection);
                        cmdSetOptions.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;

						cmdSetOptions.ExecuteNonQuery();

                        // The first successful open after an error-driven pool clear fires the
                        // reset-done handlers once and clears the reported-failure flag. The inner
                        // checks repeat under the lock so concurrent opens do not fire twice.
                        if (SessionData.PoolClearedBOEsxeption || NotifiedAboutServerConnectionFailure)
                        {
                            // 19699 
                       		lock (typeof(SCDSQLServer))
                            {
								if (SessionData.PoolClearedBOEsxeption)
								{
									SessionData.PoolClearedBOEsxeption = false;
									_FireConnectionResetDone();
								}

								if (NotifiedAboutServerConnectionFailure)
								{
									NotifiedAboutServerConnectionFailure = false;
								}
                            }
                        }

                        break;
                    }
                    catch (SqlException ex)
                    {
                        connection.Dispose();
                        // These are errors of a dropped or shutting-down server: class 20 numbers
                        // 233 and 10054, and class 14 number 6005. Only these trigger a pool clear
                        // before the retry.
                        if (ex.Class == 20 && (ex.Number == 233 || ex.Number == 10054) ||
                           ex.Class == 14 && ex.Number == 6005)
                        {
                            //Może nastąpić sytuacja, w której czyszczenie puli połączeń zostanie 
                            //wzbudzone niepotrzebnie w sytuacji, gdy występuje problem 
                            //innego rodzaju, na przykład z uprawnieniami dostępowymi.
                            if (attemptNumber < (MaxNumberNewConnectionTries-1))
                            {
                                // Runs only on the first attempt. Pooled connections to a dead
                                // server would otherwise be reused by the retry.
                                SqlConnection.ClearAllPools();
								lock (typeof(SCDSQLServer))
								{
									SessionData.PoolClearedBOEsxeption = true;
								}
                                // A disposed SqlConnection cannot be reopened, so each retry gets
                                // a new instance.
                                connection = new SqlConnection(connectionString);
                            } 
                            else
                                throw;
                        }
                        else
                            throw;
                    }
                    catch (Exception)
                    {
                        // Any other failure is retried once with a new connection, without
                        // clearing pools.
                        connection.Dispose();
                        if (attemptNumber < (MaxNumberNewConnectionTries - 1))
                            connection = new SqlConnection(connectionString);
                        else
                            throw;
                    }

                    // Counts attempts: 0 is the first try, 1 is the last.
                    ++attemptNumber;
                }
            }
            catch (TransactionException ex)
            {
                throw new DALTransactionException(ex, ex.Message);
            }
            catch (SqlException ex)
            {
                // Severe or shutdown errors against the last successfully reached server and
                // database mean the server went away. The failure event is raised once, and
                // DALSQLServerConnectionFailure is thrown.
                if (ex.Class >= 20 && ex.Class <= 25 ||
                    (ex.Class == 14 && ex.Number == 6005))
                {
                    //było połączonie, następnie restart SQL Point - rzucamy oddzielny wyjątek
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
                    if (builder.DataSource.Equals(LastConnectedSQLServer) &&
                        builder.InitialCatalog.Equals(LastConnectedDBName))
                    {
                        // 19699 - komunikat o błędzie połączenia 
						if (!NotifiedAboutServerConnectionFailure)
						{
							// Double-checked so only one thread raises the failure event.
							lock (typeof(SCDSQLServer))
							{
								if (!NotifiedAboutServerConnectionFailure)
								{
									FDatabase.FireServerConnectionFailure();
									NotifiedAboutServerConnectionFailure = true;
								}
							}
						}

                        throw new DALSQLServerConnectionFailure();
                    }
                    else if (ex.Class == 20)
                    {
                        // Class 20 with -1, 2 or 53 means the server could not be found, so the
                        // server parameter is reported as wrong.
                        if (ex.Number == -1 || ex.Number == 2 || ex.Number == 53)
                        {
                            //w programie SQL point mametr SQLServer w zasadzie zawiera w sobie nazwę instancji.
                            throw new DALPluginParameterIncorrectException("SQLServer");
                        }                        
                    }
                }
                if (ex.Class == 14 )
                {
                    // Login failures name the SA or regular user parameter, depending on which
                    // login was tried.
                    if (ex.Number == 18456 || ex.Number == 18452) //login failed
				    {
					    bool exmessage = bSA;
					    throw new DALPluginParameterIncorrectException(exmessage ? "SAUser" : "UserName");
				    }
                    
                }
                // The login worked but the database could not be opened, so the database parameter
                // is reported.
                if (ex.Class == 11 && ex.Number == 4060) //Cannot open database requested by the login. The login failed.
                {
                    throw new DALPluginParameterIncorrectException("Database");
                }

                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DALTraceListener.EnableTracingEvents = true;
            }

			// The application user is registered only on regular connections.
			if (bSA == false)
				SetAppUserId(connection);

			return connection;
	    }
		
		/// <summary>
		/// Tells the database which application user this connection works for, by calling
		/// SSCommon.sp_SetAppUserID. It is skipped while FDatabase.Processing is set, on a
		/// connection that is not open, and when no local or global user is logged in. Errors are
		/// only traced as warnings, so the connection is still returned.
		/// </summary>
		private void SetAppUserId(SqlConnection c)
		{
			if (FDatabase.Processing)
				return;
			try
			{
				if (c != null && c.State == ConnectionState.Open)
				{
					
					int appUserId = 0;

					// determinte currently logged user, if any

					IIdentifier currUser = CurrentLoginData.UserId;
					if (currUser != null)
					{
						// Other identifier kinds leave appUserId at 0, so no call is made.
						if (currUser.Kind == IdentifierKind.Local || currUser.Kind == IdentifierKind.Global)
						{
							appUserId = currUser.IntId;
						}
					}

					if (appUserId != 0)
					{
                        using (SqlCommand cmd = c.CreateCommand())
                        {
                            // appUserId is an int, so the formatted text is only a number.
                            cmd.CommandText = String.Format("exec [SSCommon].[sp_SetAppUserID] {0}", appUserId);
                            cmd.ExecuteNonQuery();
                        }
					}
				}
			}
			catch (Exception ex)
			{
				Trace.TraceWarning(ex.Message);
			}
		}

		/// <summary>
		/// Checks the configuration and gathers every problem into the returned result instead of
		/// throwing. The first exception stops the remaining checks and is added to the result.
		/// </summary>
		public IResult TryConnect()
		{
			CResult r = new CResult(Resource.TryingConnections);
			try
			{
				SqlConnection c;
				try
				{
					c = Connection;
				}
				catch (DALPluginParameterIncorrectException ex)
				{
					throw ex;
				}
				// The regular login only has to open. A bad parameter escapes to the outer catch
				// and ends up in the result.
				TransactionHelper.CloseConnection(c);
				c = SAConnection;
				if (IsDumyDB)
				{
					TransactionHelper.CloseConnection(c);
				}
				else
				{
					// On a system database the rights checks are skipped. Otherwise the SA login
					// must be a db_owner member.
					SqlCommand cmd = new SqlCommand("select IS_MEMBER('db_owner')",c);
					int dbownerCount = 0;
					try
					{
						// IS_MEMBER gives NULL for an unknown role. DBNull.ToString() is empty,
						// int.Parse throws, and the catch turns that into 0, which counts as
						// lacking rights.
						dbownerCount = int.Parse(cmd.ExecuteScalar().ToString());
					}
					catch (Exception)
					{
						dbownerCount = 0;
					}
					finally {
						TransactionHelper.CloseConnection(c);
					}
					// Missing rights add a message with server.database and flag the SA user
					// parameter, and checking continues.
					if (dbownerCount == 0)
					{
						r.Add(new DALException(Resource.NotEnoughRights4SA, new object[]{m_serverName+"."+m_dbName}));
						r.Add(new DALPluginParameterIncorrectException("SaUserId"));
					}
				}

				if (!IsDumyDB)
				{
					c = Connection;
					SqlCommand cmdUser = new SqlCommand("SELECT USER_NAME()",c);
					string dbUser = string.Empty;
					try
					{
						dbUser = cmdUser.ExecuteScalar().ToString();
					}
					catch (Exception)
					{
						dbUser = string.Empty;
					}
					finally {
						TransactionHelper.CloseConnection(c);
					}
					// A login mapped to dbo needs no role check. Any other user must belong to the
					// SSCommon role.
					if (dbUser.ToLower() != "dbo")
					{
						c = Connection;
						SqlCommand cmd = new SqlCommand("select IS_MEMBER('SSCommon')",c);
						int dbownerCount = 0;
						try
						{
							dbownerCount = int.Parse(cmd.ExecuteScalar().ToString());
						}
						catch (Exception)
						{
							dbownerCount = 0;
						}
						finally {
							TransactionHelper.CloseConnection(c);
						}
						if (dbownerCount == 0)
						{
							string exmessage = string.Empty;
							if (m_isecurity)
							{
								// For integrated security the message names the login as the word
								// "zintegrowanego" instead of a user id.
								exmessage = string.Format(Resource.NotEnoughRights4DBUser, "zintegrowanego", m_serverName + "." + m_dbName);
							}
							else
							{
								exmessage = string.Format(Resource.NotEnoughRights4DBUser, m_userId, m_serverName + "." + m_dbName);
							}

							r.Add(new DALException(exmessage));
							r.Add(new DALPluginParameterIncorrectException("UserId"));
						}
					}
				}

				// Opening each login inside a new transaction scope checks enlistment in a
				// distributed transaction. A TransactionException is reported as a transaction
				// coordinator configuration problem.
				using (TransScope s = new TransScope(TransactionScopeOption.RequiresNew ))
				{
					using (SqlConnectionInTransClose scit = new SqlConnectionInTransClose(OpenConnection(false)))
					{
                        // intentionally left blank
					}
				}
				
				using (TransScope s = new TransScope(TransactionScopeOption.RequiresNew ))
				{
					using (SqlConnectionInTransClose scit = new SqlConnectionInTransClose(OpenConnection(true)))
					{
                        // intentionally left blank
					}
				}
			}
			catch (TransactionException ex)
			{
				r.Add(new DALTransactionException(ex,Resource.DTCNotConfiguredProperly));
			}
			catch (Exception ex)
			{
				r.Add(ex);
			}
			return r;
		}

		/// <summary>
		/// Zwraca pustą wartość dla każdej właściwości serwera.
		/// </summary>
		/// <param name="PropertyName">Nazwa właściwości do wyświetlenia.</param>
		/// <returns>Zwraca pusty łańcuch tekstowy.</returns>
		public string ServerProperty(string PropertyName)
		{
			// Returns an empty string for any property name.
			return "";
		}

        #region ResetingMonitoringConnections

        /// <summary>
        /// Passes each registered handler to FCommonServer.BeginInvoke with the ambient transaction
        /// suppressed, so handlers do not join the caller's transaction. The list stays locked
        /// while the handlers are dispatched.
        /// </summary>
        private void _FireConnectionResetDone()
        {
            lock (SessionData.ConnectionsResetDoneHandlersList)
            {
                foreach (EventHandler handler in SessionData.ConnectionsResetDoneHandlersList)
                {
                    using (new TransScope(TransactionScopeOption.Suppress))
                    {
                        FCommonServer.BeginInvoke(null, handler, new EventArgs(), null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Handlers are kept in the current session's data, so registration is per session even
        /// though the event is static.
        /// </summary>
        internal static event EventHandler ConnectionResetDone
        {
            add
            {
                lock (SessionData.ConnectionsResetDoneHandlersList)
                {
                    // A handler already in the list is not added twice. Removing one that is not
                    // registered does nothing.
                    if (!SessionData.ConnectionsResetDoneHandlersList.Contains(value))
                    {
                        SessionData.ConnectionsResetDoneHandlersList.Add(value);
                    }
                }
            }
            remove
            {
                lock (SessionData.ConnectionsResetDoneHandlersList)
                {
                    if (SessionData.ConnectionsResetDoneHandlersList.Contains(value))
                    {
                        SessionData.ConnectionsResetDoneHandlersList.Remove(value);
                    }
                }
            }
        }

        #endregion

	}
}
