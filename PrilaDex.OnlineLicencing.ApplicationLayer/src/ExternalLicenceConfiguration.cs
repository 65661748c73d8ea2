/*
 * Resolves whether licences come from an external licence database, and which server and database
 * that is. User configuration is used only when the IPowerToysValidator check passed at
 * construction; otherwise, or when it is unset, values come from database configuration. Each
 * value has a current form and an Initial form read through GetInitialConfigurationValue. Server
 * and database are stored together as one "[server].[database]" string and split back with a
 * regex. Per-module licence sources always live in database configuration, under keys of the form
 * "ModuleLicenceSource_" plus the module code.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Enums;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    public class ExternalLicenceConfiguration : IExternalLicenceConfiguration
    {
        private const string DatabaseName_Part = "DatabaseName";
        private const string ServerName_Part = "ServerName";

        private IUserConfigurationService userConfigurationService;
        private IDatabaseConfigurationService databaseConfigurationService;
        private IPowerToysValidator powerToysValidator;
        /// <summary>
        /// Evaluated once in the constructor, so a change in validity later on is not seen by this
        /// instance.
        /// </summary>
        private bool arePowerToysValid; 

        public ExternalLicenceConfiguration(IUserConfigurationService userConfigurationService, IDatabaseConfigurationService databaseConfigurationService, IPowerToysValidator powerToysValidator)
        {
            this.userConfigurationService = userConfigurationService;
            this.databaseConfigurationService = databaseConfigurationService;
            this.powerToysValidator = powerToysValidator;

            arePowerToysValid = powerToysValidator.IsValid();
            WriteInUserConfig = false;
        }

        /// <summary>
        /// When true, user configuration is the target for writes, and a false user value hides the
        /// database value on reads.
        /// </summary>
        public bool WriteInUserConfig { get; set; }

        /// <summary>
        /// True only when the validation passed and the user setting is explicitly true; an unset
        /// value counts as false.
        /// </summary>
        protected bool IsUserExternalLicence
        {
            get
            {
                bool? returnValue = null;

                if (arePowerToysValid)
                {
                    returnValue = userConfigurationService.GetConfigurationValue<bool?>("ExternalLicence");
                }

                return returnValue ?? false;
            }
        }

        /// <summary>
        /// A user-level true wins. With WriteInUserConfig set, the database is never consulted, so
        /// the answer is false.
        /// </summary>
        public bool IsExternalLicence
        {
            get
            {
                if (IsUserExternalLicence)
                {
                    return true;
                }
                else if (WriteInUserConfig)
                {
                    return false;
                }

                // A missing database value also means false.
                return databaseConfigurationService.GetConfigurationValue<bool?>("ExternalLicence") ?? false;
            }
        }

        /// <summary>
        /// Same precedence as IsExternalLicence, but the database fallback reads the initial value
        /// instead of the current one.
        /// </summary>
        public bool IsInitialExternalLicence
        {
            get
            {
                if (IsUserExternalLicence)
                {
                    return true;
                }
                else if (WriteInUserConfig)
                {
                    return false;
                }

                return databaseConfigurationService.GetInitialConfigurationValue<bool?>("ExternalLicence") ?? false;
            }
        }

        /// <summary>
        /// Reads the user value even when it is unset, whenever WriteInUserConfig is true.
        /// </summary>
        private string ExternalLicenceServerAndDatabase
        {
            get
            {
                string externalLicenceServerAndDatabase = null;

                if (IsUserExternalLicence || WriteInUserConfig)
                {
                    externalLicenceServerAndDatabase = userConfigurationService.GetConfigurationValue<string>("ExternalLicenceDatabase");
                }
                else
                {
                    externalLicenceServerAndDatabase = databaseConfigurationService.GetConfigurationValue<string>("ExternalLicenceDatabase");
                }

                return externalLicenceServerAndDatabase;
            }
        }

        /// <summary>
        /// The user branch reads the same current value as ExternalLicenceServerAndDatabase; only
        /// the database branch differs.
        /// </summary>
        private string InitialExternalLicenceServerAndDatabase
        {
            get
            {
                string externalLicenceServerAndDatabase = null;

                if (IsUserExternalLicence || WriteInUserConfig)
                {
                    externalLicenceServerAndDatabase = userConfigurationService.GetConfigurationValue<string>("ExternalLicenceDatabase");
                }
                else
                {
                    externalLicenceServerAndDatabase = databaseConfigurationService.GetInitialConfigurationValue<string>("ExternalLicenceDatabase");
                }

                return externalLicenceServerAndDatabase;
            }
        }

        public string ExternalLicenceServer
        {
            get
            {
                return GetNamePart(ExternalLicenceServerAndDatabase, ServerName_Part);
            }
        }

        public string ExternalLicenceDatabase
        {
            get
            {
                return GetNamePart(ExternalLicenceServerAndDatabase, DatabaseName_Part);
            }
        }

        public string InitialExternalLicenceServer
        {
            get
            {
                return GetNamePart(InitialExternalLicenceServerAndDatabase, ServerName_Part);
            }
        }

        public string InitialExternalLicenceDatabase
        {
            get
            {
                return GetNamePart(InitialExternalLicenceServerAndDatabase, DatabaseName_Part);
            }
        }

        /// <summary>
        /// Returns null for a null string or one that does not fit the bracket pattern. For
        /// example, "[SRV01].[LicDb]" gives "SRV01" for ServerName and "LicDb" for DatabaseName.
        /// </summary>
        protected string GetNamePart(string str, string part)
        {
            if(str == null)
            {
                return null;
            }

            // The group names come from the same constants the callers pass as part, so the two
            // must stay equal.
            var match = Regex.Match(str, $@"\[(?<{ServerName_Part }>.+)\]\.\[(?<{DatabaseName_Part}>.+)\]");

            if(!match.Success)
            {
                return null;
            }

            return match.Groups[part].Value;
        }

        /// <summary>
        /// Writes go to the user only when both the validation result and WriteInUserConfig allow
        /// it; otherwise they go to the database.
        /// </summary>
        public void SetIsExternalLicence(bool isExternalLicence)
        {
            if (arePowerToysValid && WriteInUserConfig)
            {
                userConfigurationService.SetConfigurationValue<bool?>("ExternalLicence", isExternalLicence);
            }
            else
            {
                databaseConfigurationService.SetConfigurationValue<bool?>("ExternalLicence", isExternalLicence);
            }
        }

        public void SetExternalLicenceServerAndDatabase(string server, string database)
        {
            // If either part is null or empty, null is stored, which clears the setting; otherwise
            // both parts are trimmed and bracketed in the format GetNamePart parses.
            string externalLicenceServerAndDatabase = string.IsNullOrEmpty(server) || string.IsNullOrEmpty(database)
                ? null
                : $@"[{server.Trim()}].[{database.Trim()}]";
            
            if (arePowerToysValid && WriteInUserConfig)
            {
                userConfigurationService.SetConfigurationValue("ExternalLicenceDatabase", externalLicenceServerAndDatabase);
            }
            else
            {
                databaseConfigurationService.SetConfigurationValue("ExternalLicenceDatabase", externalLicenceServerAndDatabase);
            }
        }
        
        /// <summary>
        /// Without external licensing every module is Local. Otherwise a module with no stored
        /// source defaults to External.
        /// </summary>
        public LicenceSource GetLicenceSource(string moduleCode)
        {
            if (!IsExternalLicence)
            {
                return LicenceSource.Local;
            }

            return databaseConfigurationService.GetConfigurationValue<LicenceSource?>($"ModuleLicenceSource_{moduleCode}") ?? LicenceSource.External;
        }

        /// <summary>
        /// Mirrors GetLicenceSource, but uses only the initial values.
        /// </summary>
        public LicenceSource GetInitialLicenceSource(string moduleCode)
        {
            if (!IsInitialExternalLicence)
            {
                return LicenceSource.Local;
            }

            return databaseConfigurationService.GetInitialConfigurationValue<LicenceSource?>($"ModuleLicenceSource_{moduleCode}") ?? LicenceSource.External;
        }
        
        /// <summary>
        /// Returns the raw stored value, with null when unset, ignoring the external licence
        /// switch.
        /// </summary>
        public LicenceSource? GetLicenceSourceConfiguration(string moduleCode)
        {
            return  databaseConfigurationService.GetConfigurationValue<LicenceSource?>($"ModuleLicenceSource_{moduleCode}");
        }
        
        public void SetLicenceSourceConfiguration(string moduleCode, LicenceSource? licenceSource)
        {
            databaseConfigurationService.SetConfigurationValue($"ModuleLicenceSource_{moduleCode}", licenceSource);
        }
        
        public void ClearLicenceSourceConfiguration()
        {
            // The pattern is not anchored and ignores case, so any key containing the prefix
            // followed by at least three letters or digits is cleared.
            const string guidPlaceholder = "[a-z0-9]{3}";
            var moduleLicenceSourceRegex = new Regex($"ModuleLicenceSource_{guidPlaceholder}", RegexOptions.IgnoreCase);

            foreach (var key in databaseConfigurationService.GetConfigurationKeys().Where(i => moduleLicenceSourceRegex.IsMatch(i)))
            {
                databaseConfigurationService.ClearConfigurationValue(key);
            }
        }
    }
}
