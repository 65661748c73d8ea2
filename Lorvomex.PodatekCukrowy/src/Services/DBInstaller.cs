/*
 * Moves the plugin's SQL Server database up a fixed ladder of versions, one transaction per step.
 * GetDBVerison reads the number stored in [hm].[INIFILE], and UpgradeDB then runs every step whose
 * starting version matches the version reached so far. Each step runs the SQL scripts embedded for
 * its target version and writes the new number on the same transaction. Only the first step also
 * creates classification dimensions through IClassificationInstaller. A failed step is rolled back
 * and ends the ladder, so the stored version names the last committed step.
 */
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.PodatekCukrowy.Helpers;
using Lorvomex.PodatekCukrowy.Interfaces.Helpers;
using Lorvomex.PodatekCukrowy.Interfaces.Services;
using Lorvomex.PodatekCukrowy.SQL.Base;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Lorvomex.PodatekCukrowy.Services
{
    public class DBInstaller : IDBInstaller
    {
        /// <summary>
        /// Both collaborators come from the constructor: sqlHelper runs every query and command
        /// here, and classificationInstaller is used only by the V000 to V001 step.
        /// </summary>
        private readonly ISqlHelper sqlHelper;
        private readonly IClassificationInstaller classificationInstaller;

        public DBInstaller(ISqlHelper SqlHelper, IClassificationInstaller classificationInstaller)
        {
            this.sqlHelper = SqlHelper;
            this.classificationInstaller = classificationInstaller;
        }

        /// <summary>
        /// Returns V000 when the version table ([hm].[INIFILE], created by V001), its row or value is
        /// missing. Any other query error is shown and rethrown, so an unreadable version is not
        /// mistaken for a fresh database.
        /// </summary>
        public enumDBVersion GetDBVerison(SqlConnection connection)
        {
            enumDBVersion result = enumDBVersion.V000;
            try
            {
                var sql = Scripts.Retrieve_hm_INIFILE_Version;
                // The result table is named "A" and the checks below look it up by that name; no
                // transaction is passed because the read happens before any step opens one.
                using (var dataSet = sqlHelper.GetDataSetCommand(connection, null, sql, "A"))
                {
                    // The && chain is evaluated left to right, so Rows[0] is indexed only when
                    // there is at least one row; only the first row is read.
                    if (dataSet?.Tables["A"].Rows != null && dataSet?.Tables["A"].Rows.Count > 0 && dataSet.Tables["A"].Rows[0]["Version"] != DBNull.Value)
                    {
                        // The stored value is converted to int before the cast to the enum, so
                        // other numeric column types are read too.
                        result = (enumDBVersion)Convert.ToInt32(dataSet.Tables["A"].Rows[0]["Version"], CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message box appears for every error, including the 208 case that is then
                // swallowed and reported as V000.
                MessageBox.Show(string.Format("{0}{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace), "Instalator Smart BI - podatek cukrowy");
                // 208 (invalid object name): the version table is not there yet, a fresh database.
                if (!(ex is SqlException sqlException && sqlException.Number == 208))
                    throw;
            }
            return result;
        }

        /// <summary>
        /// Each if block is one step to the next version. A successful step sets currentDBVersion
        /// to the version the following block tests, so one call can climb several steps. Example:
        /// called with V004, it runs V004 to V005, then V005 to V006, then V006 to V007, and
        /// returns true.
        /// </summary>
        public bool UpgradeDB(SqlConnection connection, enumDBVersion currentDBVersion)
        {
            // Stays true when no block runs, for example for a database already at V007, so an
            // up-to-date database counts as success.
            var result = true;
            var upgradeVersion = currentDBVersion;

            // 1. add dimensions
            if (currentDBVersion == enumDBVersion.V000)
            {
                upgradeVersion = enumDBVersion.V001;
                // getTransaction opens a named transaction on the connection. Everything in the
                // step, including the version write, runs on it, and the using block disposes it
                // after the commit or rollback.
                using (SqlTransaction sqlTransaction = getTransaction(connection, upgradeVersion))
                {
                    result = installDimensions(connection, sqlTransaction, upgradeVersion);
                    // The && skips the scripts and the version write when any dimension failed, so
                    // the stored version is not moved past V000.
                    result = result && installSQLObjectsForVersion(connection, sqlTransaction, upgradeVersion);
                    if (result)
                    {
                        sqlTransaction.Commit();
                        // currentDBVersion advances only after a commit, and that is what lets the
                        // next block run. After a rollback it keeps its old value, no later block
                        // matches, and false is returned. Example: from V002, if the V003 scripts
                        // fail, it stays V002 and the V003 through V006 blocks are skipped.
                        currentDBVersion = upgradeVersion;
                    }
                    else
                    {
                        sqlTransaction.Rollback();
                    }
                }
            }

            // From V001 on, a step only runs that version's SQL objects. Each later version
            // repeats this block, and a new version needs a block of its own placed after the last
            // one.
            if (currentDBVersion == enumDBVersion.V001)
            {
                upgradeVersion = enumDBVersion.V002;
                using (SqlTransaction sqlTransaction = getTransaction(connection, upgradeVersion))
                {
                    result = installSQLObjectsForVersion(connection, sqlTransaction, upgradeVersion);
                    if (result)
                    {
                        sqlTransaction.Commit();
                        currentDBVersion = upgradeVersion;
                    }
                    else
                    {
                        sqlTransaction.Rollback();
                    }
                }
            }

            if (currentDBVersion == enumDBVersion.V002)
            {
                upgradeVersion = enumDBVersion.V003;
                using (SqlTransaction sqlTransaction = getTransaction(connection, upgradeVersion))
                {
                    result = installSQLObjectsForVersion(connection, sqlTransaction, upgradeVersion);
                    if (result)
                    {
                        sqlTransaction.Commit();
                        currentDBVersion = upgradeVersion;
                    }
                    else
                    {
                        sqlTransaction.Rollback();
                    }
                }
            }

            if (currentDBVersion == enumDBVersion.V003)
            {
                upgradeVersion = enumDBVersion.V004;
                using (SqlTransaction sqlTransaction = getTransaction(connection, upgradeVersion))
                {
                    result = installSQLObjectsForVersion(connection, sqlTransaction, upgradeVersion);
                    if (result)
                    {
                        sqlTransaction.Commit();
                        currentDBVersion = upgradeVersion;
                    }
                    else
                    {
                        sqlTransaction.Rollback();
                    }
                }
            }

            if (currentDBVersion == enumDBVersion.V004)
            {
                upgradeVersion = enumDBVersion.V005;
                using (SqlTransaction sqlTransaction = getTransaction(connection, upgradeVersion))
                {
                    result = installSQLObjectsForVersion(connection, sqlTransaction, upgradeVersion);
                    if (result)
                    {
                        sqlTransaction.Commit();
                        currentDBVersion = upgradeVersion;
                    }
                    else
                    {
                        sqlTransaction.Rollback();
                    }
                }
            }

            if (currentDBVersion == enumDBVersion.V005)
            {
                upgradeVersion = enumDBVersion.V006;
                using (SqlTransaction sqlTransaction = getTransaction(connection, upgradeVersion))
                {
                    result = installSQLObjectsForVersion(connection, sqlTransaction, upgradeVersion);
                    if (result)
                    {
                        sqlTransaction.Commit();
                        currentDBVersion = upgradeVersion;
                    }
                    else
                    {
                        sqlTransaction.Rollback();
                    }
                }
            }

            if (currentDBVersion == enumDBVersion.V006)
            {
                upgradeVersion = enumDBVersion.V007;
                using (SqlTransaction sqlTransaction = getTransaction(connection, upgradeVersion))
                {
                    result = installSQLObjectsForVersion(connection, sqlTransaction, upgradeVersion);
                    if (result)
                    {
                        sqlTransaction.Commit();
                        currentDBVersion = upgradeVersion;
                    }
                    else
                    {
                        sqlTransaction.Rollback();
                    }
                }
            }

            // Holds the outcome of the last step that ran. Because a failure ends the chain, it is
            // false only when that step failed.
            return result;
        }

        /// <summary>
        /// Creates the boolean, integer and decimal dimensions, then attaches them by internal name
        /// to the four classifications fetched below. Every call runs even after an earlier one
        /// fails: each null result clears result through &amp;=, and any exception is shown with
        /// the target version and turns the result to false.
        /// </summary>
        private bool installDimensions(SqlConnection connection, SqlTransaction tran, enumDBVersion version)
        {
            var result = true;
            try
            {
                IDimension dimension;
                // A server session is opened first, and only when none is open, before any
                // dimension is added.
                if (!FCommonServer.CurrentSessionOpened)
                {
                    string sessionInfo;
                    FCommonServer.OpenSession("<SESSION_PASSWORD>", false, out sessionInfo);
                }

                //**********************************************************
                // FAKTURY

                dimension = classificationInstaller.AddDimension("Uwzględniaj faktury kontrahenta w podatku cukrowym", "Lorvomex_UwzgledniajPodatekCukrowy", typeof(bool));
                // &= keeps the later calls running; a single null dimension is enough to make the
                // whole step fail.
                result &= dimension != null;

                dimension = classificationInstaller.AddDimension("Uwzględniaj faktury kontrahenta w podatku alkoholowym", "Lorvomex_UwzgledniajPodatekAlkoholowy", typeof(bool));
                result &= dimension != null;

                dimension = classificationInstaller.AddDimension("Nie uwzględniaj w raporcie podatku cukrowego", "Lorvomex_NieUwzgledniajPodatkuCukrowego", typeof(bool));
                result &= dimension != null;

                dimension = classificationInstaller.AddDimension("Nie uwzględniaj w raporcie podatku alkoholowego", "Lorvomex_NieUwzgledniajPodatkuAlkoholowego", typeof(bool));
                result &= dimension != null;

                //**********************************************************
                // TOWAR

                dimension = classificationInstaller.AddDimension("Pojemność w ml", "Lorvomex_Pojemnosc", typeof(int));
                result &= dimension != null;

                dimension = classificationInstaller.AddDimension("Napój alkoholowy", "Lorvomex_Alkohol", typeof(bool));
                result &= dimension != null;

                dimension = classificationInstaller.AddDimension("Zawartość alkoholu w %", "Lorvomex_ProcentAlkoholu", typeof(decimal));
                result &= dimension != null;

                dimension = classificationInstaller.AddDimension("Napój słodzony", "Lorvomex_NapojSlodzony", typeof(bool));
                result &= dimension != null;

                dimension = classificationInstaller.AddDimension("Ilość g cukru na 100 ml", "Lorvomex_IloscCukruNa100", typeof(decimal));
                result &= dimension != null;

                dimension = classificationInstaller.AddDimension("Zawiera inne substancje słodzące", "Lorvomex_InneSubstancjeSlodzace", typeof(bool));
                result &= dimension != null;

                dimension = classificationInstaller.AddDimension("Zawiera kofeinę lub taurynę", "Lorvomex_KofeinaTauryna", typeof(bool));
                result &= dimension != null;

                dimension = classificationInstaller.AddDimension("Roztwór węglowodanowo-elektrolitowy", "Lorvomex_RoztworWeglowodanowoElektrolitowy", typeof(bool));
                result &= dimension != null;

                dimension = classificationInstaller.AddDimension("Udział soku owocowego powyżej 20%", "Lorvomex_SokPowyzej20", typeof(bool));
                result &= dimension != null;

                // dopisanie do klasyfikacji
                IClasification classification;
                IClasificationDimension classificationDimension;

                // The strings passed to AddDimensionToClasification are the internal names given
                // to AddDimension above, so both lists change together.
                classification = classificationInstaller.GetProductClasification();
                result &= classification != null;
                classificationDimension = classificationInstaller.AddDimensionToClasification(classification, "Lorvomex_Pojemnosc");
                result &= classificationDimension != null;
                classificationDimension = classificationInstaller.AddDimensionToClasification(classification, "Lorvomex_Alkohol");
                result &= classificationDimension != null;
                classificationDimension = classificationInstaller.AddDimensionToClasification(classification, "Lorvomex_ProcentAlkoholu");
                result &= classificationDimension != null;
                classificationDimension = classificationInstaller.AddDimensionToClasification(classification, "Lorvomex_NapojSlodzony");
                result &= classificationDimension != null;
                classificationDimension = classificationInstaller.AddDimensionToClasification(classification, "Lorvomex_IloscCukruNa100");
                result &= classificationDimension != null;
                classificationDimension = classificationInstaller.AddDimensionToClasification(classification, "Lorvomex_InneSubstancjeSlodzace");
                result &= classificationDimension != null;
                classificationDimension = classificationInstaller.AddDimensionToClasification(classification, "Lorvomex_KofeinaTauryna");
                result &= classificationDimension != null;
                classificationDimension = classificationInstaller.AddDimensionToClasification(classification, "Lorvomex_RoztworWeglowodanowoElektrolitowy");
                result &= classificationDimension != null;
                classificationDimension = classificationInstaller.AddDimensionToClasification(classification, "Lorvomex_SokPowyzej20");
                result &= classificationDimension != null;

                // The contractor classification gets only the two "include invoices" flags.
                classification = classificationInstaller.GetContractorClasification();
                result &= classification != null;
                classificationDimension = classificationInstaller.AddDimensionToClasification(classification, "Lorvomex_UwzgledniajPodatekCukrowy");
                result &= classificationDimension != null;
                classificationDimension = classificationInstaller.AddDimensionToClasification(classification, "Lorvomex_UwzgledniajPodatekAlkoholowy");
                result &= classificationDimension != null;

                // The same two "do not include" dimensions are attached to both the sale and the
                // purchase document classification.
                classification = classificationInstaller.GetSaleDocumentsClasification();
                result &= classification != null;
                classificationDimension = classificationInstaller.AddDimensionToClasification(classification, "Lorvomex_NieUwzgledniajPodatkuCukrowego");
                result &= classificationDimension != null;
                classificationDimension = classificationInstaller.AddDimensionToClasification(classification, "Lorvomex_NieUwzgledniajPodatkuAlkoholowego");
                result &= classificationDimension != null;

                classification = classificationInstaller.GetPurchaseDocumentsClasification();
                result &= classification != null;
                classificationDimension = classificationInstaller.AddDimensionToClasification(classification, "Lorvomex_NieUwzgledniajPodatkuCukrowego");
                result &= classificationDimension != null;
                classificationDimension = classificationInstaller.AddDimensionToClasification(classification, "Lorvomex_NieUwzgledniajPodatkuAlkoholowego");
                result &= classificationDimension != null;
            }
            catch (Exception ex)
            {
                result = false;
                MessageBox.Show(string.Format("{0}{1}{2}{3}{4}{5}", "Wystąpił błąd podczas konwersji do wersji ", version.ToString(), Environment.NewLine, ex.Message, Environment.NewLine, ex.StackTrace), "Instalator Smart BI - podatek cukrowy");
            }

            return result;
        }

        /// <summary>
        /// Runs the version's scripts and then records the version, both on the step's transaction.
        /// The version is written only when every script ran without throwing. Any exception is
        /// shown and reported as false, so UpgradeDB rolls the step back.
        /// </summary>
        private bool installSQLObjectsForVersion(SqlConnection connection, SqlTransaction tran, enumDBVersion version)
        {
            bool result = false;
            try
            {
                checkForDefaultSQLObjects(connection, tran, version);
                saveDBVersion(connection, tran, version);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                MessageBox.Show(string.Format("{0}{1}{2}{3}{4}{5}", "Wystąpił błąd podczas konwersji do wersji ", version.ToString(), Environment.NewLine, ex.Message, Environment.NewLine, ex.StackTrace), "Instalator Smart BI - podatek cukrowy");
            }
            return result;
        }

        private void checkForDefaultSQLObjects(SqlConnection connection, SqlTransaction transaction, enumDBVersion version)
        {
            // Enum.GetValues returns the members ordered by their underlying value. The enum's
            // numbering therefore sets the order in which the kinds of object are installed.
            ArrayList sqlObjects = new ArrayList(Enum.GetValues(typeof(enumSqlObjects)));

            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            foreach (enumSqlObjects type in sqlObjects)
            {
                // The resource base name is built from the version and the object kind; for
                // example, V003 and Views give "Lorvomex.PodatekCukrowy.SQL.V003.Views". The
                // member names of both enums therefore have to match the embedded resource names.
                var resourceManager = new ResourceManager(string.Format("Lorvomex.PodatekCukrowy.SQL.{0}.{1}", version.ToString(), type.ToString()), executingAssembly);
                installSingleSQLObject(resourceManager, type, connection, transaction);
            }
        }

        private void installSingleSQLObject(ResourceManager resourceManager, enumSqlObjects type, SqlConnection connection, SqlTransaction transaction)
        {
            // createIfNotExists and tryParents are both true, so the neutral resources are used
            // when none exist for the current UI culture.
            using (ResourceSet resourceSet = resourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true))
            {
                // Each entry's value is one SQL script and is sent in a separate ExecuteCommand
                // call.
                foreach (DictionaryEntry entry in resourceSet)
                {
                    // Views and Triggers scripts are sent unchanged. In SQL Server, CREATE VIEW
                    // and CREATE TRIGGER must be the first statement of their batch, and a leading
                    // BEGIN TRANSACTION would break that.
                    if (type == enumSqlObjects.Views || type == enumSqlObjects.Triggers)
                    {
                        sqlHelper.ExecuteCommand(connection, transaction, Convert.ToString(entry.Value));
                    }
                    else
                    {
                        var sql = Convert.ToString(entry.Value);
                        // Other scripts become "BEGIN TRANSACTION;", the script, "COMMIT
                        // TRANSACTION;" and "SET TRANSACTION ISOLATION LEVEL SERIALIZABLE;",
                        // joined by "\n". Inside the outer SqlTransaction, this inner BEGIN/COMMIT
                        // pair only raises and lowers @@TRANCOUNT, so nothing is committed until
                        // UpgradeDB commits the step. The last statement leaves the session at
                        // SERIALIZABLE for the commands that follow.
                        sql = string.Format("{0}\n{1}", "BEGIN TRANSACTION;", sql);
                        sql = string.Format("{0}\n{1}", sql, "COMMIT TRANSACTION;");
                        sql = string.Format("{0}\n{1}", sql, "SET TRANSACTION ISOLATION LEVEL SERIALIZABLE;");

                        sqlHelper.ExecuteCommand(connection, transaction, sql);
                    }
                }
            }
        }

        private void saveDBVersion(SqlConnection connection, SqlTransaction transaction, enumDBVersion version)
        {
            // The @Version marker is replaced as text, not bound as a parameter, and every
            // occurrence of it in the script is replaced. The enum's integer value is written
            // here, and GetDBVerison casts that same integer back to the enum.
            var sql = Scripts.Update_hm_INIFILE_Version.Replace("@Version", ((int)version).ToString());
            sqlHelper.ExecuteCommand(connection, transaction, sql);
        }

        private SqlTransaction getTransaction(SqlConnection connection, enumDBVersion version)
        {
            // For example, V001 gives "DBUpdate:V001", which is 13 characters. The cut to 32
            // characters keeps the name within what SQL Server accepts for transaction names.
            var trannName = string.Format("DBUpdate:{0}", version.ToString());
            if (trannName.Length > 32) trannName = trannName.Substring(0, 32);
            return connection.BeginTransaction(trannName);
        }
    }
}
