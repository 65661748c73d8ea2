/*
 * Client for a cloud REST service whose domain, auth scope and company and tenant ids come from
 * IClientConfig. Each call builds an https URL from the configured domain, a version segment and
 * id query parameters, gets a bearer token from IAuthSessionManager and sends the request on a new
 * HttpClient. Successful responses become SodCloudDocumentDTO sequences, URI lists, document
 * strings or true. Failed responses are logged through the Prism logger and reach the caller as
 * SodResponseException. Configuration and token errors are raised before any request is sent.
 */
using AutoMapper;
using Newtonsoft.Json;
using PrilaDex.App.Interfaces;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.DTOs;
using Lorvomex.PL.Common.eArchive.DTO.Models;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models;
using Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models.Sod;
using Lorvomex.PL.Common.eArchive.Infrastructure.Resources;
using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;
using Lorvomex.PL.Common.eArchive.DrasaBex.Interfaces;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.RestApi
{
    public class SodCloudRestApiClient : ISodCloudApiClient
    {
        /// <summary>
        /// Read again on every call, so a changed domain, scope or id takes effect on the next
        /// request.
        /// </summary>
        private readonly IClientConfig _clientConfig;
        /// <summary>
        /// Created in the constructor; its Content value is the media type of every POST body this
        /// class sends.
        /// </summary>
        private readonly ISerializer _serializer;
        private readonly IAuthSessionManager _sessionManager;
        private readonly Microsoft.Practices.Prism.Logging.ILoggerFacade _logger;
        private readonly IApplicationInfo _applicationInfo;
        private const string GETLISTWITHMETADATA = "/DocumentRead/ListWithMetadata";

        /// <summary>
        /// Prefix of every request URL; a null or empty domain throws BadConfigurationException
        /// naming the SodCloud:Domain key, so no request is sent.
        /// </summary>
        private string GetAddressApiFromConfigFile()
        {
            var domain = _clientConfig.SodDomain;
            if (string.IsNullOrEmpty(domain))
            {
                throw new BadConfigurationException(string.Format(ResourceMessages.ERROR_CONFIG_MISSING, "SodCloud:Domain"));
            }
            return domain;
        }

        /// <summary>
        /// TryParse's result is ignored: null or malformed text leaves Guid.Empty in the out value,
        /// and that value goes into the query instead of an exception being thrown here.
        /// </summary>
        private Guid GetCompanyId()
        {
            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out Guid result);

            return result;
        }

        /// <summary>
        /// Same parsing as GetCompanyId, applied to OrganizationEnvironmentId.
        /// </summary>
        private Guid GetTenantId()
        {
            Guid.TryParse(_clientConfig.OrganizationEnvironmentId, out Guid result);

            return result;
        }

        /// <summary>
        /// Missing scope throws BadConfigurationException and an empty token throws
        /// UnauthorizedException; every caller awaits this before its try block, so both reach the
        /// caller unwrapped.
        /// </summary>
        private async Task<string> GetTokenAsync()
        {
            var sodauthApiUri = _clientConfig.SodAuthApiScope;

            if (string.IsNullOrEmpty(sodauthApiUri))
            {
                throw new BadConfigurationException(string.Format(ResourceMessages.ERROR_CONFIG_MISSING, "SodCloud:Auth:ApiScope"));
            }

            string token = await _sessionManager.GetTokenAsync(sodauthApiUri, true);

            if (string.IsNullOrEmpty(token))
                throw new UnauthorizedException(ResourceMessages.ERROR_AUTH_MISSING_TOKEN);

            return token;
        }

        /// <summary>
        /// DateTimeOffset takes a zero offset for Utc values and the machine's local offset for
        /// Local or Unspecified ones, so a local time at UTC+1 ends in +01:00 and a UTC time ends
        /// in +00:00, after seven fraction digits.
        /// </summary>
        private static string ConvertDateTimeToString(DateTime dateTime)
        {
            var dateTimeOffset = new DateTimeOffset(dateTime);

            return dateTimeOffset.ToString("yyyy-MM-ddTHH:mm:ss.fffffffK");
        }

        /// <summary>
        /// Deserialization runs at once, but Select is lazy: new Guid(kvp.Key) runs only when the
        /// caller enumerates, so a non-Guid key throws FormatException there, outside the caller's
        /// try. A JSON null body makes Deserialize return null and Select throw
        /// ArgumentNullException.
        /// </summary>
        private IEnumerable<SodCloudDocumentDTO> ConvertJsonToSodCloudDocumentDTOList(string data)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, Document>>(data)
                .Select(kvp => new SodCloudDocumentDTO
                {
                    IdDokumentu = new Guid(kvp.Key),
                    Status = kvp.Value.Status,
                    TypDokumentu = kvp.Value.TypDokumentu,
                    Numer = kvp.Value.Numer,
                    PelnaNazwa = kvp.Value.PelnaNazwa,
                    Nip = kvp.Value.Nip,
                    DataWystawienia = kvp.Value.DataWystawienia,
                    DataDostawy = kvp.Value.DataDostawy,
                    DataWplywu = kvp.Value.DataWplywu,
                    WartoscNetto = kvp.Value.WartoscNetto,
                    KwotaBrutto = kvp.Value.KwotaBrutto,
                    KwotaVat = kvp.Value.KwotaVat,
                    Waluta = kvp.Value.Waluta,
                    Opis = kvp.Value.Opis,
                    Uwagi = kvp.Value.Uwagi
                });
        }

        /// <summary>
        /// With GETLISTWITHMETADATA and the default version 1 this yields
        /// {domain}/v1/DocumentRead/ListWithMetadata.
        /// </summary>
        private string GetBaseUrl(string endpoint, int version = 1)
        {
            var addressAPI = this.GetAddressApiFromConfigFile();
            return $"{addressAPI}/v{version}{endpoint}";
        }

        private string GetRequestUriForGetListWithMetadata(string baseUrl, DateTime from, DateTime to, string target)
        {
            // UriBuilder reads a domain without a scheme as http; the next lines force https and
            // set Port to -1 so no explicit port appears in the result.
            var builder = new UriBuilder(baseUrl);
            builder.Scheme = "https";
            builder.Port = -1;

            // ParseQueryString keeps any parameters already in the URL, and its ToString
            // URL-encodes values, so the plus sign and colons in the formatted dates are sent
            // escaped.
            var query = HttpUtility.ParseQueryString(builder.Query);
            query["companyId"] = this.GetCompanyId().ToString();
            query["tenantId"] = this.GetTenantId().ToString();
            query["from"] = ConvertDateTimeToString(from);
            query["to"] = ConvertDateTimeToString(to);
            query["target"] = target;
            builder.Query = query.ToString();

            return builder.ToString();
        }

        /// <summary>
        /// The ListUri endpoint is fixed at v1 and takes only companyId and tenantId in the query.
        /// </summary>
        private string PrepareGetDocumentListUriQuery()
        {
            var builder = new UriBuilder($"{GetAddressApiFromConfigFile()}/v1/DocumentRead/ListUri");
            builder.Scheme = "https";
            builder.Port = -1;

            var query = HttpUtility.ParseQueryString(builder.Query);
            query["companyId"] = GetCompanyId().ToString();
            query["tenantId"] = GetTenantId().ToString();
            builder.Query = query.ToString();

            return builder.ToString();
        }

        /// <summary>
        /// The write endpoint is fixed at v3 and built the same way as the ListUri URL.
        /// </summary>
        private string PrepareSetTargetStatusByIdListV3Query()
        {

            var builder = new UriBuilder($"{GetAddressApiFromConfigFile()}/v3/DocumentWrite/SetTargetStatusByIdList");
            builder.Scheme = "https";
            builder.Port = -1;

            var query = HttpUtility.ParseQueryString(builder.Query);
            query["companyId"] = GetCompanyId().ToString();
            query["tenantId"] = GetTenantId().ToString();
            builder.Query = query.ToString();

            return builder.ToString();
        }

        /// <summary>
        /// This endpoint uses the parameter names symfTenantId and symfCompanyId, with a fixed
        /// queueName added.
        /// </summary>
        private string PrepareSendEventQuery()
        {
            var builder = new UriBuilder($"{GetAddressApiFromConfigFile()}/v1/SendEvent");
            builder.Scheme = "https";
            builder.Port = -1;

            var query = HttpUtility.ParseQueryString(builder.Query);
            query["symfTenantId"] = GetTenantId().ToString();
            query["symfCompanyId"] = GetCompanyId().ToString();
            query["queueName"] = "lorvomex-obieg-dokumentow";
            builder.Query = query.ToString();

            return builder.ToString();
        }

        /// <summary>
        /// Checks only that the session manager's one-argument GetTokenAsync returns a non-empty
        /// token; nothing is sent to the service.
        /// </summary>
        public async Task<bool> IsAuthenticatedAsync()
        {
            var result = await _sessionManager.GetTokenAsync(false);

            if (string.IsNullOrEmpty(result))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The serializer is taken from SerializerFactory as NewtonsoftJson rather than from a
        /// constructor parameter.
        /// </summary>
        public SodCloudRestApiClient(IClientConfig clientConfig, IAuthSessionManager sessionManager, Microsoft.Practices.Prism.Logging.ILoggerFacade logger, IApplicationInfo applicationInfo)
        {
            _clientConfig = clientConfig;
            _serializer = SerializerFactory.GetSerializer(SerializerType.NewtonsoftJson);
            _sessionManager = sessionManager;
            _logger = logger;
            _applicationInfo = applicationInfo;
        }

        /// <summary>
        /// The URL is built first, so a config error fails before the token lookup, and the token
        /// is fetched before the GET. A non-success status is logged and its SodResponseException
        /// is caught by the catch below and wrapped again, so the caller gets that message plus a
        /// newline. Transport errors keep their inner message after the newline.
        /// </summary>
        public async Task<IEnumerable<SodCloudDocumentDTO>> GetDocumentListWithMetadataAsync(DateTime from, DateTime to, string target)
        {
            var baseUrl = this.GetBaseUrl(GETLISTWITHMETADATA);

            var requestUriWithParams = this.GetRequestUriForGetListWithMetadata(baseUrl, from, to, target);

            var token = await GetTokenAsync();

            // A new HttpClient is made for each call and disposed when the using block ends; the
            // Authorization header set on it applies only to this request.
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                try
                {
                    var response = await client.GetAsync(requestUriWithParams);

                    if (response.IsSuccessStatusCode)
                    {
                        var data = await response.Content.ReadAsStringAsync();

                        // The returned sequence is lazy, but the body is already read into data,
                        // so it can be enumerated after the client is disposed.
                        return ConvertJsonToSodCloudDocumentDTOList(data);
                    }

                    _logger.Log($"{ResourceMessages.ERROR_SOD_GET_DOCUMENT_LIST} {response.ReasonPhrase} {response.RequestMessage.RequestUri}", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                    throw new SodResponseException(ResourceMessages.ERROR_SOD_GET_DOCUMENT_LIST);
                }
                catch (Exception e)
                {
                    var innerExceptionMessage = e.InnerException != null ? e.InnerException.Message : "";
                    throw new SodResponseException(e.Message + "\n" + innerExceptionMessage);
                }
            }
        }

        public async Task<IEnumerable<Uri>> GetDocumentListUriAsync(IEnumerable<Guid> documentIds)
        {
            var requestUri = this.PrepareGetDocumentListUriQuery();

            // ToList enumerates the ids once for the body, which also carries the application's
            // ModuleCode.
            var requestDTO = new GetDocumentListUriRequestBodyDto(documentIds.ToList(), _applicationInfo.ModuleCode);
            var serializedDTO = _serializer.Serialize(requestDTO);
            var content = new StringContent(serializedDTO, Encoding.UTF8, _serializer.Content);

            var token = await GetTokenAsync();

            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                try
                {
                    var response = await client.PostAsync(requestUri, content);

                    if (response.IsSuccessStatusCode)
                    {
                        var data = await response.Content.ReadAsStringAsync();

                        // The body must be a JSON array that deserializes to Uri values.
                        return _serializer.Deserialize<IEnumerable<Uri>>(data);
                    }

                    // string.Join enumerates documentIds a second time to list the requested ids
                    // in the log.
                    _logger.Log($"{ResourceMessages.ERROR_SOD_GET_DOCUMENT} ({string.Join(",", documentIds)}) {response.ReasonPhrase} {response.RequestMessage.RequestUri}",
                                Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                    throw new SodResponseException(ResourceMessages.ERROR_SOD_GET_DOCUMENT);
                }
                catch (Exception e)
                {
                    var innerMessage = e.InnerException != null ? e.InnerException.Message : "";
                    throw new SodResponseException(e.Message + "\n" + innerMessage);
                }
            }
        }

        /// <summary>
        /// Starts every download at once on one shared HttpClient and gathers results in completion
        /// order, not input order. No Authorization header is set. Non-success responses give null
        /// and are skipped, so the result can be shorter than the input; empty input returns an
        /// empty list with no requests. An exception from a download propagates at its await and
        /// ends the loop while the other tasks keep running.
        /// </summary>
        public async Task<IEnumerable<string>> GetDocumentAsync(IEnumerable<Uri> documentUris)
        {
            var documents = new List<string>();
            var client = new HttpClient();

            // Select is lazy; the ToList on the next line is what starts the requests.
            IEnumerable<Task<string>> downloadTasksQuery = documentUris.Select(url => ProcessUrlAsync(url, client));
            List<Task<string>> downloadTasks = downloadTasksQuery.ToList();

            while (downloadTasks.Any())
            {
                // WhenAny returns the finished task itself; removing it stops it being picked
                // again, and the loop ends once the list is empty.
                Task<string> firstFinishedTask = await Task.WhenAny(downloadTasks);
                downloadTasks.Remove(firstFinishedTask);

                // The task has already completed, so this returns its string at once or rethrows
                // the exception it ended with.
                string result = await firstFinishedTask;

                if (result != null)
                {
                    documents.Add(result);
                }
            }

            return documents;
        }

        /// <summary>
        /// Returns the body on success; on a non-success status it logs and returns null so one
        /// failed URI does not stop the others, while transport errors become SodResponseException.
        /// </summary>
        private async Task<string> ProcessUrlAsync(Uri url, HttpClient client)
        {
            try
            {
                var response = await client.GetAsync(url);

                if (response.IsSuccessStatusCode)
                {
                    var documentKDIF = await response.Content.ReadAsStringAsync();

                    return documentKDIF;
                }

                _logger.Log($"{ResourceMessages.ERROR_SOD_GET_DOCUMENT} {response.ReasonPhrase} {response.RequestMessage.RequestUri}",
                            Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                return null;
            }
            catch (Exception ex)
            {
                var innerMessage = ex.InnerException != null ? ex.InnerException.Message : "";
                throw new SodResponseException(ex.Message + "\n" + innerMessage);
            }
        }

        /// <summary>
        /// Returns true only for a success status; any other status is logged with the document
        /// list and Visibility and then thrown, so the method never returns false.
        /// </summary>
        public async Task<bool> SetTargetStatusByIdListV3Async(SetTargetStatusForDocumentsByListDtoV3 sodSetTargetStatusForDocumentsByList)
        {
            var requestUri = this.PrepareSetTargetStatusByIdListV3Query();

            var serializedData = this._serializer.Serialize(sodSetTargetStatusForDocumentsByList);
            var content = new StringContent(serializedData, Encoding.UTF8, _serializer.Content);

            var token = await GetTokenAsync();

            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                try
                {
                    var response = await client.PostAsync(requestUri, content);

                    if (response.IsSuccessStatusCode)
                    {
                        return true;
                    }

                    // The document list is logged through its ToString result.
                    this._logger.Log($"{ResourceMessages.ERROR_SOD_MARK_DOCUMENT} ({string.Join(",", new string[] { sodSetTargetStatusForDocumentsByList.SodDocumentsList.ToString() })}) {sodSetTargetStatusForDocumentsByList.Visibility} {response.ReasonPhrase} {response.RequestMessage.RequestUri}",
                                    Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                    throw new SodResponseException(ResourceMessages.ERROR_SOD_MARK_DOCUMENT);
                }
                catch (Exception e)
                {
                    var innerExceptionMessage = e.InnerException != null ? e.InnerException.Message : "";
                    throw new SodResponseException(e.Message + "\n" + innerExceptionMessage);
                }
            }
        }

        /// <summary>
        /// Mutates the caller's event before serializing it, setting Source to
        /// /handel/{tenantId}/{companyId} and copying both ids. PrepareSendEventQuery reads the
        /// same config again for the query parameters.
        /// </summary>
        public async Task<bool> SendEventToCloud(Common.eArchive.DTO.Models.LorvomexCloudEvent lorvomexCloudEventDTO)
        {
            var tenantId = GetTenantId();
            var companyId = GetCompanyId();
            lorvomexCloudEventDTO.Source = $"/handel/{tenantId}/{companyId}";
            lorvomexCloudEventDTO.LorvomexCompanyId = companyId;
            lorvomexCloudEventDTO.LorvomexTenantId = tenantId;

            var requestUri = this.PrepareSendEventQuery();

            var serializedData = _serializer.Serialize(lorvomexCloudEventDTO);
            var content = new StringContent(serializedData, Encoding.UTF8, _serializer.Content);

            var token = await GetTokenAsync();

            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                try
                {
                    var response = await client.PostAsync(requestUri, content);

                    if (response.IsSuccessStatusCode)
                    {
                        response.Content.ReadAsStringAsync();
                        return true;
                    }

                    this._logger.Log($"{ResourceMessages.ERROR_SEND_EVENT_UNSUCCESSFULL} {response.ReasonPhrase} {response.RequestMessage.RequestUri}",
                                    Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                    // The reason phrase is added to the message, and the catch below then wraps
                    // this exception again.
                    throw new SodResponseException(ResourceMessages.ERROR_SEND_EVENT_UNSUCCESSFULL + " " + response.ReasonPhrase);
                }
                catch (Exception e)
                {
                    var innerExceptionMessage = e.InnerException != null ? e.InnerException.Message : "";
                    throw new SodResponseException(e.Message + "\n" + innerExceptionMessage);
                }
            }
        }

        /// <summary>
        /// Unlike IsAuthenticatedAsync, this makes no token lookup and returns the session
        /// manager's logged-in state directly.
        /// </summary>
        public async Task<bool> IsUserLoggedInAsync()
        {
            return await _sessionManager.IsLoggedAsync();
        }
    }
}
