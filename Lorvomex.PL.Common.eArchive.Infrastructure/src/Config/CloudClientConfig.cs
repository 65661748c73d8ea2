/*
 * Supplies the settings a cloud client needs. Service domains and auth values come from the
 * injected Azure B2C configuration, two values come from the application config file, and the
 * company identifiers are parsed out of the company's ArchCompanyId. Properties are computed on
 * every read and nothing is cached, so each read of CompanyNip or an environment id calls the
 * company data service again. Domain values mostly pass through FormatUrl, which adds an https
 * scheme when none is given and throws on an empty value. IsCloudConnectionConfigurationSet
 * reports whether both environment ids parse as non-empty GUIDs.
 */
using PrilaDex.App.Interfaces;
using PrilaDex.Company.Interfaces.Services;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.Infrastructure.Enum;
using System;
using System.Configuration;
using System.IO;
using System.Net.Http;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Config
{
    public class CloudClientConfig : IClientConfig
    {
        private ICompanyDataService _companyDataService;
        private IApplicationInfo _applicationInfo;
        private readonly IAzureB2CConfiguration _azureB2CConfiguration;

        /// <summary>
        /// Splits ArchCompanyId into the parts that ArchCompanyIdPos indexes.
        /// </summary>
        private char[] separator = new char[] { ';' };

        public CloudClientConfig(
            ICompanyDataService companyDataService,
            IApplicationInfo applicationInfo,
            IAzureB2CConfiguration azureB2CConfiguration)
        {
            _companyDataService = companyDataService;
            _applicationInfo = applicationInfo;
            _azureB2CConfiguration = azureB2CConfiguration;
        }

        /// <summary>
        /// Each read builds a new HttpClient, so repeated reads never share one; its base address
        /// comes from Uri.
        /// </summary>
        public HttpClient HttpClient => new HttpClient { BaseAddress = this.Uri };
        /// <summary>
        /// Throws ArgumentNullException through FormatUrl when the B2C ApiDomain is null or empty.
        /// </summary>
        public Uri Uri => new Uri(this.FormatUrl(this.eArchiveApiDomain));
        public string RequestUri => "";
        public string TempFilesPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Lorvomex");

        public Func<IntPtr> MainWindowHandle => null;

        public string ArchCompanyId => this.GetArchCompanyId();
        public string ProductNameWithLine => _applicationInfo.ProductNameWithLine;
        public string ModuleCode => _applicationInfo.ModuleCode;

        public string CompanyNip => this.GetCompanyNip();
        public string CompanyEnvironmentId => this.GetCompanyEnvironmentId();
        public string OrganizationEnvironmentId => this.GetOrganizationEnvironmentId();

        public string AuthDomain => this.FormatUrl(this._azureB2CConfiguration.AuthenticationDomain);
        public string AuthTenantName => this._azureB2CConfiguration.TenantName;
        public string AuthClientId => this._azureB2CConfiguration.ClientId;
        public string AuthApiScope => this._azureB2CConfiguration.GetApplicationScope("Ksef");

        public string PolicySignUpSignIn => this._azureB2CConfiguration.PolicySignUpSignIn;

        public string LogRequest => ConfigurationManager.AppSettings[AppConfigConst.LogRequest];
        public string eArchiveDomain => this.FormatUrl(this._azureB2CConfiguration.GetApplicationDomain("Ksef"));
        /// <summary>
        /// Returned as configured, without FormatUrl, so it may lack a scheme; Uri adds one when it
        /// builds the address.
        /// </summary>
        public string eArchiveApiDomain => this._azureB2CConfiguration.ApiDomain;
        public string SendInvoiceDTOVersion => ConfigurationManager.AppSettings[AppConfigConst.SendInvoiceDTOVersion];
        public string SodDomain => this.FormatUrl(this._azureB2CConfiguration.GetApplicationDomain("SodCloud"));
        public string SodAuthApiScope => this._azureB2CConfiguration.GetApplicationScope("SodCloud");
        /// <summary>
        /// Also left unformatted, unlike the other domain properties, so it neither gains a scheme
        /// nor throws on an empty value.
        /// </summary>
        public string EBiuroDomain => this._azureB2CConfiguration.GetApplicationDomain("eBiuro");
        public string CloudDeclarationBaseUrl => this.FormatUrl(this._azureB2CConfiguration.GetApplicationDomain("Edeclaration"));

        /// <summary>
        /// Do pobierania parametrów i Urli należy wykorzystywać w/w Properties
        /// </summary>
        [Obsolete("Use Properties")]
        public string GetParam(string name)
        {
            string value;

            try
            {
                // The two environment id keys are resolved from ArchCompanyId rather than app
                // settings; the listed domain keys are read and given a scheme; any other name
                // returns the raw app setting, or null when it is absent.
                switch (name)
                {
                    case AppConfigConst.OrganizationEnvironmentId:
                        return this.OrganizationEnvironmentId;
                    case AppConfigConst.CompanyEnvironmentId:
                        return this.CompanyEnvironmentId;
                    case AppConfigConst.eArchiveDomain:
                    case AppConfigConst.eBiuroDomain:
                    case AppConfigConst.SodDomain:
                        // These keys read app settings, not the B2C configuration that the
                        // matching properties use.
                        value = ConfigurationManager.AppSettings[name];
                        value = this.FormatUrl(value);
                        break;
                    default:
                        value = ConfigurationManager.AppSettings[name];
                        break;
                }
            }
            catch
            {
                // Any failure, such as FormatUrl's ArgumentNullException when a domain key is
                // missing from app settings, turns the result into an empty string.
                value = string.Empty;
            }

            return value;
        }

        private string GetArchCompanyId()
        {
            string archCompanyId = string.Empty;

            try
            {
                // Any exception, including one caused by null company data, is swallowed and
                // leaves the result empty.
                archCompanyId = this._companyDataService.GetCompanyData().ArchCompanyId;
            }
            catch (Exception)
            {
            }

            return archCompanyId;
        }

        private string GetCompanyNip()
        {
            return this.GetEnvironmentIdByPos(this.GetArchCompanyId(), ArchCompanyIdPos.Nip);
        }

        private string GetCompanyEnvironmentId()
        {
            return this.GetEnvironmentIdByPos(this.GetArchCompanyId(), ArchCompanyIdPos.CompanyId);
        }

        private string GetOrganizationEnvironmentId()
        {
            return this.GetEnvironmentIdByPos(this.GetArchCompanyId(), ArchCompanyIdPos.OrganizationId);
        }

        private string GetEnvironmentIdByPos(string archCompanyId, ArchCompanyIdPos idPos)
        {
            // The id is valid only when it has exactly as many ';' parts as ArchCompanyIdPos has
            // names, currently three; otherwise every position yields an empty string. For o;c;n
            // the organization id is o, the company id is c and the NIP is n, while o;c yields
            // empty for all three. Empty parts still count, so o;;n gives an empty company id.
            if (string.IsNullOrEmpty(archCompanyId) || archCompanyId.Split(this.separator).Length != System.Enum.GetNames(typeof(ArchCompanyIdPos)).Length)
                return string.Empty;

            return archCompanyId.Split(this.separator)[(int)idPos];
        }

        private string FormatUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException(nameof(url), "Adres URL nie może być pusty.");
            }

            if (!url.StartsWith("https://", StringComparison.OrdinalIgnoreCase) &&
                !url.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                return $"https://{url}";
            }

            return url;
        }

        public bool IsCloudConnectionConfigurationSet()
        {
            // A failed parse leaves Guid.Empty, so an empty, malformed or missing id counts as
            // unset. Each of the two reads queries the company data service separately.
            Guid.TryParse(this.CompanyEnvironmentId, out Guid companyGuid);
            Guid.TryParse(this.OrganizationEnvironmentId, out Guid organizationGuid);

            return companyGuid != Guid.Empty && organizationGuid != Guid.Empty;
        }
    }
}
