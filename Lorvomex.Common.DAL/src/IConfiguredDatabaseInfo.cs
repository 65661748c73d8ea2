namespace Lorvomex.Common.DAL {
    using System;
    using System.Collections;
    using System.Collections.Generic;


    /// <summary>
    /// Interfejs opisujący informacje o skonfigurowanej bazie danych
    /// </summary>
    public interface IConfiguredDatabaseInfo {
        /// <summary>
        /// Combined server and database identifier, kept beside the separate ServerName and
        /// DatabaseName parts.
        /// </summary>
        string ServerAndDatabaseName {
            get;
        }

        string ServerName {
            get;
        }

        string DatabaseName {
            get;
        }

        string FirmName {
            get;
        }

        Version SystemVersion {
            get;
        }

        /// <summary>
        /// When true, ModulesToInstall and ModulesToUpgrade list the modules that still need work
        /// before the database can be used.
        /// </summary>
        bool NeedsModulesInstalOrUpgrade {
            get;
        }

        /// <summary>
        /// Codes of modules absent from the database that have to be installed.
        /// </summary>
        string[] ModulesToInstall {
            get;
        }

        /// <summary>
        /// Codes of modules already present in the database whose version is behind and has to be
        /// upgraded.
        /// </summary>
        string[] ModulesToUpgrade {
            get;
        }

        string State {
            get;
        }

        DateTime LastModified {
            get;
        }

        /// <summary>
        /// Flag telling whether common data of this database takes part in replication.
        /// </summary>
        bool ReplicationCommonData {
            get;
        }

        /// <summary>
        /// Lista wybranych modułow, ktore nie sa w bazie.
        /// </summary>
        IList<string> SelectedModules {
            get;
            set;
        }
    }


    /// <summary>
    /// Interfejs opisujący informacje o skonfigurowanej bazie danych
    /// </summary>
    public interface IConfiguredDatabaseInfo2 : IConfiguredDatabaseInfo {
        #region IConfiguredDatabaseInfo2 Members

        /// <summary>
        /// Database type name, kept as a plain string.
        /// </summary>
        string SageDatabaseType {
            get;
        }

        /// <summary>
        /// Settable, so callers can update the status after a check.
        /// </summary>
        DatabaseStatus DataBaseStatus {
            get;
            set;
        }
        #endregion
    }


    /// <summary>
    /// Interfejs opisujący informacje o skonfigurowanej bazie danych
    /// wraz z danymi firmy.
    /// </summary>
    public interface IConfiguredDatabaseCompanyInfo : IConfiguredDatabaseInfo2 {
        /// <summary>
        /// Company tax identification number.
        /// </summary>
        string CompanyNIP {
            get;
        }

        string CompanyFullName {
            get;
        }

        string CompanyName {
            get;
        }

        /// <summary>
        /// Company identifier stored as a string.
        /// </summary>
        string ArchCompanyId {
            get;
        }

        string CloudConnectorServerUrl {
            get;
        }
    }
}
