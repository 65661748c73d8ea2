/*
 * Holds one company's identity, database connection details and visible modules as a mutable
 * object that tells listeners about changes. Most string properties compare the incoming value
 * with the stored one. Only when it differs do they store it and raise PropertyChanged with the
 * property's name, so assigning the same value again stays silent. VisibleModules and Status are
 * plain auto-properties that raise nothing. The two SecureString passwords and the derived
 * ConnectedWithSystems are excluded from JSON, so a serialized copy carries none of them.
 */
using System.Collections.Generic;
using System.Security;
using PrilaDex.Company.Interfaces.Services;
using PrilaDex.Administration.Interfaces;
using System.ComponentModel;
using Newtonsoft.Json;

namespace PrilaDex.Company.Interfaces.DTO
{
    public partial class CompanyInfo : ICompanyInfoArchCompanyIdExt, ICompanyInfo, ICompanyInfoVisibleModulesExt, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as an empty list rather than null. Adding to it, removing from it or replacing it
        /// raises no notification.
        /// </summary>
        public IList<string> VisibleModules { get; set; } = new List<string>();

        private string serverName;
        public string ServerName
        {
            get => serverName;
            set
            {
                // String inequality compares by value, so null to "" counts as a change and raises
                // an event. Setting "X" twice in a row raises one event, not two.
                if (serverName != value)
                {
                    serverName = value;
                    NotifyPropertyChanged(nameof(ServerName));
                }
            }
        }
        private string databaseName;
        public string DatabaseName
        {
            get => databaseName;
            set
            {
                if (databaseName != value)
                {
                    databaseName = value;
                    NotifyPropertyChanged(nameof(DatabaseName));
                }
            }
        }
        private string companyNIP;
        public string CompanyNIP
        {
            get => companyNIP;
            set
            {
                if (companyNIP != value)
                {
                    companyNIP = value;
                    NotifyPropertyChanged(nameof(CompanyNIP));
                }
            }
        }
        private string companyFullName;
        public string CompanyFullName
        {
            get => companyFullName;
            set
            {
                if (companyFullName != value)
                {
                    companyFullName = value;
                    NotifyPropertyChanged(nameof(CompanyFullName));
                }
            }
        }
        private string companyName;
        public string CompanyName
        {
            get => companyName;
            set
            {
                if (companyName != value)
                {
                    companyName = value;
                    NotifyPropertyChanged(nameof(CompanyName));
                }
            }
        }

        /// <summary>
        /// Unlike the neighbouring properties, Status raises no PropertyChanged when it is set.
        /// </summary>
        public CompanyStatus Status { get; set; }

        private string databaseVersion;

        public string DatabaseVersion
        {
            get => databaseVersion;
            set
            {
                if (databaseVersion != value)
                {
                    databaseVersion = value;
                    NotifyPropertyChanged(nameof(DatabaseVersion));
                }
            }
        }

        private string dbAdminName;
        public string DbAdminName
        {
            get => dbAdminName;
            set
            {
                if (dbAdminName != value)
                {
                    dbAdminName = value;
                    NotifyPropertyChanged(nameof(DbAdminName));
                }
            }
        }

        private string dbUserName;
        public string DbUserName
        {
            get => dbUserName;
            set
            {
                if (dbUserName != value)
                {
                    dbUserName = value;
                    NotifyPropertyChanged(nameof(DbUserName));
                }
            }
        }

        /// <summary>
        /// Kept out of JSON by the attribute. The property also raises no change notification.
        /// </summary>
        [JsonIgnore]
        public SecureString DbAdminPassword { get; set; }
        [JsonIgnore]
        public SecureString DbUserPassword { get; set; }

        private string archCompanyId;
        public string ArchCompanyId
        {
            get => archCompanyId;
            set
            {
                if (archCompanyId != value)
                {
                    archCompanyId = value;
                    // ConnectedWithSystems is computed from this value, but only the ArchCompanyId
                    // name is raised here. Listeners that display ConnectedWithSystems must
                    // re-read it when they see this name.
                    NotifyPropertyChanged(nameof(ArchCompanyId));
                }
            }
        }

        /// <summary>
        /// Derived on each read: a null or empty ArchCompanyId gives an empty string, any other
        /// value gives "AppLorvomex". It has no setter, raises no event of its own and is left out
        /// of JSON.
        /// </summary>
        [JsonIgnore]
        public string ConnectedWithSystems
        {
            get => string.IsNullOrEmpty(ArchCompanyId) ? string.Empty : "AppLorvomex";
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The method is public, so any caller can raise an event for any name. The
        /// null-conditional skips the call when nobody is subscribed, and handlers run
        /// synchronously on the setter's thread.
        /// </summary>
        public void NotifyPropertyChanged(string propName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }

    }
}
