/*
 * Carries the company data that the connection supplier passes to the editing UI. It holds the
 * current firm name, server and database name, plus Original* copies whose setters are internal.
 * It also holds the NIP, the full name and the plugin parameter list. Equality compares firm name,
 * server, database name and plugin parameters, and it ignores the Original* fields, NIP and full
 * name.
 */
using System;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    /// <summary>
    /// Dane do sterowania edycją danych firmy w konfiguracji
    /// </summary>
    public class CompanyControlData : IControlData
    {
        /// <summary>
        /// Original* values identify the stored entry an update targets; since their setters are
        /// internal, only this assembly fills them.
        /// </summary>
        private string originalFirmName;
        private string firmName;
        private string originalServer;
        private string server;
        private string originalDBName;
        private string dbName;
        private DALPluginParameterHolderList pluginParameters;

        public string OriginalFirmName { get { return originalFirmName; } internal set { originalFirmName = value; } }
        public string FirmName { get { return firmName; } set { firmName = value; } }
        public string CompanyNIP { get; set; }
        public string CompanyFullName { get; set; }
        public string OriginalServer { get { return originalServer; } internal set { originalServer = value; } }
        public string Server { get { return server; } set { server = value; } }
        public string OriginalDBName { get { return originalDBName; } internal set { originalDBName = value; } }
        public string DBName { get { return dbName; } set { dbName = value; } }
        public DALPluginParameterHolderList PluginParameters { get { return pluginParameters; } set { pluginParameters = value; } }

        public const string _DataName = "CompanyControlData";

        public CompanyControlData()
        {
        }

        /// <summary>
        /// The plugin parameter list is rebuilt from the source's list instead of being assigned,
        /// so the copy does not hold the same list object.
        /// </summary>
        public CompanyControlData(CompanyControlData ctrlData)
        {
            originalFirmName = ctrlData.firmName; 
            firmName = ctrlData.FirmName;
            CompanyNIP = ctrlData.CompanyNIP;
            CompanyFullName = ctrlData.CompanyFullName;
            originalServer = ctrlData.Server; 
            server = ctrlData.Server;
            dbName = ctrlData.DBName; 
            originalDBName = ctrlData.OriginalDBName;
            pluginParameters = new DALPluginParameterHolderList(ctrlData.PluginParameters);
        }

        public override bool Equals(object obj)
        {
            if (obj is CompanyControlData)
            {
                CompanyControlData c = (CompanyControlData)obj;
                // Two instances are equal when the firm name, server, database name and parameter
                // list all match; pluginParameters must be non-null here because its Equals is
                // called.
                if (this.firmName == c.FirmName &&
                    this.server == c.Server &&
                    this.dbName == c.DBName &&
                    this.pluginParameters.Equals(c.PluginParameters))
                    return true;
                return false;
            }
            // Any other type falls through to object.Equals, which compares references, so a value
            // of another type never equals this instance.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // firmName and pluginParameters must be non-null, or computing the hash throws.
            return base.GetHashCode() ^ this.firmName.GetHashCode() ^ this.pluginParameters.GetHashCode();
        }

        #region IControlData Members

        public string DataName
        {
            get { return _DataName; }
        }

        /// <summary>
        /// Reports no data for every state.
        /// </summary>
        public bool HasData(DataState state)
        {
            return false;
        }

        #endregion



    }
}
