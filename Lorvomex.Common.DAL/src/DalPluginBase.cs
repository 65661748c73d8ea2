/*
 * Base for DAL plugins that install and upgrade a module's database from SQL scripts kept in .NET
 * resources. Each of the four upgrade stage methods passes a command prefix and its stage resource
 * manager to ExecuteUpgradeCommand. That method finds this module's upgrade parameters by
 * ModuleCode, builds a resource name from the prefix and the two versions, and fetches the script.
 * It then hands the script to ExecuteSqlScript inside a progress scope. ExecuteSqlScript runs
 * nothing here, so scripts run only through an override. Other helpers expand include markers, run
 * post-table actions named by script markers, and decide whether a table's definition may change.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Lorvomex.Common.Defs;
using System.Reflection;
using System.Net.NetworkInformation;
using Lorvomex.Common.Versions;
using System.Collections;
using System.Data.SqlClient;
using System.Globalization;
using System.Resources;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Collections.Generic;

namespace Lorvomex.Common.DAL
{
    //Uwaga:
    //Klasy która dziedziczy klasę DalPluginBase powinna mieć tzw. "default contructor" (bezparameterowy), 
    //w celu prawidłowego utworzenia instancji u demina na poziome UI w czasie wykonania aplikacji w C#.
    //Jeśli potomna klasa innej implementacji niż C#, np. VB lub C++ to wówczas nie ma konieczności dodania 
    //zdefiniowania w niej "default constructor".
    public abstract partial class DalPluginBase
    {

        /// <summary>
        /// Default module code; it is the key for looking up install and upgrade parameters and
        /// appears in progress text and in the sensitive-plugin exception, so each module's plugin
        /// needs its own value.
        /// </summary>
        private string m_ModuleCode = "CMN";

        /// <summary>
        /// Lower-case prefixes whose missing upgrade script is an error when SensitiveUpgrade is
        /// true. They are compared with the lower-cased command prefix, so Upgrade matches the
        /// default entry but PreUpgrade does not.
        /// </summary>
        protected readonly string[] SensitiveUpgradePrefixes = new string[] { "upgrade" };

        protected DalPluginBase()
        {
        }

        public virtual string ModuleCode
        {
            get
            {
                return m_ModuleCode;
            }
            set 
            {
                m_ModuleCode = value;
            }
        }

        /// <summary>
        /// Dot provider raportuje czy operacja konwersji jest wrażliwa tzn. nie może 
        /// być bufforowana i może się nie powieść, 
        /// wymaga ostrożności by przerwa w połączeniu nie wpłynęła negatywnie na proces 
        /// oraz wymaga stosowania mechanizmu blokowania bazy danych do czasu zakończenia 
        /// procesu konwersji
        /// </summary>
        public virtual bool SensitiveUpgrade
        {
            // Returning false here means GetUpgradeCommandText never throws for a missing script
            // unless a subclass overrides this to return true.
            get
            {
                return false;
            }
        }
        
        protected virtual IModuleInstallParams GetInstallParams(DALParameterCollection dalParams)
        {
            if (dalParams == null)
            {
                return null;
            }
            DALParameter param = (DALParameter)dalParams["@InstallParams"];
            IModulesInstallParams installParams = (IModulesInstallParams)param.Value;
            IModuleInstallParams installParam;
            installParams.TryGetValue(ModuleCode, out installParam);
            return installParam;
        }

        protected virtual IModuleUpgradeParams GetUpgradeParams(DALParameterCollection dalParams)
        {
            // Any failure is swallowed and reported as null, such as null parameters, a failed
            // lookup or a value of the wrong type, which ExecuteUpgradeCommand treats as nothing
            // to upgrade.
            try
            {
                DALParameter param = (DALParameter)dalParams["@UpgradeParams"];
                IModulesUpgradeParams upgradeParams = (IModulesUpgradeParams)param.Value;
                IModuleUpgradeParams upgradeParam;
                upgradeParams.TryGetValue(ModuleCode, out upgradeParam);
                return upgradeParam;
            }
            catch
            {
                return null;
            }
        }

        protected virtual string GetUpgradeCommandText(string commandPrefix, string commandPostfix, ResourceManager resourceManager, IModuleUpgradeParams upgradeParams)
        {
            // A null input means there is no script, not an error.
            if ((commandPrefix == null) || (commandPostfix == null) || (resourceManager == null) || (upgradeParams == null))
            {
                return null;
            }
            // Example: if the readable versions are 1.2 and 1.3, prefix Upgrade with an empty
            // postfix gives Upgrade_1.2_1.3, and the next step turns this into Upgrade_12_13.
            string resName = EVRIVIKUtility.FormatString("{0}_{1}_{2}{3}", commandPrefix, EVRIVIKUtility.GetReadableVersion(upgradeParams.CurrentVersion.Version), EVRIVIKUtility.GetReadableVersion(upgradeParams.TargetVersion.Version), commandPostfix);
            // Removes every dot from the whole name, including any in the prefix or postfix.
            resName = string.Join(string.Empty, resName.Split('.'));
            // Sets IgnoreCase on the caller's manager, so it stays on for all later lookups
            // through that manager.
            resourceManager.IgnoreCase = true;
            string resValue = resourceManager.GetString(resName);
            // A missing script is an error only for a sensitive plugin and a listed prefix. For
            // example, Upgrade lowers to upgrade, which is in the default list, so a sensitive
            // plugin throws, while PreUpgrade just yields null. An empty string that is found does
            // not count as missing here.
            if ((resValue == null) && this.SensitiveUpgrade && this.SensitiveUpgradePrefixes.Contains(commandPrefix.ToLower()))
            {
                throw new SensitiveDALPluginException(ModuleCode, resName);
            }
            // Null and empty values are returned unchanged; any other value loses its surrounding
            // whitespace.
            if (!string.IsNullOrEmpty(resValue))
            {
                resValue = resValue.Trim();
            }
            return resValue;
        }

        /// <summary>
        /// A script of only whitespace trims to empty and counts as absent. The sensitive-plugin
        /// exception is not caught here and reaches the caller.
        /// </summary>
        protected virtual bool UpgradeCommandExists(string commandPrefix, string commandPostfix, ResourceManager resourceManager, IModuleUpgradeParams upgradeParams)
        {
            string commandText = this.GetUpgradeCommandText(commandPrefix, commandPostfix, resourceManager, upgradeParams);
            return (!string.IsNullOrEmpty(commandText));
        }

        /// <summary>
        /// Shorthand overload that reads warnings.
        /// </summary>
        protected IResult ExecuteUpgradeCommand(string operName, string commandPrefix, string commandPostfix, ResourceManager rm, DALParameterCollection dalParams)
        {
            return ExecuteUpgradeCommand(operName, commandPrefix, commandPostfix, rm, dalParams, true);
        }

        protected virtual IResult ExecuteUpgradeCommand(string operName, string commandPrefix, string commandPostfix, ResourceManager rm, DALParameterCollection dalParams, bool readWarnings)
        {
            CResult result = CResult.New("Uruchamianie komendy konwersji");
            try
            {
                               
                // A stage without a resource manager, or without parameters for this module,
                // returns the fresh result with nothing added, so the stage is skipped quietly.
                if (rm == null)
                {
                    return result;
                }
                IModuleUpgradeParams upgradeParams = GetUpgradeParams(dalParams);
                if (upgradeParams == null)
                {
                    return result;
                }

                string operationDescription = EVRIVIKUtility .FormatString("{0} modułu '{1}' w warstwie DAL do wersji '{2}'", operName, ModuleCode, upgradeParams.TargetVersion.Version);

                // The scope is disposed even if the inner call throws; End reports 100 with the
                // combined result only when that call returns normally.
                using(OperationProgressScope progress = new OperationProgressScope(operationDescription))
                {
                    progress.Begin(operationDescription);
                    // The inner overload catches its own exceptions, including the
                    // sensitive-plugin one, so those errors arrive here inside its result.
                    result.Check(ExecuteUpgradeCommand(commandPrefix, commandPostfix , rm, upgradeParams, readWarnings));
                    progress.End(100, result); 
                }                

            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        protected virtual IResult ExecuteUpgradeCommand(string commandPrefix, string commandPostfix, ResourceManager resourceManager, IModuleUpgradeParams upgradeParams, bool readWarnings)
        {
            CResult result = CResult.New("Uruchamianie komendy konwersji");
            try
            {
                if (resourceManager == null)
                {
                    return result;
                }
                if (upgradeParams == null)
                {
                    return result;
                }
                string upgradeCommand = GetUpgradeCommandText(commandPrefix, commandPostfix, resourceManager, upgradeParams);
                // A missing or empty script ends the stage without running anything.
                if (string.IsNullOrEmpty(upgradeCommand))
                {
                    return result;
                }
                // Upgrade scripts always pass saConn, fillCommonStatements and addCommonParams as
                // true; only readWarnings varies.
                result.CheckAndVerify(ExecuteSqlScript(upgradeCommand, true, true, true, readWarnings));                           
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// These stage managers are null unless assigned, which makes the matching stage a no-op.
        /// </summary>
        protected virtual ResourceManager PreUpgradeResourceManager { get; set; }
        protected virtual ResourceManager UpgradeResourceManager { get; set; }
        protected virtual ResourceManager PostUpgradeResourceManager { get; set; }
        protected virtual ResourceManager FinalizeUpgradeResourceManager { get; set; }

        /// <summary>
        /// Rozpoczyna operację konwersji (wywoływana bezpośrednio przez DAL niezależnie od czy używamy kodu zarządzanego czy natywnego)
        /// </summary>
        /// <param name="dalParams"></param>
        protected virtual IResult BeginDBUpgrade(DALParameterCollection dalParams)
        {
            CResult result = CResult.New("BeginDBUpgrade");

            // Pre-upgrade stage, using the PreUpgrade prefix with an empty postfix.
            result.Check(ExecuteUpgradeCommand("Rozpoczęcie konwersji", "PreUpgrade", "", PreUpgradeResourceManager, dalParams));
            return result;
        }

        protected virtual IResult UpgradeDatabase(DALParameterCollection dalParams)
        {
            CResult result = CResult.New("UpgradeDatabase");
            // Main stage; with the default prefix list, only this stage's prefix can trigger the
            // sensitive-plugin exception.
            result.Check(ExecuteUpgradeCommand("Konwersja", "Upgrade", "", UpgradeResourceManager, dalParams));
            return result;

        }

        protected virtual IResult EndDBUpgrade(DALParameterCollection dalParams)
        {
            CResult result = CResult.New("Zakończenie konwersji");
            // Post-upgrade stage, using the PostUpgrade prefix.
            result.Check(ExecuteUpgradeCommand("Zakończenie konwersji", "PostUpgrade", "", PostUpgradeResourceManager, dalParams));
            return result;
        }

        protected virtual IResult FinalizeDBUpgrade(DALParameterCollection dalParams)
        {
            CResult result = CResult.New("Finalizacja konwersji");
            // Final stage, using the FinalizeUpgrade prefix.
            result.Check(ExecuteUpgradeCommand("Finalizacja konwersji", "FinalizeUpgrade", "", FinalizeUpgradeResourceManager, dalParams));
            return result;
        }

        /// <summary>
        /// Wykonuje skrypty instalacyjne DAL znajdujące się w podanych zasobach.
        /// </summary>
        protected virtual IResult InstallData(ResourceManager resourceManager)
        {
            // Install scripts run with saConn and addCommonParams set but without common
            // statements or warning reading.
            return ExecuteSqlScripts(resourceManager, true, false, true, false);
        }   

        /// <summary>
        /// Wykonuje wszystkie skrypty znajdujące się w pliku z resourceManager
        /// </summary>
        /// <param name="resourceManager"></param>
        protected virtual IResult ExecuteSqlScripts(ResourceManager resourceManager, bool saConn, bool fillCommonStatements, bool addCommonParams, bool readWarnings)
        {
            CResult result = CResult.New("Wykonywanie skryptów SQL");
            try
            {
                if (resourceManager == null)
                {
                    return result;
                }
                // Loads the resource set, creating it if needed and falling back to parent
                // cultures; every entry's value is then run as one script, whatever its key.
                ResourceSet resourceSet = resourceManager.GetResourceSet(new CultureInfo(""), true, true);
                foreach (DictionaryEntry entry in resourceSet)
                {
                    // Each script's outcome is merged into the result; an exception from any
                    // script ends the loop, and the remaining entries are not run.
                    result.CheckAndVerify(ExecuteSqlScript(entry.Value.ToString(), saConn, fillCommonStatements, addCommonParams, readWarnings));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Overload that never reads warnings.
        /// </summary>
        protected IResult ExecuteSqlScript(string sqlScript, bool saConn, bool fillCommonStatements, bool addCommonParams)
        {
            return ExecuteSqlScript(sqlScript, saConn, fillCommonStatements, addCommonParams, false);
        }

        /// <summary>
        /// Wykonuje podany skrypt sql na uaznianym połączeniu 
        /// </summary>
        protected virtual IResult ExecuteSqlScript(string sqlScript, bool saConn, bool fillCommonStatements, bool addCommonParams, bool readWarnings)
        {
            // Executes nothing and returns a new result, so without an override the install and
            // upgrade stages complete without touching the database.
            return CResult.New("Wykonywanie skryptu SQL");
        }

        protected virtual string IncludeResourcesStrings(string inputString)
        {
            // Starts the expansion at nesting level 0.
            return _IncludeResourcesStrings(inputString,0);
        }
        protected virtual string _IncludeResourcesStrings(string inputString, int level)
        {
            // Matches markers such as --IncludeResource(My.Resources, Script1): a dotted resource
            // base name, a comma, and a resource name made of word characters.
            Regex regex = new Regex(@"(?<inclres>--IncludeResource\(\s*(?<resman>[\w.]+)\s?,\s{0,2}(?<resname>\w+)\s*\))", RegexOptions.Multiline | RegexOptions.ExplicitCapture);
            MatchCollection matches = regex.Matches(inputString);
            foreach (Match match in matches)
            {
                // The base name is resolved in the assembly of the runtime subclass, not in the
                // assembly of this base class.
                ResourceManager resman = new ResourceManager(match.Result("${resman}"), this.GetType().Assembly);
                if (resman != null)
                {
                    // Looks up the string in the current UI culture; a missing string stops the
                    // whole expansion with a DALException naming the resource.
                    string includedstring = resman.GetString(match.Groups["resname"].Value, null);
                    if (includedstring != null)
                    {
                        // Replace swaps every copy of this marker at once, so repeated markers for
                        // the same resource are all filled by the first match.
                        inputString = inputString.Replace(match.Value, includedstring);
                    }
                    else
                    {
                        throw new DALException("Błąd IncludeResource: Nie odnaleziono zasobu tekstowego '{0}'.", match.Groups["resname"].Value);
                    }
                }
                else
                {
                    throw new DALException("Błąd IncludeResource: Nie odnaleziono zasobów '{0}'.", match.Result("${resman}"));
                }
            }
            // Inserted text may contain markers of its own, so another pass runs whenever markers
            // were found. Levels 0 to 5 allow at most six passes, and markers left after the sixth
            // stay in the text.
            if (matches.Count > 0 && level < 5)
            {
                inputString = _IncludeResourcesStrings(inputString, level + 1);
            }
            return inputString;
        }

        /// <summary>
        /// Wykonuje na bazie skryt SQL wewnątrz - zastępuje odnośniki do akcji
        /// do właściwej warstwy
        /// </summary>
        /// <param name="sqlScript"></param>
        protected virtual IResult ExecuteScriptEmbeddedActions(string sqlScript)
        {
            CResult result = new CResult("ExecuteScriptEmbeddedActions");
            try
            {
                // Each "--DAL.Execute.PostTablesUpgradeActions(a, b)" marker triggers post-table
                // actions for the listed tables. Names are split on commas and trimmed, so
                // spaces around commas are not part of the names.
                Regex regex = new Regex(@"--DAL.Execute.(?<dal_execute>PostTablesUpgradeActions)\(\s*(?<tables>[ ,\w]+)\s*\)", RegexOptions.Multiline | RegexOptions.ExplicitCapture);
                // The script is only scanned for markers; it is neither changed nor executed here.
                MatchCollection matches = regex.Matches(sqlScript);
                foreach (Match match in matches)
                {
                    // Example: a marker with (Orders, Items) yields the names Orders and Items.
                    string[] tables = match.Groups["tables"].Value.Split(',').Select(t => t.Trim()).ToArray();
                    result.CheckAndVerify(ExecutePostTablesUpgradeActions(tables));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }


        /// <summary>
        /// Wykonuje akcje zmiany schematu dla zainstalowanych tabel z zadanego zbioru nazw tabel.
        /// </summary>
        /// <param name="tableNamesArray">Zbiór nazw tabel dla których należy wykonać akcje upgrade.</param>
        /// <returns></returns>
        protected virtual IResult ExecutePostTablesUpgradeActions(params string[] tableNamesArray)
        {
            // Uses the full data set; passing no names processes every table.
            return ExecutePostTablesUpgradeActions(true, tableNamesArray);
        }

        /// <summary>
        /// Wykonuje akcje zmiany schematu dla zainstalowanych tabel z zadanego zbioru nazw tabel.
        /// </summary>
        /// <param name="fullDataSet"></param>
        /// <param name="tableNamesArray">Zbiór nazw tabel dla których należy wykonać akcje upgrade.</param>
        /// <returns></returns>
        protected virtual IResult ExecutePostTablesUpgradeActions(bool fullDataSet, params string[] tableNamesArray)
        {
            CResult result = new CResult("ExecutePostTablesUpgradeActions");
            try
            {
                DataSet dsTemp;
                // Passes the negation of fullDataSet; if getting the data set fails, the method
                // returns that failure in the result.
                if (!result.Check(FDALInstaller.GetTotalDataSet(out dsTemp, !fullDataSet)))
                {
                    return result;
                }

                List<string> tableNames = new List<string>(tableNamesArray);
                foreach (DataTable table in dsTemp.Tables)
                {
                    // An empty name list selects every table in the data set; otherwise names must
                    // match exactly, case included.
                    if (tableNames.Count == 0 || tableNames.Contains(table.TableName))
                    {
                        // Only tables registered with the "EVRIVIKReservedCommandIsTableInstalled"
                        // command are checked; any others are skipped silently.
                        if (DALRegistry.RegisteredEntities.ContainsKey(table.TableName) && DALRegistry.RegisteredEntities[table.TableName].IsCommandRegistered("EVRIVIKReservedCommandIsTableInstalled"))
                        {
                            bool installed = false;
                            // A failed installation check ends the method, so the tables after it
                            // are not processed.
                            if (!result.Check(FDALInstaller.IsTableInstalled(table, null, out installed)))
                            {
                                return result;
                            }
                            if (installed)
                            {
                                // Only installed tables get the schema-change handling; its
                                // outcome is merged into the result and the loop continues.
                                result.CheckAndVerify(FDALUpgrader.OnTableSchemaChangedExternal(table));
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
        /// A null table throws when the result is created, before the try block, so that exception
        /// reaches the caller instead of landing in the result.
        /// </summary>
        protected IResult CheckTableDefinitionChangeAllowed(DataTable dt, out bool allowed)
        {
            // Stays false on every failure path and on any caught exception.
            allowed = false;
            CResult result = CResult.New("CheckTableDefinitionChangeAllowed {0}", dt.TableName);
            try
            {
                DALExtendedPropAttribute extAttr = dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
                if (extAttr == null)
                {
                    result.Add(new MissingTableExtendedPropertiesException(dt.TableName));
                    return result;
                }
                // A table that is not owned or not persistent is simply not changeable, and no
                // error is recorded.
                if (!extAttr.Owner || !extAttr.Persistent)
                {
                    return result;
                }
                // Applies only to typed tables derived from DataTable: an OwnerFullName that is
                // set but differs from the table's actual type is an error. A plain DataTable, or
                // an empty OwnerFullName, skips this check.
                if (!string.Equals(dt.GetType().FullName, typeof(DataTable).FullName) && !string.IsNullOrEmpty(extAttr.OwnerFullName) && !string.Equals(extAttr.OwnerFullName, dt.GetType().FullName))
                {
                    result.Add(new DALIncorrectTableExtendedPropertiesException("OwnerFullName", dt.TableName));
                    return result;
                }
                allowed = true;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
    }
}
