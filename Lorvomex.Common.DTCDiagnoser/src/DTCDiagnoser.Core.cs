/*
 * Runs MSDTC diagnostics and default setup for the local machine and a SQL Server. Each public
 * entry point resets two shared static fields and writes a step-by-step text log into a
 * StringBuilder. It turns the first failure into an exception or a result code, and leaves the log
 * and the exception for LastTestReturn and LastException. StandardTest checks the local MSDTC
 * service and gathers server details. It then runs insert, update and delete checks inside
 * TransactionScope blocks in a throwaway database, which is dropped in a finally block.
 * SetDefaultConfig drives the firewall and MSDTC setup steps through delegates, and a stage
 * callback can skip each step.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using Lorvomex.Common.Defs;
using System.Transactions;
using System.ServiceProcess;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;

namespace Lorvomex.Common.DTCDiagnoser
{
  /// <summary>
  /// State lives in static fields, so each run's log and exception replace those of the previous
  /// run.
  /// </summary>
  internal static class _DTCDiagnoser
  {
    /// <summary>
    /// Text log of the most recent test or setup run. It is set in each run's finally block, so it
    /// is filled even when the run fails.
    /// </summary>
    private static string lastResult = String.Empty;
    /// <summary>
    /// Exception of the most recent run, or null when the run succeeded. SetDefaultConfig reads it
    /// after calling its setup delegates.
    /// </summary>
    private static Exception lastException = null;

    public static Exception LastException()
    {
      return lastException;
    }

    public static string LastTestReturn()
    {
      return lastResult;
    }

    /// <summary>
    /// Integrated security: user name and password are passed empty, and they never reach the
    /// connection string, because uid and pwd are only added when integrated is false.
    /// </summary>
    public static DTCTestResults TestIntegrated(string server, string database,
                                  string scsHost, int scsPort)
    {
      return StandardTest(server, database, true, string.Empty, string.Empty,
                           scsHost, scsPort);
    }

    public static DTCTestResults TestNonIntegrated(string server, string database, string userName,
                                     string userPassword, string scsHost, int scsPort)
    {
      return StandardTest(server, database, false, userName, userPassword, scsHost, scsPort);
    }

    /// <summary>
    /// Reads one SERVERPROPERTY value. CONVERT to char(30) pads or cuts it to 30 characters, so the
    /// line reads as "Edition: " followed by the padded value.
    /// </summary>
    private static string GetServerProperty(SqlConnection sqlC, string propertyName)
    {
      SqlCommand sqlCmd = new SqlCommand(
            EVRIVIKUtility.FormatString("SELECT CONVERT(char(30), SERVERPROPERTY('{0}'))", propertyName),
            sqlC
            );
      return EVRIVIKUtility.FormatString("{0}: {1}", propertyName, sqlCmd.ExecuteScalar().ToString());
    }

    /// <summary>
    /// Any error is swallowed and an empty table is returned. GetServerPropertyFromXP_MSVER turns
    /// that empty table into the unknown marker.
    /// </summary>
    private static DataTable GetServerXP_MSVER(SqlConnection sqlC)
    {
      DataTable result = new DataTable("xp_msver");
      try
      {
        SqlCommand sqlCmd = new SqlCommand();
        sqlCmd.Connection = sqlC;
        sqlCmd.CommandText = "xp_msver";
        sqlCmd.CommandType = CommandType.Text;
        SqlDataAdapter da = new SqlDataAdapter();
        da.SelectCommand = sqlCmd;
        da.Fill(result);
      }
      catch
      {
      }
      return result;
    }

    /// <summary>
    /// Finds the row whose Name column equals name and returns its Character_Value. It returns
    /// "&lt;nieznane&gt;" when there is no such row or the select throws, for example on the empty
    /// table from a failed xp_msver call, which has no Name column.
    /// </summary>
    private static string GetServerPropertyFromXP_MSVER(DataTable xp_msver_data, string name)
    {
      try
      {
        DataRow[] r = xp_msver_data.Select("Name = '" + name + "'");
        if (r.Length > 0)
        {
          return r[0]["Character_Value"].ToString();
        }
        else
        {
          return "<nieznane>";
        }
      }
      catch
      {
        return "<nieznane>";
      }
    }

    /// <summary>
    /// Reads the product version of msdtc.exe in the system folder. A missing file and any error
    /// give the same unknown text, so callers always get a line to log.
    /// </summary>
    public static string GetDTCVersion()
    {
      try
      {
        string fileName = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\msdtc.exe";
        if (File.Exists(fileName))
        {
          FileVersionInfo fver = FileVersionInfo.GetVersionInfo(fileName);
          return "DTC Product Version: " + fver.ProductVersion;
        }
        else
          return "DTC Product Version: <nieznane>";
      }
      catch
      {
        return "DTC Product Version: <nieznane>";
      }
    }

    /// <summary>
    /// Any exception from the registry read or from CResult.Verify becomes a message string instead
    /// of propagating.
    /// </summary>
    public static string GetDTCExtInfo()
    {
      try
      {
        string s = String.Empty;
        CResult.Verify(DTCConfig.GetDTCRegistryInfo(out s));
        return s;
      }
      catch (Exception e) {
        return EVRIVIKUtility.FormatString("Nie można pobrać dodatkowych informacji o DTC: {0}", e.Message);
      }
    }

    private static void CheckResult(IResult res, ref StringBuilder sb)
    {
      CheckResult(res, ref sb, String.Empty);
    }

    /// <summary>
    /// Logs one line, "description: OK" or "description: niepowodzenie", then on error writes each
    /// user info on its own indented line. It throws only for an error that carries exceptions, and
    /// then throws the first one. An error without exceptions is logged and the caller carries on.
    /// </summary>
    private static void CheckResult(IResult res, ref StringBuilder sb, string indent)
    {
      sb.Append(indent + res.FinishedOperationDescription);
      sb.AppendLine(": " + (res.Error ? "niepowodzenie" : "OK"));
      if (res.Error)
      {
        foreach (string info in res.UsersInfos)
        {
          sb.AppendLine(indent + " " + info);
        }
      }
      if (res.Error && res.Exceptions.Length > 0)
        throw res.Exceptions[0];
    }

    /// <summary>
    /// Reinstalls MSDTC in a fixed order: stop, uninstall, install, write the registry
    /// configuration, and start last. A failing step that carries an exception aborts the remaining
    /// steps.
    /// </summary>
    private static void MSDTCConfig(ref StringBuilder sb)
    {
      sb.AppendLine("- MSDTC (system lokalny):");
      sb.AppendLine(GetDTCVersion());
      
      CheckResult(DTCConfig.StopMSDTC(), ref sb);

      CheckResult(DTCConfig.UninstallMSDTC(), ref sb);
      CheckResult(DTCConfig.InstallMSDTC(), ref sb);
      CheckResult(DTCConfig.SetMSDTCRegistryConfig(), ref sb);

      CheckResult(DTCConfig.StartMSDTC(), ref sb);
      sb.AppendLine();

      // A new controller reads the status after the start step, so a start that failed without an
      // exception still ends the run here.
      ServiceController msdtc = new ServiceController("MSDTC");
      if (msdtc.Status != ServiceControllerStatus.Running)
      {
        throw new Exception("Usługa systemowa MSDTC nie jest uruchomiona!");
      }
      
    }

    /// <summary>
    /// Unlike FirewallConfig, collects each step result into one CResult instead of throwing. It
    /// only removes the authorization of the diagnoser executable that sits next to this assembly.
    /// </summary>
    public static IResult RemoveFirewallConfig()
    {
      CResult returnResult = new CResult("Usuwanie wyjątków DTCDiagnosera z zapory");
      bool fIn;
      returnResult.Add(Firewall.IsFirewallInstalled(out fIn));
      if (fIn)
      {
        String s;
        if (DTCDiagnoser.GetDTCDiagnoserPath(out s, true))
        {
          returnResult.Add(Firewall.RemoveAuthorizedApplication(s));
        }
      }
      return returnResult;
    }

    /// <summary>
    /// Only checks for a firewall when none is installed. Otherwise it authorizes the diagnoser
    /// executable, plus the MMC console and msdtc.exe when their files exist, enables the DTC rule
    /// group and opens TCP port 135. A failing step that carries an exception stops the remaining
    /// steps.
    /// </summary>
    private static void FirewallConfig(ref StringBuilder sb)
    {
      bool fIn;
      CheckResult(Firewall.IsFirewallInstalled(out fIn), ref sb);
      if (fIn)
      {
        // Authorize DTCDiagnoser
        string s;
        if (DTCDiagnoser.GetDTCDiagnoserPath(out s, true))
        {
          CheckResult(Firewall.AuthorizeApplication("DTCDiagnoser", s), ref sb);
        }

        // Authorize MMC 
        s = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\mmc.exe";
        if (File.Exists(s))
        {
          CheckResult(Firewall.AuthorizeApplication("Konsola MMC", s), ref sb);
        }

        // Authorize MSDTC
        s = Environment.GetEnvironmentVariable("windir") + "\\system32\\msdtc.exe";

        if (File.Exists(s))
        {
          CheckResult(Firewall.AuthorizeApplication("Distributed Transaction Coordinator Service", s),
            ref sb);
        }

        // Enable windows firewall rules
        CheckResult(Firewall.EnableRules(true, FirewallRulesGroup.DTC), ref sb);

        // Open TCP/135 - RPC Locator Service
        CheckResult(Firewall.OpenTCPPort(135, "RPC Locator Service"), ref sb);
      }
    }

    /// <summary>
    /// Returns true only when the MSDTC step ran and returned OK; the firewall step's outcome only
    /// adds to the result text. A stage callback that returns false skips its stage, and a null
    /// callback runs all stages. Failure text comes from LastException and LastTestReturn, so
    /// supplied delegates are expected to set them, as SetFirewallDefaultConfig and
    /// SetDTCDefaultConfig do.
    /// </summary>
    public static bool SetDefaultConfig(out string result, DefaultConfigStageDelegate defConfigStage,
                                        DefaultConfigExceptionDelegate defConfigException,
                                        SimpleTestDelegate firewallSetupMethod, SimpleTestDelegate msdtcSetupMethod)
    {
      bool success = false;
      result = string.Empty;
      StringBuilder sb = new StringBuilder();

      if (defConfigStage == null || defConfigStage(DefaultConfigStage.BeforeDefaultConfig))
      {
        try
        {
          // The out value is kept only when the check itself succeeded. A failed check counts as
          // no firewall and skips the firewall step.
          bool fInstalledFirewall = (Firewall.IsFirewallInstalled(out fInstalledFirewall).Success && fInstalledFirewall);
          if (fInstalledFirewall && (defConfigStage == null || defConfigStage(DefaultConfigStage.BeforeDTCAndFirewallConfig)))
          {
            // Firewall settings
            if (firewallSetupMethod() != DTCTestResults.OK)
            {
              Exception e = LastException();
              if (defConfigException != null)
                defConfigException(e, LastTestReturn());
              if (e != null)
                sb.AppendLine(e.Message);
              sb.AppendLine(LastTestReturn());
            }
          }
          
          // Runs whether or not the firewall step failed; only this step decides the return value.
          if (defConfigStage == null || defConfigStage(DefaultConfigStage.BeforeDTCConfig))
          {
            // DTC settings
            if (msdtcSetupMethod() != DTCTestResults.OK)
            {
              Exception e = LastException();
              if (defConfigException != null)
                defConfigException(e, LastTestReturn());
              if (e != null)
                sb.AppendLine(e.Message);
              sb.AppendLine(LastTestReturn());
            }
            else
              success = true;
          }

          // The return value is ignored here, so this stage is a notification only.
          if (defConfigStage != null)
            defConfigStage(DefaultConfigStage.AfterFinishedConfig);
        }
        catch (Exception e)
        {
          // Exceptions thrown by the delegates or callbacks land here. They are reported with the
          // internal error text and end the run with false.
          if (defConfigException != null)
            defConfigException(e, Resources.InternalError);
          sb.AppendLine(e.Message);
        }
      }

      result = sb.ToString();
      return success;
    }

    /// <summary>
    /// Resets shared state, runs FirewallConfig and maps any exception to GenericError. The log
    /// written up to the failure is still kept in lastResult.
    /// </summary>
    public static DTCTestResults SetFirewallDefaultConfig()
    {
      lastException = null;
      lastResult = string.Empty;
      StringBuilder sb = new StringBuilder();
      try
      {
        FirewallConfig(ref sb);

        return DTCTestResults.OK;
      }
      catch (Exception e)
      {
        lastException = e;
        return DTCTestResults.GenericError;
      }
      finally
      {
        lastResult = sb.ToString();
      }
    }
    
    /// <summary>
    /// Same pattern as SetFirewallDefaultConfig, applied to the MSDTC reinstall, which stops and
    /// uninstalls the service before installing it again.
    /// </summary>
    public static DTCTestResults SetDTCDefaultConfig()
    {
      lastException = null;
      lastResult = string.Empty;
      StringBuilder sb = new StringBuilder();

      try
      {
        MSDTCConfig(ref sb);

        return DTCTestResults.OK;
      }
      catch (Exception e)
      {
        lastException = e;
        return DTCTestResults.GenericError;
      }
      finally
      {
        lastResult = sb.ToString();
      }
    }

    // Test MSDTC values between remote system and local system
    // Procedure results available through lastResult property
    //

    #region Standard database tests
    private static DTCTestResults StandardTest(string server, string database, bool integrated, 
                                  string userName, string userPassword,
                                  string scsHost, int scsPort)
    {
      // A failed Open maps SqlException numbers to specific result codes. Any other failure,
      // including a failed transaction check, gives GenericError and keeps the exception in
      // lastException.
      lastException = null;
      StringBuilder sb = new StringBuilder();
      lastResult = string.Empty;

      try
      {
        // Check MSDTC value

        ServiceController msdtc = new ServiceController("MSDTC");
        if ((msdtc == null) || (msdtc.Status != ServiceControllerStatus.Running))
        {
          // If MSDTC is not running, it is started once and its status is read again through a new
          // controller. If it is still not running, the test aborts.
          CheckResult(DTCConfig.StartMSDTC(), ref sb);
          msdtc = new ServiceController("MSDTC");
          if ((msdtc == null) || (msdtc.Status != ServiceControllerStatus.Running))
          {
            throw new Exception("Nie udało się uruchomić usługi MSDTC");
          }
        }

        // Throws only when the registry check fails with an exception, as CheckResult does for
        // every step.
        CheckResult(DTCConfig.CheckMSDTCRegistryConfig(), ref sb);

        // Check local informations
        sb.AppendLine("- Informacje (system lokalny):");
        sb.AppendFormat("OS: {0}", Environment.OSVersion);
        sb.AppendLine();

        // Credentials are added only for SQL authentication. Enlist=true makes connections opened
        // inside a TransactionScope join it, and the transaction checks below depend on that.
        String connString = EVRIVIKUtility.FormatString(
  "DATA SOURCE={0};Initial Catalog={1};" +
  "Trusted_connection={2};{3}" +
  "Connection Lifetime=10;Enlist=true;Max Pool Size=5;Pooling=true;" +
  "Encrypt=yes;TrustServerCertificate=no;",
                    server,
                    database,
                    (integrated ?  "yes" : "no"),
                    (!integrated ?
                      EVRIVIKUtility.FormatString("uid={0};pwd={1};", userName, userPassword) :
                      "")
                     );

        using (SqlConnection sqlC = new SqlConnection(connString))
        {
          // check if we can establish a connection
          try
          {
            sqlC.Open();
          }
          catch (SqlException e)
          {
            DTCTestResults result = DTCTestResults.DBGeneralConnectionError;
            sb.AppendLine();
            // Listed SqlException numbers map to specific result codes with a log line. Any other
            // number gives DBGeneralConnectionError. For example, 18456 logs the bad-login line
            // and returns DBLoginFailed.
            switch (e.Number)
            {
              case 6:
              case 17:
                sb.AppendLine("SQL Server nie został odnaleziony lub dostęp do niego jest zabroniony");
                result = DTCTestResults.ServerNorFoundOrAccessDenied;
                break;
              case 53:
                sb.AppendLine("Problem przy ustanawianiu połączenia z serwerem");
                result = DTCTestResults.ServerEstablishingConnectionError;
                break;
              case 4060:
                sb.AppendLine("Nie można otworzyć podanej bazy");
                result = DTCTestResults.DBOpeningError;
                break;
              case 18452:
              case 18456:
                sb.AppendLine("Niepoprawna nazwa użytkownika lub hasło");
                result = DTCTestResults.DBLoginFailed;
                break;
              default:
                sb.AppendLine("Błąd przy próbie podłączenia do bazy lub serwera");
                result = DTCTestResults.DBGeneralConnectionError;
                break;
            }
            // Returning here still runs the outer finally, so the log with the mapped message
            // reaches lastResult.
            lastException = e;
            return result;
          }

          // check remote informations
          sb.AppendLine("- SQLServer (serwer):");

          // query only for host info - this service must be enabled on remote server
          if (database.ToLower() == "master")
          {
            // Host details from xp_msver are only queried when the database is master, compared
            // after ToLower.
            DataTable dt = GetServerXP_MSVER(sqlC);
            sb.AppendLine(EVRIVIKUtility.FormatString("Host OS: {0}",
                                                      GetServerPropertyFromXP_MSVER(dt, "WindowsVersion")));
            sb.AppendLine(EVRIVIKUtility.FormatString("Host OS memory: {0}",
                                                      GetServerPropertyFromXP_MSVER(dt, "PhysicalMemory")));
          }

          // Currently only database related properties are supported
          sb.AppendLine(GetServerProperty(sqlC, "Edition"));
          sb.AppendLine(GetServerProperty(sqlC, "ProductVersion"));
          sb.AppendLine(GetServerProperty(sqlC, "ProductLevel"));
          sb.AppendLine(GetServerProperty(sqlC, "IsIntegratedSecurityOnly"));
        }
        
        //-----------
        // REAL DATABASE TESTS
        //-----------
        
        connString = connString = EVRIVIKUtility.FormatString(
  "DATA SOURCE={0};Initial Catalog={1};" +
  "Trusted_connection={2};{3}" +
  "Connection Lifetime=10;Enlist=true;Max Pool Size=5;Pooling=true;" +
  "Encrypt=yes;TrustServerCertificate=no;",
                    server,
                    database,
                    (integrated ?  "yes" : "no"),
                    (!integrated ?
                      EVRIVIKUtility.FormatString("uid={0};pwd={1};", userName, userPassword) :
                      "")
                     );
        
        using (SqlConnection sqlCMaster = new SqlConnection(connString))
        {
          // Guid format "N" gives 32 hex digits without dashes, so each run gets a distinct
          // database name made of the prefix plus 32 characters.
          String randomDatabaseName  = string.Format("_aqq{0}", Guid.NewGuid().ToString("N"));

          sqlCMaster.Open();
          
          // create new database
          SqlCommand sqlCmd = new SqlCommand();
          sqlCmd.Connection = sqlCMaster;
          // create temporary databse with random name
          sqlCmd.CommandText = "Create database " + randomDatabaseName;
          sqlCmd.ExecuteNonQuery();
          
          // set temporary database as current db
          sqlCmd.CommandText = "use " + randomDatabaseName;
          sqlCmd.ExecuteNonQuery();

          // close sql connection to database
          sqlCMaster.Close();

          // The try/finally makes the drop of the temporary database run whether or not the checks
          // pass.
          try
          {
            // Baseline check: one connection enlisted in a scope runs a simple query and commits.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required))
            {
              sqlCMaster.Open();
              sqlCmd.CommandText = "select getdate()";
              sqlCmd.Connection = sqlCMaster;
              DateTime xxx = (DateTime)sqlCmd.ExecuteScalar();

              ts.Complete();

              sqlCMaster.Close();
            }

            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required))
            {
              // A second connection, to master, stays open while the test database connection
              // opens in the same scope. Two connections in one TransactionScope make
              // System.Transactions promote it to a distributed transaction coordinated by MSDTC,
              // and that promotion is what this block exercises.
              using (var sqlCMaster2 = new SqlConnection(EVRIVIKUtility.FormatString(
    "DATA SOURCE={0};Initial Catalog={1};" +
    "Trusted_connection={2};{3}" +
    "Connection Lifetime=10;Enlist=true;Max Pool Size=5;Pooling=true;" +
    "Encrypt=yes;TrustServerCertificate=no;",
                    server,
                    "master",
                    (integrated ?  "yes" : "no"),
                    (!integrated ?
                      EVRIVIKUtility.FormatString("uid={0};pwd={1};", userName, userPassword) :
                      "")
                     )))
              {
                sqlCMaster2.Open();
                // Reopens the test connection. OpenConnAndUseDB issues use again, because each
                // Open starts in the catalog from the connection string.
                sqlCmd = OpenConnAndUseDB(sqlCMaster, randomDatabaseName);

                // create table and insert
                sqlCmd.CommandText = "create table tabela_a (id int not null primary key ,name nvarchar(50)) ";
                sqlCmd.ExecuteNonQuery();

                sqlCmd.CommandText = "insert into tabela_a values (10,'" + randomDatabaseName + "')";
                sqlCmd.ExecuteNonQuery();

                sqlCmd.CommandText = "select count(*) from tabela_a where name='" + randomDatabaseName + "'";
                if ((int)sqlCmd.ExecuteScalar() != 1)
                {
                  throw new Exception("Nie powiodły się podstawowe operacje na bazie danych");
                }

                ts.Complete();
              }
              sqlCMaster.Close();
            }

            // Read on a new connection outside any scope, so finding the row shows that the
            // distributed commit reached the database.
            sqlCmd = OpenConnAndUseDB(sqlCMaster, randomDatabaseName);

            // Commit check
            sqlCmd.CommandText = "select count(*) from tabela_a where name='" + randomDatabaseName + "'";
            if ((int)sqlCmd.ExecuteScalar() != 1)
            {
              throw new Exception("Transakcja nie skomitowała się.");
            }

            sqlCMaster.Close();

            // Fixed id for the separate-transaction checks. GUID-suffixed values make each name
            // unique, so the name lookups count only the inserted row.
            Int32 id = 123;
            
            string uid = Guid.NewGuid().ToString("N");
            string valA = "value_a_" + uid,
                   valB = "value_b_" + uid,
                   testPrefix = "Test wszystkich operacji w osobnych transakcjach";

            // The table creation shares a transaction with the insert, so the table exists after
            // the scope only if that commit went through.
            using (var ts = new TransactionScope(TransactionScopeOption.Required))
            {
              sqlCmd = OpenConnAndUseDB(sqlCMaster, randomDatabaseName);

              sqlCmd.CommandText = "create table tabela_b (id int not null primary key, name nvarchar(50)) ";
              sqlCmd.ExecuteNonQuery();

              SWInsertTest(testPrefix + " (otwarta transakcja)", sqlCmd, id, valA);

              ts.Complete();

              sqlCMaster.Close();
            }
            // Each change is checked again on a new connection after its scope completes. This
            // shows the change was committed, not just visible inside the transaction.
            sqlCmd = OpenConnAndUseDB(sqlCMaster, randomDatabaseName);
            SWInsertTestCheck(testPrefix + " (po commicie)", sqlCmd, id, valA);
            sqlCMaster.Close();

            using (var ts = new TransactionScope(TransactionScopeOption.Required))
            {
              sqlCmd = OpenConnAndUseDB(sqlCMaster, randomDatabaseName);

              SWUpdateTest(testPrefix + " (otwarta transakcja)", sqlCmd, id, valB);

              ts.Complete();

              sqlCMaster.Close();
            }
            sqlCmd = OpenConnAndUseDB(sqlCMaster, randomDatabaseName);
            SWUpdateTestCheck(testPrefix + " (po commicie)", sqlCmd, id, valB);
            sqlCMaster.Close();

            using (var ts = new TransactionScope(TransactionScopeOption.Required))
            {
              sqlCmd = OpenConnAndUseDB(sqlCMaster, randomDatabaseName);

              SWDeleteTest(testPrefix + " (otwarta transakcja)", sqlCmd, id);

              ts.Complete();

              sqlCMaster.Close();
            }
            sqlCmd = OpenConnAndUseDB(sqlCMaster, randomDatabaseName);
            SWDeleteTestCheck(testPrefix + " (po commicie)", sqlCmd, id);
            sqlCMaster.Close();

            // All operations in a single transaction, repeated several times
            id = 1001;
            // id is incremented before use, so the ten iterations use ids 1002 to 1011. Each row
            // is inserted, updated and deleted in one transaction, so after the commit the count
            // for that id must be 0.
            for (int iteration = 0; iteration < 10; iteration++)
            {
              id++;
              uid = Guid.NewGuid().ToString("N");
              valA = "value_a_" + uid;
              valB = "value_b_" + uid;
              testPrefix = "Test wszystkich operacji w jednej transakcji, iteracja " + iteration.ToString();

              using (var ts = new TransactionScope(TransactionScopeOption.Required))
              {
                sqlCmd = OpenConnAndUseDB(sqlCMaster, randomDatabaseName);

                SWInsertTest(testPrefix, sqlCmd, id, valA);
                SWUpdateTest(testPrefix, sqlCmd, id, valB);
                SWDeleteTest(testPrefix, sqlCmd, id);

                ts.Complete();

                sqlCMaster.Close();
              }
              sqlCmd = OpenConnAndUseDB(sqlCMaster, randomDatabaseName);
              SWDeleteTestCheck(testPrefix + " (po commicie)", sqlCmd, id);
              sqlCMaster.Close();
            }
            #endregion

          }
          finally
          {
            // close sql connection to databse
            try { sqlCMaster.Close(); }
            catch { }

            // The drop runs on a new connection built from connString, not on the test connection
            // closed just above. The last command object is reused with only its connection
            // swapped.
            using (var sqlCMaster2 = new SqlConnection(connString))
            {
              // remove temporary database
              try
              {
                sqlCMaster2.Open();
                sqlCmd.Connection = sqlCMaster2;
                // drop database
                sqlCmd.CommandText = "drop database " + randomDatabaseName;
                sqlCmd.ExecuteNonQuery();
              }
              finally
              {
                sqlCMaster2.Close();
              }
            }
          }
        }
        // Reached only when every check passed and the drop succeeded.
        return DTCTestResults.OK;
      }
      catch (Exception e)
      {
        // Covers the exceptions thrown by the SW helpers and by a failing drop, which all become
        // GenericError.
        lastException = e;
        return DTCTestResults.GenericError;
      }
      finally
      {
        lastResult = sb.ToString();
      }
    }

    /// <summary>
    /// Opens the given connection, so it must be closed on entry, and every caller closes it after
    /// use. It switches to dbname with use and returns a new command bound to that connection for
    /// the caller's next statements.
    /// </summary>
    private static SqlCommand OpenConnAndUseDB(SqlConnection sqlConn, string dbname)
    {
      SqlCommand sqlCmd = null;
      if (sqlConn != null)
      {
        sqlConn.Open();
        sqlCmd = new SqlCommand();

        sqlCmd.Connection = sqlConn;
        sqlCmd.CommandText = "use " + dbname;
        sqlCmd.ExecuteNonQuery();
      }
      else
      {
        throw new Exception("sqlConn is null");
      }
      return sqlCmd;
    }

    /// <summary>
    /// Inserts the (id, value) row, then checks by name that exactly one row holds the value.
    /// </summary>
    private static void SWInsertTest(string testPrefix, SqlCommand sqlCmd, int id, string value)
    {
      sqlCmd.CommandText = "insert into tabela_b values (" + id.ToString() + ", '" + value + "')";
      sqlCmd.ExecuteNonQuery();

      SWInsertTestCheck(testPrefix, sqlCmd, id, value);
    }

    private static void SWInsertTestCheck(string testPrefix, SqlCommand sqlCmd, int id, string value)
    {
      sqlCmd.CommandText = "select count(*) from tabela_b where name = '" + value + "'";
      if ((int)sqlCmd.ExecuteScalar() != 1)
      {
        throw new Exception(testPrefix + ": Nie powiodła się operacja INSERT na bazie danych");
      }
    }

    /// <summary>
    /// Checks by reading the name back for id. "as String" yields null for a missing row or DBNull,
    /// which never equals a non-null value, so the check fails.
    /// </summary>
    private static void SWUpdateTest(string testPrefix, SqlCommand sqlCmd, int id, string value)
    {
      sqlCmd.CommandText = "update tabela_b set name = '" + value + "' where id = " + id.ToString();
      sqlCmd.ExecuteNonQuery();
      
      SWUpdateTestCheck(testPrefix, sqlCmd, id, value);
    }

    private static void SWUpdateTestCheck(string testPrefix, SqlCommand sqlCmd, int id, string value)
    {
      sqlCmd.CommandText = "select name from tabela_b where id = " + id.ToString();
      if (sqlCmd.ExecuteScalar() as String != value)
      {
        throw new Exception(testPrefix + ": Nie powiodła się operacja UPDATE na bazie danych");
      }    
    }

    /// <summary>
    /// Fails when no row was deleted, then confirms that no row for id remains.
    /// </summary>
    private static void SWDeleteTest(string testPrefix, SqlCommand sqlCmd, Int32 id)
    {
      sqlCmd.CommandText = "delete from tabela_b where id = " + id.ToString();
      if (sqlCmd.ExecuteNonQuery() == 0)
      {
        throw new Exception(testPrefix + ": Nie powiodła się operacja DELETE na bazie danych (liczba usunietych wierszy jest nieprawidłowa)");
      }
      
      SWDeleteTestCheck(testPrefix, sqlCmd, id);
    }

    /// <summary>
    /// Expects zero rows for id. A leftover row throws, and the message prefix names the phase.
    /// </summary>
    private static void SWDeleteTestCheck(string testPrefix, SqlCommand sqlCmd, Int32 id)
    {
      sqlCmd.CommandText = "select count(*) from tabela_b where id = " + id.ToString();
      if ((int)sqlCmd.ExecuteScalar() != 0)
      {
        throw new Exception(testPrefix + ": Nie powiodła się operacja DELETE na bazie danych (dane nie zostały usunięte)");
      }
    }

  }
}
