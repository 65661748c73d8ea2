/*
 * Settings a client reads: an HttpClient with base Uri and request path, a temp folder, module and
 * environment ids, authentication values, service domains and the DTO version. GetParam reads
 * further values by name. IsCloudConnectionConfigurationSet gives a yes-or-no answer on cloud
 * setup.
 */
using System;
using System.Net.Http;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IClientConfig
    {
        HttpClient HttpClient { get; }
        Uri Uri { get; }
        string RequestUri { get; }

        string TempFilesPath { get;}

        string ProductNameWithLine { get;}

        string ModuleCode { get; }
        string CompanyEnvironmentId { get; }

        string OrganizationEnvironmentId { get; }

        string AuthDomain { get; }
        string AuthTenantName { get; }

        string AuthClientId { get;}

        string AuthApiScope { get; }

        string PolicySignUpSignIn { get; }


        string GetParam(string name);

        string LogRequest {get;}

        string eArchiveDomain { get;}

        string SendInvoiceDTOVersion { get; }

        string SodDomain { get;}

        string SodAuthApiScope { get; }

        string CloudDeclarationBaseUrl { get; }

        string EBiuroDomain { get; }
        bool IsCloudConnectionConfigurationSet();
    }
}
