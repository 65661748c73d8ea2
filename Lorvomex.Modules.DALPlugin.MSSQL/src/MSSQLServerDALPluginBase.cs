/*
 * Implements an abstract Microsoft SQL Server data-access plugin. Connection settings are declared
 * through DALPluginParameter attributes, exposed as properties and stored in the shared m_Server
 * object. Initialize validates and applies them, and its outcome in m_InitResult gates the
 * command-building and script methods through IsInitialized. Request command names resolve, in
 * order, to reserved operations, stored procedures found in StoredProceduresResourceManager, or
 * text commands from LocalCommandsResourceManager, which become SqlCommands or a SqlDataAdapter.
 * SQL resources are installed by running their scripts batch by batch with context-information
 * statements and user placeholders filled in, while SqlExceptions are translated into DAL-specific
 * exceptions and helpers format CLR values, column definitions and type names as T-SQL text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Resources;
using System.Text;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using System.Text.RegularExpressions;
using System.Transactions;
using System.Security.Principal;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{

    #region MSSQLServerDALPluginBase

    // Each attribute's Name matches a public property of this class, and RequiredParameters passes
    // this type to DALPluginUtilities to build holders from these attributes. Order values are not
    // in declaration order: SAIntegrated is 6 but is declared after 7 and 8. SQLServer and
    // Database are the string-typed parameters that _ValidateParameter checks for emptiness.
    [DALPluginParameter(Order = 1, Name = "SQLServer", Description = "Nazwa serwera MS SQL", PropertyDefaultValue = "", Obligatory = true, PropertyType = typeof(string))]
    [DALPluginParameter(Order = 2, Name = "Database", Description = "Nazwa bazy danych", PropertyDefaultValue = "master", Obligatory = true, PropertyType = typeof(string))]
    [DALPluginParameter(Order = 3, Name = "Integrated", Description = "Logowanie zintegrowane dla użytkownika", PropertyDefaultValue = false, Obligatory = true, PropertyType = typeof(bool))]
    [DALPluginParameter(Order = 4, Name = "UserName", Description = "Login użytkownika", PropertyType = typeof(SecureBox), PropertyDefaultValue = "SSDBUser", Obligatory = true)]
    [DALPluginParameter(Order = 5, Name = "Password", Description = "Hasło użytkownika", PropertyType = typeof(SecureBox), PropertyDefaultValue = "AlaMa1Kota", Obligatory = true, Hidden = true)]
    [DALPluginParameter(Order = 7, Name = "SAUser", Description = "Login administratora MS SQL", PropertyType = typeof(SecureBox), PropertyDefaultValue = "SSDBAdmin", Obligatory = true)]
    [DALPluginParameter(Order = 8, Name = "SAPwd", Description = "Hasło administratora MS SQL", PropertyType = typeof(SecureBox), PropertyDefaultValue = "41aMa#Ko7y", Obligatory = true, Hidden = true)]
    [DALPluginParameter(Order = 6, Name = "SAIntegrated", Description = "Logowanie zintegrowane dla administratora", PropertyType = typeof(bool), PropertyDefaultValue = false, Obligatory = true)]
    [DALPluginParameter(Order = 9, Name = "CreateMisingDB", Description = "Tworzenie nieistniejącej bazy danych", PropertyType = typeof(bool), PropertyDefaultValue = false, Obligatory = false)]
    public abstract class MSSQLServerDALPluginBase : DalPluginBase, IDALPlugin, IModuleCodeHolder
    {
        // Holds every connection setting. The SQL-specific properties below read and write it
        // directly, so connection properties, TryConnect, CreateDatabase and the SA connection
        // string all see a new value as soon as a setter runs.
        protected SCDSQLServer m_Server;
        // Starts at 8 in the constructor and is read within this class only through
        // SqlServerVersion.
        protected int m_iSqlVersion;

        // Null until Initialize runs, and null again after SetParameters. Once Initialize has run
        // it holds that run's result, success or failure, which IsInitialized copies.
        private CResult m_InitResult;
        // Built once in the constructor. It is merged into IsInitialized's result while
        // m_InitResult is null, and into the result of a failed Initialize.
        private CResult m_NotInitializedResult;
        private string m_Name = "MS SQLServer DAL plugin base";
        private ResourceManager m_LocalCommandsResourceManager;
        private ResourceManager m_StoredProceduresResourceManager;
        private ResourceManager m_FunctionsResourceManager;
        // Default schema prefix. It forms "schema.procedure" stored-procedure command text and is
        // the fallback namespace for table and view names.
        private string m_sNameSpace = "SSCommon";

        #region Constructors
        // Only sets up state and opens no connection, so the plugin reports not-initialized until
        // Initialize succeeds.
        public MSSQLServerDALPluginBase()
        {
            m_Server = new SCDSQLServer();
            m_iSqlVersion = 8;
            // Name is virtual and read here during construction, so the result caption uses
            // whatever Name returns at that moment.
            m_NotInitializedResult = CResult.New(Resource.PluginInitialization, Name);
            DALPluginNotInitializedException exc = new DALPluginNotInitializedException(Name);
            m_NotInitializedResult.Add(exc);
            m_NotInitializedResult.AddInfo(exc.Message);
        }
        #endregion

        #region IDALPlugin

        #region Plugin's properties

        public virtual string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        // Builds a new list on every read: stored-procedure resource names starting with
        // StoredProcedurePrefix, then every local command name, then the reserved command names
        // that GetCommand executes directly.
        public virtual IList<string> ServedCommands
        {
            get
            {
                // StoredProceduresNames returns a list freshly built by GetResourcesNames, so
                // appending to it changes no shared collection.
                List<string> ar = StoredProceduresNames;
                ar.AddRange(LocalCommandsNames);
                ar.Add("EVRIVIKReservedCommandInstallResource");
                ar.Add("EVRIVIKReservedCommandReleaseAllResources");
                ar.Add("EVRIVIKReservedCommandBeginDBUpgrade");
                ar.Add("EVRIVIKReservedCommandUpgradeDatabase");
                ar.Add("EVRIVIKReservedCommandEndDBUpgrade");
                ar.Add("EVRIVIKReservedCommandFinalizeDBUpgrade");
                return ar;
            }
        }
        // Collects keys from the invariant-culture resource set, loading it if needed and falling
        // back to parent cultures; a null manager yields an empty list. Keys are kept when
        // non-empty and, if a prefix is given, when they start with it under a case-sensitive
        // comparison. For prefix "sp_", the keys "sp_Read", "SP_Read" and "x" give only "sp_Read".
        protected List<string> GetResourcesNames(System.Resources.ResourceManager resourceManager, string prefix)
        {
            List<string> ret = new List<string>();
            try
            {
                if (resourceManager != null)
                {
                    IDictionaryEnumerator en = resourceManager.GetResourceSet(new CultureInfo(""), true, true).GetEnumerator();
                    en.Reset();
                    while (en.MoveNext())
                    {
                        string key = en.Key.ToString();
                        if (key.Length > 0)
                        {
                            if (string.IsNullOrEmpty(prefix) || key.StartsWith(prefix))
                            {
                                ret.Add(key);
                            }
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                throw exc;
            }
            return ret;
        }
        #endregion

        #region SQL Specific Properties
        /// <summary>
        /// Wersja SQL Servera
        /// </summary>
        public int SqlServerVersion
        {
            get { return m_iSqlVersion; }
            set { m_iSqlVersion = value; }
        }

        /// <summary>
        /// Przestrzen nazw (DAL
        /// </summary>
        public string SqlNameSpace
        {
            get { return m_sNameSpace; }
            set { m_sNameSpace = value; }
        }

        /// <summary>
        /// Nazwa instancji serwera SQL
        /// </summary>
        public string SQLServer
        {
            get { return m_Server.ServerName; }
            set { m_Server.ServerName = value; }
        }

        /// <summary>
        /// Czy baza danych ma zostać założona
        /// </summary>
        public bool CreateMisingDB
        {
            get { return m_Server.CreateMisingDB; }
            set { m_Server.CreateMisingDB = value; }
        }

        /// <summary>
        /// Nazwa bazy danych
        /// </summary>
        public string Database
        {
            get { return m_Server.DbName; }
            set { m_Server.DbName = value; }
        }

        /// <summary>
        /// Uwierzytelnienie zintegrowane
        /// </summary>
        public bool Integrated
        {
            get { return m_Server.Isecurity; }
            set { m_Server.Isecurity = value; }
        }

        /// <summary>
        /// Nazwa uzytkownika - nie używanie w przypadku Integrated = true
        /// </summary>
        public SecureBox UserName
        {
            get { return m_Server.UserId; }
            set { m_Server.UserId = value; }
        }

        /// <summary>
        /// Hasl do polaczenia z baza danych
        /// </summary>
        public SecureBox Password
        {
            get { return m_Server.Pwd; }
            set { m_Server.Pwd = value; }
        }

        /// <summary>
        /// Nazwa uzytkownika administracyjnego dla SQL Servera - nie używanie w przypadku SAIntegrated = true
        /// </summary>
        public SecureBox SAUser
        {
            get { return m_Server.SaUserId; }
            set { m_Server.SaUserId = value; }
        }

        /// <summary>
        /// Haslo dostepu dla uzytkownika administracyjnego
        /// </summary>
        public SecureBox SAPwd
        {
            get { return m_Server.SaPwd; }
            set { m_Server.SaPwd = value; }
        }

        /// <summary>
        /// Uwierzytelnienie zintegrowane
        /// </summary>
        public bool SAIntegrated
        {
            get { return m_Server.SaIntegrated; }
            set { m_Server.SaIntegrated = value; }
        }

        // Obiekty połaczenia do SQL serwera

        protected SqlConnection SAConnection
        {
            get { return m_Server.SAConnection; }
        }
        // In Simulated DTC mode with an active TransScope this returns the administrative
        // connection, so every command built from Connection during such a scope runs under the SA
        // login. Otherwise it returns the ordinary user connection.
        protected SqlConnection Connection
        {
            get
            {
                if (TransScope.Mode == DTCMode.Simulated && TransScope.Current != null)
                {
                    return m_Server.SAConnection;
                }
                return m_Server.Connection;
            }
        }

        // Read from m_Server. When true, Initialize only tests the connection, and
        // InstallStoredProcedure, ExecuteSqlScript and CreateDatabase refuse or skip their work.
        protected bool IsDumyDB
        {
            get { return m_Server.IsDumyDB; }
        }

        protected void CloseConnection(DbConnection connection)
        {
            TransactionHelper.CloseConnection(connection);
        }
        #endregion

        // Returns a fresh result wrapping a copy of the stored outcome, so callers that add to it
        // cannot change m_InitResult. The command getters stop as soon as this reports failure.
        public virtual IResult IsInitialized()
        {
            CResult ret = new CResult(Resource.IsInitialized);
            if (m_InitResult == null)
                ret.Check(new CResult(m_NotInitializedResult));
            else
                ret.Check(new CResult(m_InitResult));
            return ret;
        }

        public virtual IResult Initialize()
        {
            CResult ret = CResult.New(Resource.PluginInitialization, Name);
            try
            {
                // CurrentParameters turns the current property values back into parameter holders,
                // so validation sees whatever the setters or SetParameters applied last.
                ret.Check(_ValidateParameters(CurrentParameters));
                if (!ret)
                    return ret;

                //Walidacja poprawności podstawowych ustawień bazy danych!
                DatabaseProperties dpr = GetDatabaseProperties(null);

                ret.Check(FDatabase.VerifyDatabaseConfigProperties(dpr));
                if (!ret)
                    return ret;

                // There are three paths. Without CreateMisingDB, or on IsDumyDB, only a connection
                // test runs, and its failure ends initialization. On Azure this class's
                // CreateDatabase is used; otherwise m_Server creates the database. Server and
                // database names are added to the result only when a database was actually
                // created.
                if (CreateMisingDB == false || IsDumyDB)
                {
                    if (ret.Check(m_Server.TryConnect()) == false)
                    {
                        return ret;
                    }
                }
                else if (FDatabase.IsAzure)
                {
                    if (CreateDatabase())
                    {
                        ret.Add("DataBaseCreated_Server", m_Server.ServerName);
                        ret.Add("DataBaseCreated_DataBase", m_Server.DbName);
                    }
                }
                else if (m_Server.CreateDatabase())
                {
                    ret.Add("DataBaseCreated_Server", m_Server.ServerName);
                    ret.Add("DataBaseCreated_DataBase", m_Server.DbName);
                }
            }
            catch (Exception exc)
            {
                ret.Add(exc);
            }
            finally
            {
                // Merging the not-initialized result makes a failed run report both its own cause
                // and the standard not-initialized exception.
                if (!ret)
                {
                    //złapany błąd podczas inicjalizacji
                    ret.Check(new CResult(m_NotInitializedResult));
                }
                // Stored even on failure, so later IsInitialized calls return this specific
                // failure instead of the generic one.
                m_InitResult = ret; // Ustawienie ResultState provider'a
            }
            return ret;
        }

        // SetParameters runs first and clears m_InitResult. Initialize then runs even if applying
        // the parameters reported an error, and both outcomes are merged.
        public virtual IResult Initialize(DALPluginParameterHolderList plugParams)
        {
            CResult ret = CResult.New(Resource.PluginInitialization, Name);
            ret.Check(SetParameters(plugParams));
            ret.Check(Initialize());
            return ret;
        }

        // Resetting m_InitResult makes the plugin report not-initialized until Initialize runs
        // with the new values, whatever the apply step returned.
        public virtual IResult SetParameters(DALPluginParameterHolderList plugParams)
        {
            CResult ret = CResult.New(Resource.SetParameters);
            ret.Check(DALPluginUtilities.ApplyParametersOnProperties(this, plugParams));
            m_InitResult = null;
            return ret;
        }

        // Only parameters declared with PropertyType string are checked; other types, including
        // the SecureBox logins, produce no error here. A null or whitespace-only raw value such as
        // "   " marks the holder incorrect and adds a parameter-incorrect exception. Any exception
        // from the lookup is added to the result instead of propagating.
        protected virtual IResult _ValidateParameter(DALPluginParameterHolderList plugParams, string paramName)
        {
            CResult ret = CResult.New(Resource.ValidateParameters);
            try
            {
                DALPluginParameterHolder pphp = plugParams.GetHolder(paramName);
                if (pphp.ParameterAttribute.PropertyType == typeof(string))
                {
                    string rv = pphp.RawValue();
                    if (rv == null || rv.Trim().Length == 0)
                    {
                        // Zly parametr
                        pphp.Correct = false; // jawna ustawiem wynika z try catch'a
                        ret.Add(new DALPluginParameterIncorrectException(paramName, Resource.EmptyParameterValue, new string[] { pphp.ParameterAttribute.Name }));
                    }
                }
            }
            catch (Exception exc)
            {
                ret.Add(exc);
            }

            return ret;
        }

        // Marks every holder correct first, so only the checks below can flag one. Server and
        // database names are always checked, but a login only when its integrated flag is false;
        // with Integrated true, an empty UserName passes.
        protected virtual IResult _ValidateParameters(DALPluginParameterHolderList plugParams)
        {
            CResult ret = CResult.New(Resource.ValidateParameters);
            plugParams.SetAllCorrect(true);
            ret.Check(_ValidateParameter(plugParams, "SQLServer"));
            ret.Check(_ValidateParameter(plugParams, "Database"));
            try
            {
                if (!plugParams.GetHoldedBoolValue("Integrated"))
                {
                    ret.Check(_ValidateParameter(plugParams, "UserName"));
                }
                if (!plugParams.GetHoldedBoolValue("SAIntegrated"))
                {
                    ret.Check(_ValidateParameter(plugParams, "SAUser"));
                }
            }
            catch (Exception exc)
            {
                ret.Add(exc);
            }
            return ret;
        }

        // Once the static checks pass, a throwaway MSSQLServerDALPluginDefault is initialized with
        // the same parameters. This performs the real connection and database checks without
        // touching this instance, and the combined outcome is written back to the holders through
        // SetCorrect.
        public virtual IResult ValidateParameters(DALPluginParameterHolderList plugParams)
        {
            CResult ret = CResult.New(Resource.ValidateParameters);
            try
            {
                ret.Check(_ValidateParameters(plugParams));
                if (ret)
                {
                    MSSQLServerDALPluginDefault tmpPlugin = new MSSQLServerDALPluginDefault();
                    ret.Check(tmpPlugin.Initialize(plugParams));
                    plugParams.SetCorrect(ret);
                }
            }
            catch (Exception exc)
            {
                ret.Add(exc);
            }

            return ret;
        }

        public DALPluginParameterHolderList RequiredParameters
        {
            get { return DALPluginUtilities.GetAttributeParameters(GetType()); }
        }

        public DALPluginParameterHolderList CurrentParameters
        {
            get { return DALPluginUtilities.GetCurrentParameters(this); }
        }

        // Reserved reads are always fills and reserved writes never are. Any other name is
        // resolved by lookup: GetStoredProcedure's string overload discards the Fill preset and
        // derives the kind from the name, and the result is true only when text is found and that
        // kind is Fill. With the default prefix, resource "sp_FillOrders" gives true and
        // "sp_InsertOrders" false. In this class the stored-request lookup returns no text, so
        // ExecuteStoredRequest gives false.
        public virtual bool IsAdapterFillRequest(IDALInternalRequest req)
        {
            if (req.Command == "EVRIVIKReservedCommandRead" || req.Command == "EVRIVIKReservedMultiEntityRead")
                return true;
            if (req.Command == "EVRIVIKReservedCommandSave" ||
              req.Command == "EVRIVIKReservedCommandDelete" ||
              req.Command == "EVRIVIKReservedCommandInstallResource" ||
              req.Command == "EVRIVIKReservedCommandReleaseAllResources")
                return false;
            CommandExecution exec = CommandExecution.Fill;
            string sp;
            if (req.Command == "EVRIVIKReservedCommandExecuteStoredRequest")
            {
                EVRIVIKUtility.Verify(GetStoredRequest(req, out sp, ref exec));
            }
            else
            {
                EVRIVIKUtility.Verify(GetStoredProcedure(req, out sp, ref exec));
            }
            return !string.IsNullOrEmpty(sp) && exec == CommandExecution.Fill;
        }

        // Reserved save and delete always count; reserved reads and resource commands never do.
        // Otherwise the name is resolved once per kind, and since the kind comes from the name,
        // only the pass for the kind the name starts with can match. For "sp_UpdateOrders", the
        // first pass yields Update, which differs from Insert, and the second pass returns true.
        public virtual bool IsAdapterUpdateRequest(IDALInternalRequest req)
        {
            if (req.Command == "EVRIVIKReservedCommandSave" ||
              req.Command == "EVRIVIKReservedCommandDelete")
                return true;
            if (req.Command == "EVRIVIKReservedCommandRead" ||
              req.Command == "EVRIVIKReservedMultiEntityRead" ||
              req.Command == "EVRIVIKReservedCommandInstallResource" ||
              req.Command == "EVRIVIKReservedCommandReleaseAllResources")
                return false;
            CommandExecution[] executions = new CommandExecution[]
            {
                CommandExecution.Insert, CommandExecution.Update, CommandExecution.Delete
            };
            for (int i = 0; i < 3; i++)
            {
                CommandExecution exec = executions[i];
                string sp;
                EVRIVIKUtility.Verify(GetStoredProcedure(req, out sp, ref exec));
                if (!string.IsNullOrEmpty(sp) && exec == executions[i])
                    return true;
            }
            return false;
        }

        // True when either check accepts the request. For a reserved save or delete the fill check
        // answers false first, and the update check then accepts it.
        public virtual bool IsAdapterRequest(IDALInternalRequest req)
        {
            return IsAdapterFillRequest(req) || IsAdapterUpdateRequest(req);
        }

        // Turns a data-access exception into a result. Non-SQL exceptions and SQL errors without
        // special handling are added unchanged. Recognised severity-class and number pairs become
        // DAL-specific exceptions, a reconnect attempt, an automatic stored-procedure install, or
        // a DTC exception with a readable message. The table-related translations need
        // req.ActReference.
        public virtual IResult ManageException(IDALInternalRequest req, Exception ex)
        {
            CResult ret = new CResult(Resource.ManageException);

            string reqTableName = (req.ActReference == null) ? string.Empty : req.ActReference.TableName;
            string execTableName = (req.ExecutingEntity == null) ? string.Empty : req.ExecutingEntity.TableName;
            // Only SqlException is inspected; anything else skips to the end and is added as is.
            if (ex is SqlException)
            {
                SqlException se = (SqlException)ex;
                DataTable manageTable = null; // manageTable == ActReference
                bool refTableInError = false;
                // refTableInError records whether the server message mentions the request's table,
                // which decides whether errors 208 and 2714 are attributed to that entity.
                if (req.ActReference != null)
                {
                    manageTable = req.ActReference;
                    refTableInError = se.Message.Contains(req.ActReference.TableName);
                }
                string errText = string.Empty;
                // Within each handled class, a number that breaks continues to the entity-specific
                // checks and then to the errText wrapping below, while the default adds the raw
                // exception and returns. Classes not listed here go straight to those checks.
                switch (se.Class)
                {
                    case 16:
                        switch (se.Number)
                        {
                            // Left for the entity-specific handling below, which builds constraint
                            // and null-value exceptions when ActReference is set.
                            case 547: // The INSERT statement conflicted with the FOREIGN KEY constraint
                            case 515: // Cannot insert the value NULL into column
                                break;
                            case 2760://Przejelem komunikat z CyvetroReporter'a
                                // For this number the original exception is not added; the result
                                // carries only what a fresh connection attempt reports.
                                ret.Check(m_Server.TryConnect());
                                return ret;
                            case 208: // blank object not present
                                // Reported as not installed only when the message names the
                                // request's own table. Otherwise it falls through and is added as
                                // the raw exception at the end.
                                if (manageTable != null && refTableInError)
                                {
                                    ret.Add(new DALEntityNotInstalledException(manageTable));
                                    return ret;
                                }
                                break;
                            case 2714: // There is already an object named <x> in the database.
                                // With a request table this error always returns here:
                                // already-installed when the message names that table, otherwise a
                                // plain DALException with the server text.
                                if (manageTable != null)
                                {
                                    if (refTableInError)
                                        ret.Add(new DALEntityAlreadyInstalledException(manageTable));
                                    else
                                        ret.Add(new DALException(se.Message));
                                    return ret;
                                }
                                break;
                            case 2812: //	Could not find stored procedure '%.*s'.	16 
                                // Without a request table nothing is installed, and the error
                                // falls through to be added unchanged.
                                if (manageTable == null)
                                    break;
                                // Szukam sp_ zdeklarowanego w ex.message
                                try
                                {
                                    using (new TransScope(System.Transactions.TransactionScopeOption.Suppress))
                                    {
                                        foreach (SqlError sql_dt_err in se.Errors)
                                        {
                                            // Only error entries matching the top-level class and
                                            // number are examined, and each names a missing
                                            // procedure, tried first in quoted form and then bare.
                                            // For a message containing 'SSCommon.sp_InsertOrders',
                                            // group 1 is "SSCommon.sp_InsertOrders", and
                                            // GetStoredProcedureText strips the schema to look up
                                            // resource "sp_InsertOrders".
                                            if (sql_dt_err.Class == se.Class && sql_dt_err.Number == se.Number)
                                            {
                                                Match ma = Regex.Match(sql_dt_err.Message, "'(\\w+\\.\\w+)'");
                                                if (!ma.Success)
                                                {
                                                    ma = Regex.Match(sql_dt_err.Message, "(\\w+\\.\\w+)");
                                                }
                                                if (ma.Success && ma.Groups.Count == 2)
                                                {
                                                    string sp_name = ma.Groups[1].Value; // insSOU_TRN_ST_ACT_T2 
                                                    if (!string.IsNullOrEmpty(sp_name))
                                                    {
                                                        ret.Check(InstallStoredProcedure(sp_name));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception exc)
                                {
                                    ret.Add(exc);
                                }
                                // The original exception is not added, so the result carries only
                                // the install outcomes.
                                return ret;
                            case 3982:
                                // Numbers given an errText are later wrapped into a
                                // DALDTCException with that text, unless an entity-specific branch
                                // below returns first.
                                errText = "Nie można utworzyć transakcji w granicach aktywnej transakcji rozproszonej"; break;
                            case 8501: errText = "Usługa MSDTC jest niedostępna"; break;
                            case 8511: errText = "Nieokreslony poziom izolacji transakcji"; break;
                            case 8518: errText = "Nie powiodło się utworzenie transakcji rozproszonej"; break;
                            case 8519: errText = "Bieżąca transakcja rozproszona musi być zatwierdzona przez klienta zdalnego"; break;
                            case 8520: errText = "Nie powiodło się zatwierdzenie transakcji rozproszonej"; break;
                            case 8525: errText = "Transakcja rozproszona została zakończona"; break;
                            case 8527: errText = "Nie powiodło się utworzenie zetonu transakcji rozproszonej, skontaktuj się z administratorem systemu"; break;
                            case 8529: errText = "Nie powiodł się odczyt uchwytu F.Common transakcji rozproszonej"; break;
                            case 15116: errText = "Podane hasło nie spełnia wymogów serwera względem hasła"; break;
                            // Błąd generowany przez trigger
                            case 50000:
                                // Trigger messages with this prefix are split on commas and need
                                // exactly five parts with an integer fourth part.
                                // "DELETE_BLOCKED_BY_MODULE,[T],x, 7, Text" gives message "Text",
                                // table "[T]" and module 7. Any other shape keeps the whole server
                                // message with an empty table and module -1. Other messages with
                                // this number break and are added unchanged at the end.
                                if (se.Message.StartsWith("DELETE_BLOCKED_BY_MODULE"))
                                {
                                    // DELETE_BLOCKED_BY_MODULE,[DST_HAN_DS],1792254907,No module code
                                    string[] sarr = se.Message.Split(',');
                                    int moduleId = -1;
                                    if (sarr == null || sarr.Length != 5 || !int.TryParse(sarr[3], out moduleId)) //[DST_HAN_DS]
                                    {
                                        ret.Add(new DeleteBlockedByModuleException(se.Message, string.Empty, -1));
                                    }
                                    else
                                    {
                                        ret.Add(new DeleteBlockedByModuleException(sarr[4].TrimStart(), sarr[1].TrimStart(), moduleId));
                                    }
                                    return ret;
                                }
                                break;
                            default:
                                ret.Add(ex);
                                return ret;
                        }
                        break;

                    case 18:
                        switch (se.Number)
                        {
                            case 1206: errText = "MSDTC anulował transakcję rozproszoną"; break;
                            default:
                                ret.Add(ex);
                                return ret;
                        }
                        break;

                    case 20:
                        switch (se.Number)
                        {
                            // These numbers carry no text of their own, so unless an entity branch
                            // applies they are added unchanged at the end.
                            case 8511: // Poziom izolacji transakcji
                            case 8516: // SQL Server nie zaczął transakcji
                            case 8518: // Błąd tworzenia transakcji rozproszonej
                            case 8519: // Transakcja nie została wyeportowana na klienta
                            case 8520: // Nie można zatwierdzić transakcji
                            case 8521: // Ujawniono niespójność
                                break;
                            case 8502: errText = "MSDTC zwrócił nieokreślony żeton"; break;
                            case 8509: errText = "Nie powiódł się import transakcji rozproszonej do koordynatora"; break;
                            case 8510: errText = "SQL Sevrer nie może zarejestrować MSDTC jako menedżera zasobów dla transakcji"; break;
                            case 8512: errText = "Potwierdzenie zatwierdzenia transakcji rozproszonej nie powiodło się"; break;
                            case 8513: errText = "Potwierdzenie zakończenia transakcji rozproszonej nie powiodło się"; break;
                            case 8514: errText = "Potwierdzenie przygotowania transakcji rozproszonej nie powiodło się"; break;
                            case 8515: errText = "Stan usługi MSDTC jest nieprawidłowy"; break;
                            case 8517: errText = "Nie można odebrać danych przygotowawczych od uługi MSDTC"; break;
                            case 8522: errText = "Usługa MSDTC zatrzymała transakcję rozproszoną"; break;
                            default:
                                ret.Add(ex);
                                return ret;
                        }
                        break;
                }

                // Everything below needs the request table. Each branch returns, so only unmatched
                // errors reach the DTC wrapping.
                if (manageTable != null)
                {
                    // The message's quoted tokens are collected. The first is taken as the
                    // constraint text and the second as the table, stripped of its opening quote,
                    // any schema before the last dot, and a leading "ST". Quoted tokens
                    // "FK_ORD_CUST" and "dbo.STORDER" give constraint "FK_ORD_CUST" and table
                    // "ORDER"; with fewer than two tokens both stay empty.
                    if (se.Number == 547)
                    {
                        string quotetedText = string.Empty;
                        string foundTable = string.Empty;
                        MatchCollection mcol = Regex.Matches(se.Message, "[„|\"|']([a-zA-Z0-9][^”|^\"|^']*)");
                        if (mcol.Count >= 2)
                        {
                            quotetedText = mcol[0].Value.Remove(0, 1);
                            foundTable = mcol[1].Value.Remove(0, 1);
                            int pos = foundTable.LastIndexOf('.');
                            if (pos >= 0)
                            {
                                foundTable = foundTable.Substring(pos + 1);
                            }
                            if (foundTable.StartsWith("ST"))
                            {
                                foundTable = foundTable.Substring(2);
                            }
                        }
                        // FK_SOU_RO_SOU_DOC_RO_SOU_M
                        bool constraintIsUq = false;
                        // The words "UNIQUE KEY" select the unique-constraint exception; any other
                        // text is reported as a foreign-key violation.
                        if (se.Message.Contains("UNIQUE KEY")) constraintIsUq = true;

                        if (constraintIsUq)
                        {
                            DALSaveUQConstraintException x = new DALSaveUQConstraintException(se.Message, SQLServer, Database, foundTable, null, quotetedText);
                            ret.Add(x);
                        }
                        else
                        {
                            DALSaveFKConstraintException y = new DALSaveFKConstraintException(se.Message, SQLServer, Database, foundTable, null, quotetedText, null, null);
                            ret.Add(y);
                        }
                        return ret;
                    }
                    else if (se.Number == 2627)
                    {
                        string quotetedText = string.Empty;
                        string foundTable = string.Empty;
                        MatchCollection mcol = Regex.Matches(se.Message, "[„|\"|']([a-zA-Z0-9][^”|^\"|^']*)");
                        if (mcol.Count >= 2)
                        {
                            quotetedText = mcol[0].Value.Remove(0, 1);
                            foundTable = mcol[1].Value.Remove(0, 1);
                            int pos = foundTable.LastIndexOf('.');
                            if (pos >= 0)
                            {
                                foundTable = foundTable.Substring(pos + 1);
                            }
                            if (foundTable.StartsWith("ST"))
                            {
                                foundTable = foundTable.Substring(2);
                            }
                        }
                        // FK_SOU_RO_SOU_DOC_RO_SOU_M
                        bool constraintIsUq = false;
                        if (se.Message.Contains("UNIQUE KEY")) constraintIsUq = true;

                        if (constraintIsUq)
                        {
                            DALSaveUQConstraintException x = new DALSaveUQConstraintException(se.Message, SQLServer, Database, foundTable, null, quotetedText);
                            ret.Add(x);
                        }
                        else
                        {
                            DALSaveFKConstraintException y = new DALSaveFKConstraintException(se.Message, SQLServer, Database, foundTable, null, quotetedText, null, null);
                            ret.Add(y);
                        }
                        return ret;
                    }
                    else if (se.Number == 515)
                    {
                        // Parsing expects the English layout "Cannot insert the value NULL into
                        // column 'C', table 'db.dbo.STX'...". Here the column is "C", the text
                        // after "', table '" gives "db.dbo.STX", the part after the last dot is
                        // "STX", and its first two characters are always dropped, leaving "X".
                        string colname = se.Message.Substring("Cannot insert the value NULL into column '".Length);
                        int ix = colname.IndexOf("'");
                        string column = colname.Substring(0, ix);

                        string tableName = colname.Substring("', table '".Length + ix);
                        ix = tableName.IndexOf("'");
                        string fulltable = tableName.Substring(0, ix);

                        int pos = fulltable.LastIndexOf('.');
                        if (pos >= 0)
                        {
                            fulltable = fulltable.Substring(pos + 1);
                        }
                        fulltable = fulltable.Substring(2);

                        DALSaveNullValueException x = new DALSaveNullValueException(se.Message, SQLServer, Database, fulltable, column);
                        ret.Add(x);
                        return ret;
                    }
                    else if (se.Number == 1205)
                    {
                        // Reached only when the class is one the switch above does not handle,
                        // because each handled class's default returns early.
                        ret.Add(new DALDeadLockException(se.Message));
                        return ret;
                    }
                }

                if (errText != string.Empty)
                {
                    // Trailing periods are trimmed, the text is added as information, and the
                    // original exception is kept inside the DTC exception.
                    errText = errText.TrimEnd('.');
                    ret.AddInfo(errText);
                    ret.Add(new DALDTCException(ex, errText));
                    return ret;
                }
            }
            // Fallback for non-SQL exceptions and SQL errors that no branch consumed.
            ret.Add(ex);
            return ret;
        }

        // Returns the select statement cached for this request's Guid, computing it with
        // MakeSelectStm on first use. Locking the request object serializes callers of the same
        // request, while the cache's own mutex guards the dictionary. The entry lives until
        // ResetCachePerRequest removes it, so later changes to the request are not seen before
        // then.
        protected string GetLastMakeSelectStmResult(IDALInternalRequest dalRequest)
        {
            _LastResults lastResults = null;
            lock (dalRequest)
            {
                // Always yields a non-null entry, adding an empty one when the Guid is new.
                LastResultsCache.GetValueNAddIfNotExists(dalRequest.Guid, out lastResults);
                if (lastResults != null && !string.IsNullOrEmpty(lastResults.SelectStm))
                {
                    return lastResults.SelectStm;
                }
                else
                {
                    lastResults.SelectStm = MakeSelectStm(dalRequest);
                    return lastResults.SelectStm;
                }
            }
        }

        // The base returns a fixed query over sysobjects. Overrides supply the real statement, and
        // GetLastMakeSelectStmResult caches whatever is returned.
        public virtual string MakeSelectStm(IDALInternalRequest data)
        {
            return "Select * from sysobjects";
        }

        // Removing the entry drops both the cached select statement and any cached connection for
        // the request. GetDataAdapter calls this in its finally block.
        public IResult ResetCachePerRequest(IDALInternalRequest dalRequest)
        {
            CDALResult ret = new CDALResult(Resource.CacheOperation);
            LastResultsCache.Remove(dalRequest.Guid);
            return ret;
        }

        #region Dostęp do metod getterów/getterów obiektowych do obu obiektów połączeniowych

        /// <summary>
        /// Metoda powstała na skutek błędu implementacji metod GetLastOpenedConnection.
        /// </summary>
        /// <param name="dalRequest"></param>
        /// <returns></returns>
        [Obsolete("Metoda do usunięcia gdyż powstała na skutek błędu implementacji. Używać Connection lub SAConnection.")]
        [ObsoleteFrom("10.2.4.0")]
        protected SqlConnection GetLastOpenedConnection(IDALInternalRequest dalRequest, bool bSAConn)
        {
            // Unless the market-compatibility build option is on, this always throws. Otherwise it
            // returns the SA or the normal connection and ignores the request.
            if (BuildOptions.CYVETRO_MARKET_COMPATIBLE == false)
            {
                throw new NotSupportedException("Metoda do usunięcia gdyż powstała na skutek błędu implementacji. Używać Connection lub SAConnection.");
            }
            if (bSAConn)
            {
                return SAConnection;
            }
            return Connection;
        }

        // A connection stored in the command accumulation scope is reused only while it is open
        // and idle. Closed is tested first because its flag value is zero and would also fail the
        // Open test. Executing and Fetching are tested before Open because those flags appear
        // together with Open. A rejected connection is traced and replaced by one from
        // _GetLastOpenedConnection, which is stored back into the scope.
        protected SqlConnection GetLastOpenedConnection(IDALInternalRequest dalRequest)
        {
            SqlConnection _ret = DALCommandAccumulationScope.GetConnection(this) as System.Data.SqlClient.SqlConnection;
            if (_ret != null)
            {
                if (_ret.State == ConnectionState.Closed)
                {
                    FTrace.TraceError("Połączenie zamknięte!", "MSSQLServerDALPluginBase.GetLastOpenedConnection");
                }
                else if ((_ret.State & (ConnectionState.Executing | ConnectionState.Fetching)) != 0)
                {
                    FTrace.TraceError("Połączenie zajęte!", "MSSQLServerDALPluginBase.GetLastOpenedConnection");
                }
                else if ((_ret.State & ConnectionState.Open) == 0)
                {
                    FTrace.TraceError("Połączenie nie zostało otwarte!", "MSSQLServerDALPluginBase.GetLastOpenedConnection");
                }
                else
                {
                    return _ret;
                }
            }
            _ret = _GetLastOpenedConnection(dalRequest);
            DALCommandAccumulationScope.SetConnection(this, _ret);
            return _ret;
        }

        // Simulated mode prefers the connection the current TransScope holds for this plugin,
        // otherwise Connection, which is the SA connection while a scope is active. Native mode
        // keeps one connection per request Guid in the cache and reuses it while its state is
        // exactly Open, replacing it with Connection otherwise. Any other mode throws.
        protected SqlConnection _GetLastOpenedConnection(IDALInternalRequest dalRequest)
        {
            EVRIVIKUtility.Verify(EVRIVIKParamsValidator.Validate("_GetLastOpenedConnection", new CParamValidator("dalRequest", dalRequest)));
            _LastResults lastResults = null;
            switch (TransScope.Mode)
            {
                case DTCMode.Simulated:
                    {
                        DbConnection _ret;
                        if (TransScope.Current != null)
                        {
                            _ret = TransScope.Current.GetConnection(this) as SqlConnection;
                            if (_ret == null)
                            {
                                _ret = Connection;
                            }
                        }
                        else
                        {
                            _ret = Connection;
                        }
                        return _ret as SqlConnection;
                    }
                case DTCMode.Native:
                    {
                        lastResults = null;
                        lock (dalRequest)
                        {
                            LastResultsCache.GetValueNAddIfNotExists(dalRequest.Guid, out lastResults);
                            // The state must equal Open exactly, so an open connection that is
                            // also Executing or Fetching is replaced.
                            if (lastResults != null && lastResults.connection != null && lastResults.connection.State == System.Data.ConnectionState.Open)
                            {
                                return lastResults.connection;
                            }
                            else
                            {
                                lastResults.connection = Connection;
                            }
                        }
                        return lastResults.connection;
                    }
                default:
                    throw new EVRIVIKNotImplementedException();
            }
        }
        #endregion

        // Builds a SqlDataAdapter from the stored-procedure lookups. With BatchUpdate set, updates
        // go twenty rows per batch, no select command is created, and write-command results are
        // not copied back into rows. Fill-capable requests get a select command; update-capable
        // ones get insert, update and delete commands in that order. The first failing lookup
        // returns the adapter with only the commands assigned so far. An exception clears the
        // adapter, and the per-request cache is dropped in every case.
        public virtual IResult GetDataAdapter(IDALInternalRequest req, out DbDataAdapter adapter)
        {
            CResult ret = new CResult(Resource.GetDataAdapter);
            adapter = null;
            if (ret.Check(IsInitialized()) == false)
                return ret;

            try
            {
                SqlDataAdapter mssqlAdapter = new SqlDataAdapter();
                // bulkInsert set max batch size
                bool bulkInsert = (((req.ResultModifier & ResultSetModifiers.BatchUpdate) != 0) ? true : false);
                if (bulkInsert)
                {
                    mssqlAdapter.UpdateBatchSize = 20;
                }
                adapter = mssqlAdapter; // do out param
                if (req == null)
                {
                    return ret;
                }
                DbCommand cmd;
                if (IsAdapterRequest(req) && bulkInsert == false)
                {
                    ret.Check(GetSelectCommand(req, out cmd));
                    if (bulkInsert)
                    {
                        cmd.UpdatedRowSource = UpdateRowSource.None; // Kopiowanie do tabelki nie wymaga zwrotu wyników.
                    }
                    adapter.SelectCommand = cmd;
                    if (!ret)
                    {
                        return ret;
                    }
                }

                if (IsAdapterUpdateRequest(req))
                {
                    ret.Check(GetInsertCommand(req, out cmd));
                    if (bulkInsert)
                    {
                        cmd.UpdatedRowSource = UpdateRowSource.None; // Kopiowanie do tabelki nie wymaga zwrotu wyników.
                    }
                    adapter.InsertCommand = cmd;
                    if (!ret)
                    {
                        return ret;
                    }
                    ret.Check(GetUpdateCommand(req, out cmd));
                    if (bulkInsert)
                    {
                        cmd.UpdatedRowSource = UpdateRowSource.None; // Kopiowanie do tabelki nie wymaga zwrotu wyników.
                    }
                    adapter.UpdateCommand = cmd;
                    if (!ret)
                    {
                        return ret;
                    }
                    ret.Check(GetDeleteCommand(req, out cmd));
                    if (bulkInsert)
                    {
                        cmd.UpdatedRowSource = UpdateRowSource.None; // Kopiowanie do tabelki nie wymaga zwrotu wyników.
                    }
                    adapter.DeleteCommand = cmd;
                }
            }
            catch (Exception exc)
            {
                ret.Add(exc);
                adapter = null;
            }
            finally
            {
                ret.Check(ResetCachePerRequest(req));
            }
            return ret;
        }

        // Uses the stored-request path for ExecuteStoredRequest and the stored-procedure path
        // otherwise, asking for Fill. A name whose own kind is not Fill, such as
        // "sp_InsertOrders", leaves cmd null without an error.
        public virtual IResult GetSelectCommand(IDALInternalRequest req, out DbCommand cmd)
        {
            CResult ret = new CResult(Resource.GetSelectCommand);
            cmd = null;
            if (ret.Check(IsInitialized()) == false)
                return ret;
            SqlCommand sqlCmd;
            CommandExecution exec = CommandExecution.Fill;
            if (req.Command == "EVRIVIKReservedCommandExecuteStoredRequest")
            {
                ret.Check(GetStoredRequest(req, out sqlCmd, ref exec));
            }
            else
            {
                ret.Check(GetStoredProcedure(req, out sqlCmd, ref exec));
            }
            cmd = sqlCmd;
            return ret;
        }

        // Asks for Insert: the command is built only when the procedure name starts with the
        // prefix plus "Insert", otherwise cmd stays null.
        public virtual IResult GetInsertCommand(IDALInternalRequest req, out DbCommand cmd)
        {
            CResult ret = new CResult(Resource.GetInsertCommand);
            cmd = null;
            if (ret.Check(IsInitialized()) == false)
                return ret;
            SqlCommand sqlCmd;
            CommandExecution exec = CommandExecution.Insert;
            ret.Check(GetStoredProcedure(req, out sqlCmd, ref exec));
            cmd = sqlCmd;
            return ret;
        }

        // Asks for Delete: the command is built only when the procedure name starts with the
        // prefix plus "Delete", otherwise cmd stays null.
        public virtual IResult GetDeleteCommand(IDALInternalRequest req, out DbCommand cmd)
        {
            CResult ret = new CResult(Resource.GetDeleteCommand);
            cmd = null;
            if (ret.Check(IsInitialized()) == false)
                return ret;
            SqlCommand sqlCmd;
            CommandExecution exec = CommandExecution.Delete;
            ret.Check(GetStoredProcedure(req, out sqlCmd, ref exec));
            cmd = sqlCmd;
            return ret;
        }

        // Asks for Update: the command is built only when the procedure name starts with the
        // prefix plus "Update", otherwise cmd stays null.
        public virtual IResult GetUpdateCommand(IDALInternalRequest req, out DbCommand cmd)
        {
            CResult ret = new CResult(Resource.GetUpdateCommand);
            cmd = null;
            if (ret.Check(IsInitialized()) == false)
                return ret;
            SqlCommand sqlCmd;
            CommandExecution exec = CommandExecution.Update;
            ret.Check(GetStoredProcedure(req, out sqlCmd, ref exec));
            cmd = sqlCmd;
            return ret;
        }

        // Resolves a request into a command or runs it directly. Releasing resources clears all
        // SqlClient pools and is allowed before initialization. Reserved install and upgrade
        // commands execute at once and report AlreadyExecuted with no command. Other names are
        // tried as stored procedures, with the kind taken from the name, and then as local text
        // commands.
        public virtual IResult GetCommand(IDALInternalRequest req, out DbCommand cmd, out CommandExecution exec, out bool closeConnection)
        {
            CResult ret = Lorvomex.Common.Defs.CResult.New(Resource.GetCommand, req.Command);
            cmd = null;
            exec = CommandExecution.Unknown;
            closeConnection = false;

            try
            {
                switch (req.Command)
                {
                    case "EVRIVIKReservedCommandReleaseAllResources":
                        SqlConnection.ClearAllPools();
                        exec = CommandExecution.AlreadyExecuted;
                        return ret;
                }

                if (ret.Check(IsInitialized()) == false)
                    return ret;

                switch (req.Command)
                {
                    case "EVRIVIKReservedCommandInstallResource":
                        // The resource name comes from the request DataSet's "CommandParam"
                        // extended property.
                        ret.Check(InstallResource(req.DataSet.ExtendedProperties["CommandParam"].ToString()));
                        exec = CommandExecution.AlreadyExecuted;
                        break;
                    case "EVRIVIKReservedCommandBeginDBUpgrade":
                        ret.Check(BeginDBUpgrade(req.Parameters));
                        exec = CommandExecution.AlreadyExecuted;
                        break;
                    case "EVRIVIKReservedCommandUpgradeDatabase":
                        ret.Check(UpgradeDatabase(req.Parameters));
                        exec = CommandExecution.AlreadyExecuted;
                        break;
                    case "EVRIVIKReservedCommandEndDBUpgrade":
                        ret.Check(EndDBUpgrade(req.Parameters));
                        exec = CommandExecution.AlreadyExecuted;
                        break;
                    case "EVRIVIKReservedCommandFinalizeDBUpgrade":
                        ret.Check(FinalizeDBUpgrade(req.Parameters));
                        exec = CommandExecution.AlreadyExecuted;
                        break;
                    case "EVRIVIKReservedCommand.GetContextInfoSqlParameter":
                        // Returns an otherwise empty command that carries only the @ContextInfo
                        // parameter built for the request table.
                        cmd = new SqlCommand();
                        cmd.Parameters.Add(GetContextInfoSqlParameter(req.ActReference));
                        exec = CommandExecution.NonQuery;
                        break;
                }
                // Reached for non-reserved names. With exec Unknown, the stored-procedure lookup
                // adopts the kind the name implies. When the name is not a procedure, both stay
                // empty and the local-command lookup runs next.
                if (cmd == null && exec == CommandExecution.Unknown)
                {
                    SqlCommand sqlCmd;
                    ret.Check(GetStoredProcedure(req, out sqlCmd, ref exec));
                    cmd = sqlCmd;
                }
                if (cmd == null && exec == CommandExecution.Unknown)
                {
                    ret.Check(GetLocalCommand(req, out cmd, out exec));
                }
                // Every built command except a reader is flagged to have its connection closed,
                // since a reader still needs its connection while it is consumed.
                if (cmd != null && exec != CommandExecution.Reader)
                {
                    closeConnection = true;
                }
            }
            catch (Exception exc)
            {
                ret.Add(exc);
            }

            return ret;
        }

        // Looks the command name up in LocalCommandsResourceManager; a missing manager or name
        // returns success with no command. Non-null parameter values, with single quotes doubled,
        // fill {0}, {1} and so on in collection order. Null values are skipped, so later values
        // move down one index. Template "select * from T where a='{0}' and b={1}" with "O'Neil"
        // and 5 becomes "select * from T where a='O''Neil' and b=5".
        public virtual IResult GetLocalCommand(IDALInternalRequest req, out DbCommand cmd, out CommandExecution exec)
        {
            CResult ret = CResult.New("GetLocalCommand");
            cmd = null;
            exec = CommandExecution.Unknown;
            if (ret.Check(IsInitialized()) == false)
                return ret;

            try
            {
                if (this.LocalCommandsResourceManager == null)
                {
                    return ret;
                }
                string commandString = null;
                try
                {
                    // ResourceManager.GetString uses the current UI culture and falls back to the
                    // neutral resources.
                    commandString = this.LocalCommandsResourceManager.GetString(req.Command);
                    if (commandString == null)
                    {
                        return ret;
                    }
                    List<string> provided_param_values = new List<string>();
                    if (req.Parameters != null)
                    {
                        foreach (DALParameter par in req.Parameters)
                        {
                            if (par.Value != null)
                                provided_param_values.Add(ReplaceSingleQuotes(par.Value.ToString()));
                        }
                    }
                    if (provided_param_values.Count > 0)
                    {
                        commandString = string.Format(commandString, provided_param_values.ToArray());
                    }

                }
                catch
                {
                }

                // Errors from the lookup or formatting above are ignored, and commandString keeps
                // the value it held when the error occurred.
                cmd = new SqlCommand(commandString, this.GetConnectionForCommand(req));
                cmd.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;
                TransactionHelper.SetupCommand(cmd, false);
                // The kind is derived from the name with no prefix, so "ReadCustomers_SA" becomes
                // a reader on the SA connection.
                exec = this.GetCommandExecution(req, string.Empty);
            }
            catch (Exception exc)
            {
                ret.Add(exc);
            }
            return ret;
        }

        // The first matching prefix wins, tested in this order with a case-sensitive StartsWith.
        // "Save" counts as NonQuery, and "Read" or "Get" as Reader. With prefix "sp_",
        // "sp_GetOrders" yields Reader and "sp_ListOrders" yields Unknown.
        protected virtual CommandExecution GetCommandExecution(IDALInternalRequest req, string prefix)
        {
            CommandExecution exec = CommandExecution.Unknown;
            if (req.Command.StartsWith(prefix + "Fill"))
                exec = CommandExecution.Fill;
            else if (req.Command.StartsWith(prefix + "Insert"))
                exec = CommandExecution.Insert;
            else if (req.Command.StartsWith(prefix + "Update"))
                exec = CommandExecution.Update;
            else if (req.Command.StartsWith(prefix + "Delete"))
                exec = CommandExecution.Delete;
            else if (req.Command.StartsWith(prefix + "Scalar"))
                exec = CommandExecution.Scalar;
            else if (req.Command.StartsWith(prefix + "NonQuery") || req.Command.StartsWith(prefix + "Save"))
                exec = CommandExecution.NonQuery;
            else if (req.Command.StartsWith(prefix + "Read")
              || req.Command.StartsWith(prefix + "Get"))
                exec = CommandExecution.Reader;
            return exec;
        }

        // Commands whose names end with "_SA" run on the administrative connection; all others run
        // on Connection.
        protected virtual SqlConnection GetConnectionForCommand(IDALInternalRequest req)
        {
            if (req.Command.EndsWith("_SA"))
            {
                return SAConnection;
            }
            else
            {
                return Connection;
            }
        }

        protected virtual System.Resources.ResourceManager LocalCommandsResourceManager
        {
            get { return m_LocalCommandsResourceManager; }
            set { m_LocalCommandsResourceManager = value; }
        }

        // The base supplies no command: it returns success with commandToExecute null, leaving
        // overrides to produce trigger text.
        public virtual IResult CreateUserHistoryTriggerCommand(string cmdType, IDALInternalRequest req, out string commandToExecute)
        {
            CResult ret = CResult.New("CreateUserHistoryTriggerCommand");
            commandToExecute = null;
            return ret;
        }

        public virtual List<string> LocalCommandsNames
        {
            get { return GetResourcesNames(LocalCommandsResourceManager, null); }
        }

        // Used both to filter stored-procedure resource names and as the prefix before the kind
        // words when deriving a procedure's execution kind.
        public string StoredProcedurePrefix
        {
            get { return m_StoredProcedurePrefix; }
            set { m_StoredProcedurePrefix = value; }
        }

        private string m_StoredProcedurePrefix = "sp_";



        // The caller's exec names the wanted kind; Unknown accepts whatever the name implies and
        // is updated to it. A SqlCommand is built only when the wanted kind equals the name's
        // kind, otherwise cmd stays null with no error. A built command is a stored-procedure call
        // on the connection chosen by the _SA suffix, and it always carries the @ContextInfo
        // parameter.
        public virtual IResult GetStoredProcedure(IDALInternalRequest req, out SqlCommand cmd, ref CommandExecution exec)
        {
            CResult ret = CResult.New(Resource.GetStoredProcedure);
            cmd = null;

            if (ret.Check(IsInitialized()) == false)
                return ret;

            cmd = null;
            string cmdText;
            CommandExecution _exec = exec;
            ret.Check(GetStoredProcedure(req, out cmdText, ref _exec));
            if (!ret)
            {
                return ret;
            }
            if (exec == CommandExecution.Unknown)
            {
                exec = _exec;
            }

            try
            {
                if (exec == _exec && exec != CommandExecution.Unknown)
                {
                    cmd = new SqlCommand(cmdText, GetConnectionForCommand(req));
                    cmd.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;

                    // After each adapter command, the values of its output parameters are copied
                    // back into the row being updated.
                    cmd.UpdatedRowSource = UpdateRowSource.OutputParameters;


                    cmd.CommandType = CommandType.StoredProcedure;

                    // Parametry jeżeli wywołujemy SP w trybie potraktować je jako pojedyncze zapytanie SQL
                    if (req.CreateParametersForColumns && req.ActReference != null)
                    {
                        // The builder receives the row state matching the kind: Added for Insert,
                        // Modified for Update, Deleted for Delete, and Unchanged for any other
                        // kind.
                        DataRowState rpStatus = DataRowState.Unchanged;
                        switch (exec)
                        {
                            case CommandExecution.Insert:
                                rpStatus = DataRowState.Added;
                                break;
                            case CommandExecution.Update:
                                rpStatus = DataRowState.Modified;
                                break;
                            case CommandExecution.Delete:
                                rpStatus = DataRowState.Deleted;
                                break;
                        }
                        DALSqlCommandBuilder.CreateParameters(cmd.Parameters, req.ActReference, rpStatus);
                    }

                    // DAL ContextInfo parameter
                    SqlParameter contextInfoParam = GetContextInfoSqlParameter(req.ActReference);
                    cmd.Parameters.Add(contextInfoParam);

                    TransactionHelper.SetupCommand(cmd, false);
                }
            }
            catch (Exception exc)
            {
                ret.Add(exc);
            }
            return ret;
        }

        // A 128-character varchar input named @ContextInfo, valued from PrepareContextInfo for the
        // given table, which may be null.
        internal SqlParameter GetContextInfoSqlParameter(DataTable dataTable)
        {
            return new SqlParameter(_ContextInfoParam, System.Data.SqlDbType.VarChar, 128) { Direction = ParameterDirection.Input, Value = PrepareContextInfo(dataTable) };
        }

        // Resets exec to Unknown whatever the caller passed, then derives it from the name. The
        // name must exist as a stored-procedure resource and start with the prefix plus a kind
        // word. With defaults, "sp_FillOrders" gives Fill and text "SSCommon.sp_FillOrders"; a
        // name with no known kind gives no text.
        public virtual IResult GetStoredProcedure(IDALInternalRequest req, out string cmdText, ref CommandExecution exec)
        {
            CResult ret = CResult.New(Resource.GetStoredProcedure, req.Command);
            cmdText = null;
            exec = CommandExecution.Unknown;
            if (string.IsNullOrEmpty(req.Command))
            {
                return ret;
            }
            if (IsStoredProcedure(req.Command))
            {
                exec = this.GetCommandExecution(req, StoredProcedurePrefix);
                if (exec != CommandExecution.Unknown)
                {
                    cmdText = this.SqlNameSpace + "." + req.Command;
                }
            }
            return ret;
        }

        // Follows the same selection rule as the stored-procedure variant, but the text command
        // runs on Connection and gets no parameters. In this class the string overload supplies no
        // text, and derived classes override it.
        public virtual IResult GetStoredRequest(IDALInternalRequest req, out SqlCommand cmd, ref CommandExecution exec)
        {
            CResult ret = CResult.New(Resource.GetStoredRequest, req.NestedRequestName == null ? string.Empty : req.NestedRequestName);
            cmd = null;

            if (ret.Check(IsInitialized()) == false)
                return ret;


            cmd = null;
            string cmdText;
            CommandExecution _exec = exec;
            ret.Check(GetStoredRequest(req, out cmdText, ref _exec));
            if (!ret)
            {
                return ret;
            }
            if (exec == CommandExecution.Unknown)
            {
                exec = _exec;
            }

            try
            {
                if (exec == _exec && exec != CommandExecution.Unknown)
                {
                    cmd = new SqlCommand(cmdText, this.Connection);

                    cmd.CommandTimeout = Lorvomex.Common.Defs.TimeoutScope.CurrentTimeoutSeconds;
                    TransactionHelper.SetupCommand(cmd, false);
                }
            }
            catch (Exception exc)
            {
                ret.Add(exc);
            }
            return ret;
        }

        // Leaves exec as passed and returns no text; overrides supply stored requests.
        public virtual IResult GetStoredRequest(IDALInternalRequest req, out string cmdText, ref CommandExecution exec)
        {
            CResult ret = CResult.New(Resource.GetStoredRequest, req.NestedRequestName == null ? string.Empty : req.NestedRequestName);
            cmdText = null;
            return ret;
        }

        protected virtual ResourceManager StoredProceduresResourceManager
        {
            get { return m_StoredProceduresResourceManager; }
            set { m_StoredProceduresResourceManager = value; }
        }

        protected virtual ResourceManager FunctionsResourceManager
        {
            get { return m_FunctionsResourceManager; }
            set { m_FunctionsResourceManager = value; }
        }

        // A name counts as a procedure when its resource text is non-empty, so an empty body
        // counts as absent.
        private bool IsStoredProcedure(string sp_name)
        {
            string sp_text;
            EVRIVIKUtility.Verify(this.GetStoredProcedureText(sp_name, out sp_text));
            return !string.IsNullOrEmpty(sp_text);
        }

        public virtual List<string> StoredProceduresNames
        {
            get { return GetResourcesNames(StoredProceduresResourceManager, StoredProcedurePrefix); }
        }

        // Everything up to and including the first dot is dropped, so "SSCommon.sp_X" is looked up
        // as "sp_X". An empty name fails validation. A missing manager or key yields null text
        // with a successful result.
        protected virtual IResult GetStoredProcedureText(string sp_name, out string sp_text)
        {
            sp_text = null;
            CResult ret = EVRIVIKParamsValidator.Validate(Resource.InstallStoredProcedure, new CParamValidator("sp_name", sp_name, !string.IsNullOrEmpty(sp_name)));
            if (ret.Error)
            {
                return ret;
            }
            try
            {
                int i_colon = sp_name.IndexOf('.');
                if (i_colon >= 0)
                {
                    sp_name = sp_name.Substring(i_colon + 1, sp_name.Length - i_colon - 1);
                }
                System.Resources.ResourceManager resourceManager = this.StoredProceduresResourceManager;
                if (resourceManager == null)
                {
                    return ret;
                }
                sp_text = resourceManager.GetString(sp_name);
            }
            catch (Exception exc)
            {
                ret.Add(exc);
            }
            return ret;
        }

        // Installs one procedure from its resource, and is refused on IsDumyDB. The body has its
        // common-statement markers filled and runs on the SA connection as a single batch, with no
        // GO splitting. A missing resource is an error; an empty body is only a warning.
        public virtual IResult InstallStoredProcedure(string sp_name)
        {
            CResult ret = EVRIVIKParamsValidator.Validate(Resource.InstallStoredProcedure, new CParamValidator("sp_Name", sp_name, !string.IsNullOrEmpty(sp_name)));
            if (ret.Error)
            {
                return ret;
            }
            try
            {
                if (IsDumyDB)
                {
                    ret.Add(new DALException(EVRIVIKUtility.FormatString(Resource.NotAlowedOnDB)));
                    return ret;
                }

                string sp_text;
                if (!ret.Check(GetStoredProcedureText(sp_name, out sp_text)))
                {
                    return ret;
                }
                if (!string.IsNullOrEmpty(sp_text))
                {
                    sp_text = this.FillCommonStatements(sp_text);
                    SqlCommand cmd = new SqlCommand(sp_text, SAConnection);
                    using (new SqlConnectionInTransClose(cmd.Connection))
                    {
                        TransactionHelper.SetupCommand(cmd, true);
                        cmd.ExecuteNonQuery();
                    }
                }
                else
                {
                    string info = string.Empty;
                    if (sp_text == null)
                    {
                        info = EVRIVIKUtility.FormatString(Resource.ResourceNotFound, sp_name);
                        ret.AddInfo(info);
                        ret.Add(new DALException(info));
                    }
                    else
                    {
                        info = EVRIVIKUtility.FormatString(Resource.ResourceBodyIsEmpty, sp_name);
                        ret.AddInfo(info);
                        ret.Add(new EVRIVIKWarning(info));
                    }
                    return ret;
                }
            }
            catch (Exception exc)
            {
                ret.Add(exc);
            }
            return ret;
        }

        // Reinstalls only from the stored-procedure resources, including any matching Del_ removal
        // script.
        protected virtual IResult ReInstallStoredProcedure(string resourceName)
        {
            return InstallResource(StoredProceduresResourceManager, resourceName);
        }

        // Searches the function resources first and then the stored-procedure resources,
        // installing matches from each. A name found in neither adds nothing, and a null or empty
        // name installs every entry of both.
        public virtual IResult InstallResource(string resourceName)
        {
            CResult ret = new CResult(Resource.InstallResource);
            try
            {
                ResourceManager resourceManager = this.FunctionsResourceManager;
                if (resourceManager != null)
                {
                    ret.Check(InstallResource(resourceManager, resourceName));
                }
                resourceManager = this.StoredProceduresResourceManager;
                if (resourceManager != null)
                {
                    ret.Check(InstallResource(resourceManager, resourceName));
                }
            }
            catch (Exception exc)
            {
                ret.Add(exc);
            }
            return ret;
        }

        protected virtual IResult InstallResource(ResourceManager resourceManager)
        {
            return InstallResource(resourceManager, null);
        }

        // Selects resources by case-insensitive key: all keys when resourceName is empty,
        // otherwise the key itself or "del_" plus it, so "sp_X" picks both "sp_X" and "Del_sp_X".
        // Keys starting with "Del_" run first without common-statement filling, and the rest run
        // afterwards with filling. Each group runs in SortedList key order, on the SA connection,
        // through the base four-argument ExecuteSqlScript.
        protected virtual IResult InstallResource(ResourceManager resourceManager, string resourceName)
        {
            CResult ret = new CResult(Resource.InstallResource);
            if (ret.Check(IsInitialized()) == false)
                return ret;

            try
            {
                if (resourceManager == null)
                {
                    return ret;
                }

                // najpierw procedury odinstalowujące - nomen omen del_+nazwa procedura/funkcja
                SortedList<string, string> spDelArray = new SortedList<string, string>();
                SortedList<string, string> spArray = new SortedList<string, string>();
                ResourceSet resourceSet = resourceManager.GetResourceSet(new CultureInfo(""), true, true);
                foreach (DictionaryEntry entry in resourceSet)
                {
                    if (string.IsNullOrEmpty(resourceName)
                      || (resourceName.ToLower() == entry.Key.ToString().ToLower())
                      || (("del_" + resourceName).ToLower() == entry.Key.ToString().ToLower()))
                    {
                        if (entry.Key.ToString().StartsWith("Del_", StringComparison.OrdinalIgnoreCase))
                            spDelArray.Add(entry.Key.ToString(), entry.Value.ToString());
                        else
                            spArray.Add(entry.Key.ToString(), entry.Value.ToString());
                    }
                }

                // najpierw odinstalowywujemy wszelkie zbędne procedury/funkcje
                foreach (string sp_text in spDelArray.Values)
                {
                    ret.CheckAndVerify(base.ExecuteSqlScript(sp_text, true, false, false));
                }

                // oraz instalujemy
                foreach (string sp_text in spArray.Values)
                {
                    ret.CheckAndVerify(base.ExecuteSqlScript(sp_text, true, true, false));
                }
            }
            catch (Exception exc)
            {
                ret.Add(exc);
            }
            return ret;
        }

        // Runs a script batch by batch on one connection. After resource strings are included, the
        // text is split at GO lines. Each non-blank batch may get a context-info prefix, filled
        // common statements and literal user-id values, then runs as a non-query or as a reader
        // collecting warnings. Embedded actions in the batch run afterwards, and a failure records
        // the batch text together with the exception.
        protected override IResult ExecuteSqlScript(string sqlScript, bool saConn, bool fillCommonStatements, bool addCommonParams, bool readWarnings)
        {
            CResult ret = CResult.New("Wykonywanie skryptu SQL");
            if (ret.Check(IsInitialized()) == false)
                return ret;

            try
            {
                if (string.IsNullOrEmpty(sqlScript))
                {
                    return ret;
                }
                if (IsDumyDB)
                {
                    ret.Add(new DALException(EVRIVIKUtility.FormatString(Resource.NotAlowedOnDB)));
                    return ret;
                }
                SqlConnection connection = saConn ? SAConnection : Connection;
                using (new SqlConnectionInTransClose(connection))
                {
                    SqlCommand sqlCommand = new SqlCommand(string.Empty, connection);
                    sqlCommand.CommandTimeout = Lorvomex.Common.Defs.TimeoutScope.CurrentTimeoutSeconds;
                    TransactionHelper.SetupCommand(sqlCommand, saConn);

                    string batchStGlo = this.IncludeResourcesStrings(sqlScript);
                    // Splits only at lines made of "go" in any case, with optional spaces and a
                    // CRLF ending. A final GO without a line break, a GO with tabs, or LF-only
                    // endings leave batches joined. "A\r\nGO\r\nB" gives "A\r\n" and "B".
                    string[] arrstrGlo = Regex.Split(batchStGlo, @"^ *go *\r\n", RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    bool contextInfoEnabled = false;
                    foreach (string strGlo in arrstrGlo)
                    {
                        sqlScript = strGlo.Trim();
                        if (string.IsNullOrEmpty(sqlScript))
                        {
                            continue;
                        }
                        // The enable marker switches the prefix on from this batch onward. The
                        // disable marker is applied in the finally block after its batch runs, so
                        // that batch still gets the prefix. Each batch receives its own prefix
                        // because the statement declares a variable, which T-SQL allows only once
                        // per batch.
                        if (sqlScript.Contains(_DAL_ContextInfo_Setting_Enable))
                        {
                            contextInfoEnabled = true;
                        }
                        if (contextInfoEnabled == true)
                        {
                            sqlScript = sqlScript.Insert(0, GetContextInfoSettingStatement() + "\r\n");
                        }

                        if (fillCommonStatements)
                        {
                            sqlScript = this.FillCommonStatements(sqlScript);
                        }
                        // The placeholders are replaced as literal text, not bound as parameters,
                        // and only when a user is logged on; otherwise they stay in the script.
                        if (addCommonParams && !CIdentifier.IsNullOrEmpty(CurrentLoginData.UserId))
                        {
                            sqlScript = sqlScript.Replace(_LoggedOnUserIntIdParam, this.FormatDbValue(System.Data.DbType.Int32, CurrentLoginData.UserId));
                            sqlScript = sqlScript.Replace(_LoggedOnUserGuidIdParam, this.FormatDbValue(System.Data.DbType.Guid, CurrentLoginData.UserId));
                        }
                        try
                        {
                            sqlCommand.CommandText = sqlScript;
                            // A batch containing this comment marker clears all connection pools
                            // before it runs.
                            if (sqlScript.Contains("--DAL.Execute.SqlConnection.ClearAllPools()"))
                                SqlConnection.ClearAllPools();

                            // Rows with an "opis" column or a "WARNING_USERINFO" column become
                            // warnings; rows with neither are skipped.
                            if (readWarnings)
                            {
                                //Read warnings from db
                                using (DALDataReader reader = new DALDataReader(sqlCommand.ExecuteReader(), null))
                                {
                                    while (reader.Read())
                                    {
                                        if (reader.Fields.Contains("opis"))
                                        {
                                            string warning = reader.GetString("opis");
                                            ret.Add(new CResult(warning, new EVRIVIKWarning(warning)));
                                        }
                                        else if (reader.Fields.Contains("WARNING_USERINFO"))
                                        {
                                            string warning = reader.GetString("WARNING_USERINFO");
                                            ret.Add(new EVRIVIKWarning(warning));
                                        }
                                    }
                                }
                            }
                            else
                                sqlCommand.ExecuteNonQuery();

                            ret.CheckAndVerify(ExecuteScriptEmbeddedActions(sqlScript));
                        }
                        catch (Exception exc)
                        {
                            // The failing batch text is recorded alongside the exception, and the
                            // loop continues to the verification step.
                            ret.Add(new DALException("Błąd SQL: '{0}'", sqlCommand.CommandText));
                            ret.Add(exc);
                        }
                        finally
                        {
                            if (sqlScript.Contains(_DAL_ContextInfo_Setting_Disable))
                            {
                                contextInfoEnabled = false;
                            }
                        }


                        ret.Verify();//Może być błąd wytwarzany przez Embeaded Actions. Po przetworzonych strGlo sprawdzamy błędy!                        
                    }
                }

            }
            catch (Exception exc)
            {
                ret.Add(exc);
            }
            return ret;
        }

        #region ExecuteDDLScript helper

        // Runs DDL as a non-query through the generic overload and discards its result.
        protected void ExecuteDDLScript(bool onMasterDB, string txtSQL, DALParameterCollection dp = null)
        {
            this.ExecuteDDLScript<int>(onMasterDB, txtSQL, dp, false);
        }

        // Uses the SA connection string, switched to master when onMasterDB is true, on a newly
        // opened connection. A scalar result is returned only when it is a T, so COUNT(*) read as
        // int works while DBNull or a bigint yields default(T). Non-scalar calls always return
        // default(T).
        protected T ExecuteDDLScript<T>(bool onMasterDB, string txtSQL, DALParameterCollection dp = null, bool scalar = false)
        {
            T ret;
            var sqlConnSb = new SqlConnectionStringBuilder(this.m_Server.SAConnectionString);

            if (onMasterDB == true)
                sqlConnSb.InitialCatalog = "master";

            var conn = this.m_Server._OpenConnection(sqlConnSb.ConnectionString, true);
            using (new SqlConnectionInTransClose(conn))
            {
                var cmd = new SqlCommand(txtSQL, conn);
                cmd.CommandTimeout = Lorvomex.Common.Defs.TimeoutScope.CurrentTimeoutSeconds;
                TransactionHelper.SetupCommand(cmd, true);

                if (dp != null)
                    Lorvomex.Common.Defs.CResult.Verify(DALParameterCollection.CreateParameters(dp, cmd));

                if (scalar == true)
                {
                    object res = cmd.ExecuteScalar();
                    if (res is T)
                        ret = (T)res;
                    else
                        ret = default(T);
                }
                else
                {
                    cmd.ExecuteNonQuery();
                    ret = default(T);
                }
            }

            return ret;

        }

        #endregion ExecuteDDLScript helper

        // Passes no table, so the identity flag is off and the history value depends only on
        // replication and session state.
        protected string PrepareContextInfo()
        {
            return PrepareContextInfo(null);
        }

        // Builds the delimited context string sent to SQL Server. The identity flag is set only
        // for a table with a single auto-increment key column carrying a bool INSERT_IDENTITY
        // property. disableHistory is 1 by default and 0 during replication or a common-data
        // session; otherwise it is 0 when the table's HistoryWritesEnabled is true and 1 when
        // false. The second field is the replication id during replication, else the mirror Guid,
        // which is set only in a WithCommonData session.
        protected string PrepareContextInfo(DataTable actTable)
        {
            bool insertIdentity = false;
            if (actTable != null && actTable.PrimaryKey.Length == 1)
            {
                DataColumn col = actTable.PrimaryKey[0];
                if (col.AutoIncrement && col.ExtendedProperties.ContainsKey("INSERT_IDENTITY") && (col.ExtendedProperties["INSERT_IDENTITY"] is bool))
                {
                    insertIdentity = (bool)(col.ExtendedProperties["INSERT_IDENTITY"]);
                }
            }
            Guid mirrorGuid = Guid.Empty;
            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.WithCommonData)
                mirrorGuid = FCommonServer.CurrentSession.GetData<Guid>("mirrorDBGuid", Guid.Empty);

            byte disableHistory = 1; // Defaultwo zapisujemy wszędzie
            if (ReplicationScope.ReplicationInProgress
                || FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.WithCommonData
                || FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData)
                disableHistory = 0;
            else if (actTable != null && actTable.ExtendedProperties != null && actTable.ExtendedProperties.ContainsKey("ExtendedAttribute"))
            {
                DALExtendedPropAttribute ext = (DALExtendedPropAttribute)actTable.ExtendedProperties["ExtendedAttribute"];
                disableHistory = (byte)(ext.HistoryWritesEnabled ? 0 : 1);
            }

            // Field order: user Guid @ replication-or-mirror id $ version % fixed literal ^
            // identity flag & timestamp | mirror flag # history value *. The timestamp is made
            // database-compatible and formatted to milliseconds with the invariant culture.
            string params_sb = EVRIVIKUtility.FormatString("{0}@{1}${2}%{3}^{4}&{5}|{6}#{7}*",
                CurrentLoginData.UserId.GuidId,
                (ReplicationScope.ReplicationInProgress ? ReplicationScope.ReplicationId : mirrorGuid),
                FEnvironment.Commons.Version,
                "ALF",
                insertIdentity ? "1" : "0",
                EVRIVIKDateTime.MakeDatabaseCompatible(EVRIVIKDateTime.Now).ToString("yyyy-MM-dd HH\\:mm\\:ss.fff", CultureInfo.InvariantCulture),
                mirrorGuid == Guid.Empty ? "0" : "1",
                disableHistory);
            return params_sb;
        }

        protected void AppendContextInfoSettingStatement(StringBuilder sb, DataTable actTable)
        {
            // Quoting the text turns it into a T-SQL string literal.
            AppendContextInfoSettingStatement(sb, "'" + PrepareContextInfo(actTable) + "'");
        }

        // Emits statements that declare @ContextInfoBinary, convert the argument to varbinary(128)
        // and set CONTEXT_INFO from it. The argument is either a quoted literal or a parameter
        // name.
        protected void AppendContextInfoSettingStatement(StringBuilder sb, string contextInfo)
        {
            sb.AppendLine("declare @ContextInfoBinary as varbinary(128)");
            sb.AppendFormat("SET @ContextInfoBinary = convert(varbinary(128),{0})", contextInfo);
            sb.AppendLine();
            sb.AppendLine("SET CONTEXT_INFO @ContextInfoBinary;");
        }

        // Uses the @ContextInfo parameter name, which GetStoredProcedure adds to every procedure
        // call, instead of a literal.
        protected string GetContextInfoSettingByParamStatement()
        {
            StringBuilder sb = new StringBuilder();
            AppendContextInfoSettingStatement(sb, _ContextInfoParam);
            return sb.ToString();
        }

        // Embeds a literal built now without a table, for scripts that run outside parameterized
        // procedure calls.
        protected string GetContextInfoSettingStatement()
        {
            StringBuilder sb = new StringBuilder();
            AppendContextInfoSettingStatement(sb, "'" + PrepareContextInfo() + "'");
            return sb.ToString();
        }

        // Replaces the two marker comments with the parameter-based context setting and with the
        // trigger parsing text formatted with 0. Scripts without the markers are unchanged.
        protected virtual string FillCommonStatements(string cmdtext)
        {
            cmdtext = cmdtext.Replace(_CommonStatementStart + _ContextInfoSetting, GetContextInfoSettingByParamStatement());
            cmdtext = cmdtext.Replace(_CommonStatementStart + _ContextInfoParsing, EVRIVIKUtility.FormatString(TriggersResources.ContextInfoParsing, 0));
            return cmdtext;
        }

        protected string ColumnNaming(string inv)
        {
            return DALFExec.ColumnNaming(inv);
        }

        protected string TableNaming(DataTable entity)
        {
            return DALFExec.TableNaming(entity);
        }

        // Returns the namespace from the table's extended attribute, or SqlNameSpace when the
        // table has none.
        protected string TableNamespace(DataTable entity)
        {
            DALExtendedPropAttribute propext = entity.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
            return (propext != null ? propext.Namespace : SqlNameSpace);
        }

        // Tables not managed by the DAL return the bare name from TableNaming. Managed ones,
        // including tables without the attribute, get "namespace.[name]", which with default
        // settings is "SSCommon.[" plus the name plus "]".
        protected string FullTableNaming(DataTable entity)
        {
            DALExtendedPropAttribute propext = entity.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
            bool dalManaged = (propext == null) || propext.DalManaged;
            string ns = (propext != null ? propext.Namespace : SqlNameSpace);
            if (!dalManaged)
            {
                return TableNaming(entity);
            }

            return ns + ".[" + TableNaming(entity) + "]";
        }

        // A null or empty namespace falls back to SqlNameSpace, so ("V", "") gives "SSCommon.[V]"
        // by default.
        protected string FullViewNaming(string viewName, string nameSpace)
        {
            if (nameSpace != null && nameSpace.Length > 0)
            {
                return nameSpace + ".[" + viewName + "]";
            }
            return SqlNameSpace + ".[" + viewName + "]";
        }

        // An alias registered in the request for this table wins over the naming rules, and a null
        // table gives an empty string.
        protected virtual string TableAlias(IDALRequest dalReq, DataTable dt, bool fullName)
        {
            if (dt == null) return string.Empty;
            if (dalReq.TableAliasName != null && dalReq.TableAliasName.ContainsKey(dt)) return dalReq.TableAliasName[dt];
            else
            {
                if (fullName == false)
                {
                    return TableNaming(dt);
                }
                else
                {
                    return FullTableNaming(dt);
                }
            }
        }

        // Defaults to the short name form.
        protected virtual string TableAlias(IDALRequest dalReq, DataTable dt)
        {
            return TableAlias(dalReq, dt, false);
        }



        // Produces "name type" from ColumnNaming and TypesRemaper, then nullability. A column with
        // a non-null default gets DEFAULT and its formatted value, plus WITH VALUES unless
        // bIsNotNulNotDefault is true. Auto-increment columns get an IDENTITY clause instead of a
        // default. A non-null int column defaulting to 0 ends in " NOT NULL DEFAULT 0 WITH
        // VALUES", and a seed-1, step-1 identity column in " IDENTITY (1,1) ".
        public string GetColumnDefinitionString(DataColumn col, bool bIsNotNulNotDefault)
        {
            StringBuilder sb = new StringBuilder();
            string colType = TypesRemaper.Remap(col);
            sb.Append(this.ColumnNaming(col.ColumnName) + " " + colType);
            if ((col.DefaultValue != null && (col.DefaultValue != DBNull.Value)) || col.AutoIncrement)
            {
                if (col.AllowDBNull)
                    sb.Append(" NULL");
                else
                    sb.Append(" NOT NULL");
                if (!col.AutoIncrement)
                {
                    object value = this.FormatDbValue(SCConvert.GetDbType(col.DataType), col.DefaultValue);
                    if (!bIsNotNulNotDefault)
                    {
                        sb.Append(" DEFAULT " + (value) + " WITH VALUES");
                    }
                    else
                    {
                        sb.Append(" DEFAULT " + (value));
                    }
                }
            }
            else
            {
                if (col.AllowDBNull)
                {
                    sb.Append(" NULL");
                }
                else
                {
                    sb.Append(" NOT NULL");
                }
            }

            // Ustawianie Identity
            if (col.AutoIncrement)
            {
                sb.Append(EVRIVIKUtility.FormatString(" IDENTITY ({0},{1}) ", col.AutoIncrementSeed, col.AutoIncrementStep));
            }
            return sb.ToString();
        }

        // Wraps the formatting overload so that an exception becomes an error in the result and
        // outValue stays null.
        public IResult FormatDbValue(DbType type, object value, out string outValue)
        {
            CResult ret = CResult.New("FormatDbValue");
            outValue = null;
            try
            {
                outValue = FormatDbValue(type, value);
            }
            catch (Exception exc)
            {
                ret.Add(exc);
            }
            return ret;
        }

        // Maps the CLR type to a DbType first.
        protected virtual string FormatDbValue(Type type, object value)
        {
            return FormatDbValue(SCConvert.GetDbType(type), value);
        }

        // Returns a T-SQL literal. Null or DBNull gives NULL; text-like, date and time types are
        // quoted with single quotes doubled. DateTime uses a fixed year-month-day, 24-hour pattern
        // with milliseconds, and Boolean gives 0 or 1. Decimals and doubles have commas replaced
        // with dots, so "12,5" becomes "12.5".
        protected virtual string FormatDbValue(DbType type, object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return "NULL";
            }

            switch (type)
            {
                case System.Data.DbType.AnsiString:
                case System.Data.DbType.Date:
                case System.Data.DbType.String:
                case System.Data.DbType.Time:
                case System.Data.DbType.VarNumeric:
                case System.Data.DbType.AnsiStringFixedLength:
                case System.Data.DbType.StringFixedLength:
                case System.Data.DbType.Xml:
                    return EVRIVIKUtility.FormatString("'{0}'", ReplaceSingleQuotes(value.ToString()));
                case System.Data.DbType.DateTime:
                    DateTime dt = ((DateTime)value);
                    return EVRIVIKUtility.FormatString("'{0}'", ReplaceSingleQuotes(dt.ToString("yyyy'-'MM'-'dd HH':'mm':'ss.fff")));
                case System.Data.DbType.Boolean:
                    if (value is bool)
                        return (((bool)value) == false) ? "0" : "1";
                    return Convert.ToBoolean(value) == false ? "0" : "1";
                // Only a byte array is accepted. An empty one becomes NULL, and others become hex
                // digits after 0x, so bytes 1 and 255 give "0x01FF".
                case System.Data.DbType.Binary:
                    {
                        byte[] barr = value as byte[];
                        if (barr == null || barr.Rank > 1)
                        {
                            throw new NotSupportedException();
                        }
                        if (barr.Length == 0)
                        {
                            return "NULL";
                        }
                        StringBuilder value_sb = new StringBuilder("0x", barr.Length);
                        foreach (byte b in barr)
                        {
                            value_sb.Append(b.ToString("X2"));
                        }
                        return value_sb.ToString();
                    }
                case System.Data.DbType.Decimal: return value.ToString().Replace(',', '.');
                case System.Data.DbType.Double: return value.ToString().Replace(',', '.');
                // An identifier must carry the global part and gives its quoted Guid, otherwise an
                // exception is thrown. Plain values are quoted as their text.
                case System.Data.DbType.Guid:
                    IIdentifier metaId = null;
                    IIdentifiable x = value as IIdentifiable;
                    if (x != null) metaId = x.Id;
                    if (metaId == null) metaId = value as IIdentifier;
                    if (metaId != null)
                    {
                        if ((metaId.Kind & IdentifierKind.Global) != 0)
                        {
                            return EVRIVIKUtility.FormatString("'{0}'", ReplaceSingleQuotes(metaId.GuidId.ToString()));
                        }
                        else
                        {
                            throw new DALException(Resource.EX_GUIDPartOfIIdMissing, metaId);
                        }
                    }
                    return EVRIVIKUtility.FormatString("'{0}'", ReplaceSingleQuotes(value.ToString()));
                case System.Data.DbType.Byte:
                case System.Data.DbType.Int16:
                case System.Data.DbType.Int32:
                case System.Data.DbType.Int64:
                case System.Data.DbType.SByte:
                case System.Data.DbType.Single:
                case System.Data.DbType.UInt16:
                case System.Data.DbType.UInt32:
                case System.Data.DbType.UInt64:
                    // An identifier must carry the local part and gives its integer id. Other
                    // numeric values fall through to their plain text.
                    IIdentifier metaIdLU = null;
                    IIdentifiable lux = value as IIdentifiable;
                    if (lux != null) metaIdLU = lux.Id;
                    if (metaIdLU == null) metaIdLU = value as IIdentifier;
                    if (metaIdLU != null)
                    {
                        if ((metaIdLU.Kind & IdentifierKind.Local) != 0)
                        {
                            return (metaIdLU.IntId).ToString();
                        }
                        else
                        {
                            throw new DALException(Resource.EX_LUIDPartOfIIdMissing, metaIdLU);
                        }
                    }
                    break;
            }
            // Any other value is used unquoted, so it may also be an SQL expression.
            return value.ToString();//także nie ma nigdzie apostrafów bo jest to poprawne sql'owe wyrażenie np. fukcja
        }

        // Maps a DbType and length to a SQL Server type name. Variable lengths that are negative
        // or above the type's limit become max: varchar and varbinary above 8000, nvarchar above
        // 4000. (String, 50) gives "nvarchar(50)" and (String, 5000) gives "nvarchar(max)";
        // fixed-length types use the length as given. Unlisted types map to varbinary(max), and
        // VarNumeric throws.
        protected virtual string GetDbTypeName(DbType type, int length)
        {
            switch (type)
            {
                case System.Data.DbType.Time: return "timestamp";
                case System.Data.DbType.Date: return "datetime";
                case System.Data.DbType.DateTime: return "datetime";
                case System.Data.DbType.Boolean: return "bit";
                case System.Data.DbType.AnsiStringFixedLength: return EVRIVIKUtility.FormatString("char({0})", length);
                case System.Data.DbType.AnsiString:
                    if (length < 0 || length > 8000)
                    {
                        return "varchar(max)";
                    }
                    return EVRIVIKUtility.FormatString("varchar({0})", length);
                case System.Data.DbType.StringFixedLength: return EVRIVIKUtility.FormatString("nchar({0})", length);
                case System.Data.DbType.String:
                    if (length < 0 || length > 4000)
                    {
                        return "nvarchar(max)";
                    }
                    return EVRIVIKUtility.FormatString("nvarchar({0})", length);
                case System.Data.DbType.Guid: return "uniqueidentifier";
                case System.Data.DbType.Single: return "real";
                case System.Data.DbType.Double: return "float";
                case System.Data.DbType.Decimal: return "decimal (29,6)";
                case System.Data.DbType.SByte: return "char(1)";
                case System.Data.DbType.Byte: return "tinyint";
                case System.Data.DbType.Int16: return "smallint";
                case System.Data.DbType.Int32: return "int";
                case System.Data.DbType.Int64: return "bigint";
                case System.Data.DbType.Currency: return "money";
                case System.Data.DbType.Binary:
                    if (length < 0 || length > 8000)
                    {
                        return "varbinary(max)";
                    }
                    return EVRIVIKUtility.FormatString("varbinary({0})", length);
                case System.Data.DbType.Object: return "variant";
                case System.Data.DbType.VarNumeric: throw new NotSupportedException();
                default: return "varbinary(max)";
            }
        }

        // Doubles each single quote, the T-SQL escape inside string literals, so O'Neil becomes
        // O''Neil.
        protected string ReplaceSingleQuotes(string strText)
        {
            return strText.Replace("'", "''");
        }

        // Reverses the doubling, so O''Neil becomes O'Neil.
        protected string UnReplaceSingleQuotes(string strText)
        {
            return strText.Replace("''", "'");
        }

        // Reads seven DATABASEPROPERTYEX values for the database named in the SA connection
        // string, one scalar query each, over a new connection to master. For a database the
        // server does not know, each returns NULL, which becomes an empty string and so the parse
        // defaults: online, multi-user, read-write, auto-close off, auto-shrink on,
        // auto-update-statistics on.
        protected DatabaseProperties GetDatabaseProperties(DALParameterCollection dp)
        {
            //Obliczanie parametrów używanie jest w operacji kopii bezpieczeństwa. Jest używana uprzywilejowana baza danych master.
            //Jeżeli pozwolimy na odczyt parametrów w obecnej bazie danych, to uzyskamy pozytywny wynik - Multi_user, Auto_close off.
            var sqlConnSb = new SqlConnectionStringBuilder(this.m_Server.SAConnectionString);
            string activeDatabase = sqlConnSb.InitialCatalog;

            sqlConnSb.InitialCatalog = "master";
            var conn = this.m_Server._OpenConnection(sqlConnSb.ConnectionString, true);
            using (new SqlConnectionInTransClose(conn))
            {
                var cmd = new SqlCommand(string.Empty, conn);
                TransactionHelper.SetupCommand(cmd, true);
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = Lorvomex.Common.Defs.TimeoutScope.CurrentTimeoutSeconds;

                var databaseProperties = new DatabasePropertiesSQLServer(
                    ParseDatabaseStatus(RetrieveDbProperty(cmd, activeDatabase, "Status").ToString()),
                    ParseUserAccess(RetrieveDbProperty(cmd, activeDatabase, "UserAccess").ToString()),
                    ParseReadOnly(RetrieveDbProperty(cmd, activeDatabase, "Updateability").ToString()),
                    ParseNumberBool(RetrieveDbProperty(cmd, activeDatabase, "IsAutoClose").ToString(), false),
                    ParseNumberBool(RetrieveDbProperty(cmd, activeDatabase, "IsAutoShrink").ToString(), true),
                    ParseNumberBool(RetrieveDbProperty(cmd, activeDatabase, "IsAutoUpdateStatistics").ToString(), true),
                    RetrieveDbProperty(cmd, activeDatabase, "Collation").ToString());

                // Names listed in an "@DatabaseProperties" parameter are also queried, one by one.
                string param = string.Format("@{0}", "DatabaseProperties");
                if (dp != null && dp.Contains(param))
                {
                    var additionalProperties = ((DALParameter)dp[param]).Value as ICollection<string>;
                    foreach (var property in additionalProperties)
                        RetrieveDbProperty(cmd, activeDatabase, property);
                }
                return databaseProperties;
            }
        }

        // Case-insensitive. Restoring, recovering, suspect and emergency map to Unknown, and any
        // unrecognised or empty text maps to Online.
        private DatabaseProperties.DatabaseStatus ParseDatabaseStatus(string p)
        {
            p = p ?? string.Empty;
            switch (p.ToLower())
            {
                case "offline":
                    return DatabaseProperties.DatabaseStatus.Offline;
                case "restoring":
                case "recovering":
                case "suspect":
                case "emergency":
                    return DatabaseProperties.DatabaseStatus.Unknown;
                case "online":
                default:
                    return DatabaseProperties.DatabaseStatus.Online;
            }
        }

        // Case-insensitive; unrecognised or empty text counts as multi-user.
        private DatabaseProperties.DatabaseUserAccess ParseUserAccess(string p)
        {
            p = p ?? string.Empty;
            switch (p.ToLower())
            {
                case "multi_user":
                    return DatabaseProperties.DatabaseUserAccess.Multi;
                case "single_user":
                    return DatabaseProperties.DatabaseUserAccess.Single;
                case "restricted_user":
                    return DatabaseProperties.DatabaseUserAccess.Restricted;
                default:
                    return DatabaseProperties.DatabaseUserAccess.Multi;
            }
        }

        // Only "read_only", in any case, gives true.
        private bool ParseReadOnly(string p)
        {
            p = p ?? string.Empty;
            switch (p.ToLower())
            {
                case "read_write":
                    return false;
                case "read_only":
                    return true;
                default:
                    return false;
            }
        }

        // Only "0" and "1" are recognised, so "" with default true gives true.
        private bool ParseNumberBool(string p, bool defaultValue)
        {
            p = p ?? string.Empty;
            switch (p.ToLower())
            {
                case "0":
                    return false;
                case "1":
                    return true;
                default:
                    return defaultValue;
            }
        }

        // Reuses one command, replacing its text and parameters on each call. Names are passed as
        // parameters and never concatenated into the SQL.
        private object RetrieveDbProperty(SqlCommand cmd, string database, string property)
        {
            cmd.CommandText = "SELECT DATABASEPROPERTYEX(@database, @property)";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@database", database ?? string.Empty);
            cmd.Parameters.AddWithValue("@property", property ?? string.Empty);
            return cmd.ExecuteScalar();
        }

        // Login names are the current Windows identity when the matching integrated flag is set,
        // otherwise the text of SAUser or UserName. Server roles come from sp_helpsrvrolemember,
        // and every role of every Windows-group login found by GetUserGroups is merged into both
        // lists. Database roles come from sp_helpuser. Any failed lookup except the group listing
        // returns null.
        protected DBUserProperties GetDBUserProperties(string adminConnectionString, SqlCredential credecial)
        {
            WindowsIdentity wi = WindowsIdentity.GetCurrent();
            string saUserName = SAIntegrated && wi != null ? wi.Name : SAUser.ToString();
            string usrUserName = Integrated && wi != null ? wi.Name : UserName.ToString();

            IList<string> admSysRoles, usrSysRoles;
            if (!GetUserProps(adminConnectionString, credecial, "sp_helpsrvrolemember", "MemberName", "ServerRole", saUserName, out admSysRoles))
                return null;

            if (!GetUserProps(adminConnectionString, credecial, "sp_helpsrvrolemember", "MemberName", "ServerRole", usrUserName, out usrSysRoles))
                return null;

            IList<string> userGroups;
            if (GetUserGroups(adminConnectionString, credecial, out userGroups).Success == true)
                foreach (string ugroup in userGroups)
                {
                    IList<string> group_sysRoles;
                    if (!GetUserProps(adminConnectionString, credecial, "sp_helpsrvrolemember", "MemberName", "ServerRole", ugroup, out group_sysRoles))
                        continue;

                    foreach (string roleName in group_sysRoles)
                    {
                        if (!admSysRoles.Contains(roleName))
                            admSysRoles.Add(roleName);

                        if (!usrSysRoles.Contains(roleName))
                            usrSysRoles.Add(roleName);
                    }
                }

            IList<string> admDBRoles, usrDBRoles;
            if (!GetUserProps(adminConnectionString, credecial, "sp_helpuser", "LoginName", "RoleName", saUserName, out admDBRoles))
                return null;

            if (!GetUserProps(adminConnectionString, credecial, "sp_helpuser", "LoginName", "RoleName", usrUserName, out usrDBRoles))
                return null;

            return new DBUserProperties(admDBRoles, admSysRoles, usrDBRoles, usrSysRoles);
        }

        // Runs the procedure on a new connection to master and keeps the distinct role names of
        // rows whose login column matches the user case-insensitively. For "RoleName" the role is
        // read from the second column by position; any other role column is read by name. An
        // exception returns false with the roles gathered so far.
        private bool GetUserProps(string adminConnectionString, SqlCredential credencial, string procName, string userNameCol, string roleCol, string user, out IList<string> userRoles)
        {
            userRoles = new List<string>();
            try
            {
                var sqlConnSb = new SqlConnectionStringBuilder(adminConnectionString);
                string activeDatabase = sqlConnSb.InitialCatalog;
                sqlConnSb.InitialCatalog = "master";
                var conn = this.m_Server._OpenConnection(sqlConnSb.ConnectionString, true);
                using (new SqlConnectionInTransClose(conn))
                {
                    var cmd = new SqlCommand(string.Format("exec {0}", procName), conn);
                    TransactionHelper.SetupCommand(cmd, true);
                    cmd.CommandTimeout = Lorvomex.Common.Defs.TimeoutScope.CurrentTimeoutSeconds;
                    var reader = cmd.ExecuteReader();
                    while (reader != null && reader.Read())
                    {
                        if (reader[userNameCol].ToString().ToLower() == user.ToLower())
                        {
                            string roleName;
                            if (roleCol == "RoleName") //SQL2000
                                roleName = reader[1].ToString();
                            else //SQL2012
                                roleName = reader[roleCol].ToString();
                            if (!userRoles.Contains(roleName))
                                userRoles.Add(roleName);
                        }
                    }
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Returns an empty list with success unless SAIntegrated is set and a Windows identity
        // exists; otherwise it lists the distinct names of group logins from syslogins in master.
        // A failure is recorded in the result, so GetDBUserProperties skips the group merge.
        protected IResult GetUserGroups(string adminConnectionString, SqlCredential credencial, out IList<string> userGroups)
        {
            CResult res = new CResult("GetUserGroups");
            WindowsIdentity wi = WindowsIdentity.GetCurrent();
            userGroups = new List<string>();
            if (wi == null || !SAIntegrated)
                return res;
            try
            {
                var sqlConnSb = new SqlConnectionStringBuilder(adminConnectionString);
                string activeDatabase = sqlConnSb.InitialCatalog;
                sqlConnSb.InitialCatalog = "master";
                var conn = this.m_Server._OpenConnection(sqlConnSb.ConnectionString, true);
                using (new SqlConnectionInTransClose(conn))
                {
                    var command = new SqlCommand("select name from syslogins where isntgroup = 1", conn);
                    TransactionHelper.SetupCommand(command, true);
                    command.CommandTimeout = Lorvomex.Common.Defs.TimeoutScope.CurrentTimeoutSeconds;
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader != null && reader.Read())
                        {
                            if (!userGroups.Contains(reader["name"].ToString()))
                                userGroups.Add(reader["name"].ToString());
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        // Used by Initialize on Azure. Counts matching rows in sysdatabases on master and creates
        // the database only when the count is 0, returning true only then. The name is
        // quote-doubled in the query and bracket-escaped in CREATE, so "a]b" becomes "[a]]b]". SQL
        // errors become DALCreateDBException and others DALException; on IsDumyDB it returns false
        // without any query.
        internal bool CreateDatabase()
        {
            bool ret = false;

            if (IsDumyDB)
                return ret;

            try
            {
                //Sprawdzanie czy baza danych istnieje!
                if (this.ExecuteDDLScript<int>(true, "select count(*) from master.dbo.sysdatabases where name = '" + ReplaceSingleQuotes(this.Database ?? string.Empty) + "'", null, true) == 0)
                {
                    string createDbText = "CREATE DATABASE [" + (this.Database ?? string.Empty).Replace("]", "]]") + "] COLLATE Polish_CI_AS";
                    createDbText += "( EDITION = 'Business',  MAXSIZE = 10GB )";

                    this.ExecuteDDLScript(true, createDbText);
                    ret = true;
                }
            }
            catch (SqlException sex)
            {
                throw new DALCreateDBException(sex);
            }
            catch (Exception ex)
            {
                throw new DALException(ex);
            }
            return ret;
        }

        #endregion

        #region _LastResults

        // Cache entry per request, holding the connection reused in Native DTC mode and the select
        // text from MakeSelectStm.
        private class _LastResults
        {
            public SqlConnection connection;
            public string SelectStm;
        }
        #endregion
        #region CLastResultsCache : SortedDictionary<Guid, _LastResults>

        // Dictionary keyed by request Guid whose Add, Remove and lookup-or-add hold a mutex. These
        // members hide the base ones, so the lock applies only when they are called through this
        // type, not through a SortedDictionary reference. Lock and Release expose the same mutex
        // for callers that need several operations under it.
        private class CLastResultsCache : SortedDictionary<Guid, _LastResults>
        {
            /// <summary>
            /// Not initially owned. The holding thread can re-enter a Mutex, so calling Lock and
            /// then a cache method on the same thread does not block.
            /// </summary>
            private System.Threading.Mutex _cacheCollAccessSync = new System.Threading.Mutex(false);
            #region ctor
            public CLastResultsCache()
              : base()
            {
            }

            #endregion ctor

            public void Lock()
            {
                _cacheCollAccessSync.WaitOne();
            }

            public void Release()
            {
                _cacheCollAccessSync.ReleaseMutex();
            }

            /// <summary>
            /// Always returns true. lr is either the existing entry or a newly added empty one, so
            /// it is never null.
            /// </summary>
            public bool GetValueNAddIfNotExists(Guid g, out _LastResults lr)
            {
                try
                {
                    _cacheCollAccessSync.WaitOne();
                    if (!this.TryGetValue(g, out lr))
                    {
                        base.Add(g, lr = new _LastResults());
                    }
                    return true;
                }
                finally
                {
                    _cacheCollAccessSync.ReleaseMutex();
                }
            }

            public new void Add(Guid g, _LastResults v)
            {
                try
                {
                    _cacheCollAccessSync.WaitOne();
                    base.Add(g, v);
                }
                finally
                {
                    _cacheCollAccessSync.ReleaseMutex();
                }
            }

            public new bool Remove(Guid g)
            {
                try
                {
                    _cacheCollAccessSync.WaitOne();
                    return base.Remove(g);
                }
                finally
                {
                    _cacheCollAccessSync.ReleaseMutex();
                }
            }
        }
        #endregion CLastResultsCache : SortedDictionary<Guid, _LastResults>
        // One cache per plugin instance; entries stay until ResetCachePerRequest removes them.
        private CLastResultsCache LastResultsCache = new CLastResultsCache();

        // Placeholders that ExecuteSqlScript replaces textually with literal user ids when
        // addCommonParams is set.
        protected static readonly string _LoggedOnUserIntIdParam = "@LoggedOnUserIntId";
        protected static readonly string _LoggedOnUserGuidIdParam = "@LoggedOnUserGuidId";
        // Comment markers that switch the context-info prefix on and off across script batches.
        protected static readonly string _DAL_ContextInfo_Setting_Enable = "--DAL.ContextInfo.Setting.Enable";
        protected static readonly string _DAL_ContextInfo_Setting_Disable = "--DAL.ContextInfo.Setting.Disable";
        // Joined with the next two names, this forms the markers that FillCommonStatements
        // replaces.
        protected static readonly string _CommonStatementStart = "--CommonStatement.";
        protected static readonly string _ContextInfoSetting = "ContextInfoSetting";
        protected static readonly string _ContextInfoParsing = "ContextInfoParsing";
        // Parameter name shared by GetContextInfoSqlParameter and the parameter-based context
        // setting statement, so filled procedure bodies read the value each call passes.
        protected static readonly string _ContextInfoParam = "@ContextInfo";
    }
    #endregion
}
