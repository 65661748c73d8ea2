/*
 * Sends authenticated REST calls to the eBiuro vindication API and wraps each HTTP outcome in an
 * eBiuroResponse. Both public methods follow the same path: they fetch a token from the session
 * manager, build a bearer header with GetHeaders, fill the URL from the configured domain and
 * company environment id, send through the HTTP request manager, and then map the reply. A 401
 * logs the session out and yields an UNAUTHORIZED error. A success status deserializes the body
 * into the data type, and any other status yields an EMPTY_RESPONSE error. A null reply from the
 * request manager is passed back as null.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.Infrastructure.GraphQL.Models;
using Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces;
using Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models;
using Lorvomex.PL.Common.eArchive.Infrastructure.Resources;
using Lorvomex.PL.Common.eArchive.Infrastructure.Tools;
using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;
using Lorvomex.PL.Common.eArchive.DrasaBex.Interfaces;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.RestApi
{
    /// <summary>
    /// Obiekt wrappera umożliwiający konfigurację oraz zestandaryzowane wykonywanie zapytań REST API
    /// </summary>
    public class SimpleRestApiClient : IRestApiClient
    {
        /// <summary>
        /// Performs the actual HTTP calls; this client only builds the URL, body and headers and
        /// interprets the returned message.
        /// </summary>
        private readonly IHttpRequestManager _httpRequestManager;
        private readonly IClientConfig _clientConfig;
        private readonly ISerializer _serializer;
        private readonly IAuthSessionManager _sessionManager;

        public SimpleRestApiClient(IHttpRequestManager httpRequestManager, IClientConfig clientConfig, IAuthSessionManager sessionManager)
        {
            _httpRequestManager = httpRequestManager;
            _clientConfig = clientConfig;
            // The serializer is fixed to Newtonsoft JSON here rather than injected; its Content
            // value is the media type of every request body, and it parses every reply.
            _serializer = SerializerFactory.GetSerializer(SerializerType.NewtonsoftJson);
            _sessionManager = sessionManager;
        }

        
        /// <summary>
        /// Wykonuje zapytanie POST i przekształca wynik do naszego formatu
        /// </summary>
        /// <typeparam name="TDTOin"></typeparam>
        /// <typeparam name="TDTOout"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async Task<eBiuroResponse<TDTOout>> ExecutePostPreVindicationAsync<TDTOin, TDTOout>(IRestApiRequest<TDTOin> obj)
        {
            // obj.Query is sent as the body unchanged, so it must already be serialized text in
            // the serializer's media type.
            var content = new StringContent(obj.Query, Encoding.UTF8, _serializer.Content);

            // ### NAGLOWKI #### // 
            var token =  await _sessionManager.GetTokenAsync(false);
            // The request is passed but not read; the id always comes from the client
            // configuration.
            var withEnvId = GetEnvironmentId(obj);
            // Throws before any request is sent when the token is null or empty, so this method
            // then fails with an exception instead of returning an error response.
            var headers = GetHeaders(token);

            // ### URL Z INFORMACJINI O DOMENIE różnej w zależności od instacji eBiura
            var requestUrl = string.Format(obj.RequestQuery, _clientConfig.EBiuroDomain, withEnvId);
            // obj.RequestQuery is a format template in which {0} receives the eBiuro domain and
            // {1} the environment id; a template using {2} or higher would throw FormatException.
            var response =
                await _httpRequestManager.SendPostRequestAsync(null,
                    requestUrl, content,
                    _serializer, headers);

            // Stays null when the request manager returns no message, and callers then receive
            // null.
            eBiuroResponse<TDTOout> response_class = null;
            if (response != null)
            {
                // 401 logs the session out and is mapped to the UNAUTHORIZED code that callers use
                // to mark the session unauthenticated.
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    await _sessionManager.LogoutAsync(true);

                    response_class = new eBiuroResponse<TDTOout>();
                    response_class.AddError(ErrorCode.UNAUTHORIZED, ResourceMessages.ERROR_AUTH_EARCHIVE);
                }
                else
                {
                    // The body is read before the status check because both the success branch and
                    // the failure branch need it.
                    var result = await response.Content.ReadAsStringAsync();

                    if (response.IsSuccessStatusCode)
                    {
                        response_class = new eBiuroResponse<TDTOout>();

                        // parujemy odpowieiź serwera do typu responsu (TDTOout)
                        response_class.Data = _serializer.Deserialize<TDTOout>(result);
                        // RawResponse keeps the unparsed body text alongside Data.
                        response_class.RawResponse = await response.Content.ReadAsStringAsync();
                    }
                    else
                    {
                        response_class = new eBiuroResponse<TDTOout>();
                        // The general error carries the numeric status and reason phrase, e.g. a
                        // 400 reply ends with (Kod odpowiedzi: 400 - Bad Request).
                        response_class.AddError(ErrorCode.EMPTY_RESPONSE, $"{ResourceMessages.ERROR_EMPTY_RESPONSE} (Kod odpowiedzi: {(int)response.StatusCode} - {response.ReasonPhrase})");
                        try
                        {
                            // Each parsed entry adds one more EMPTY_RESPONSE error as
                            // property_path: message, so a body with two field errors yields three
                            // errors in total; a null parse result throws inside the try and is
                            // swallowed like any other failure.
                            foreach (var error in _serializer.Deserialize<List<VindicationDocumentMessageResponse>>(result))
                            {
                                response_class.AddError(ErrorCode.EMPTY_RESPONSE, $"{error.property_path}: {error.message}");
                            }
                        }
                        catch
                        {
                            // If the error body cannot be parsed as a list of field errors, only
                            // the general error is returned.
                        }

                        response_class.RawResponse = await response.Content.ReadAsStringAsync();
                    }
                }

            }

            return response_class;
        }
        
        /// <summary>
        /// Reads the vindication status of one document with a PUT and an empty body to
        /// {domain}/v2/company/{environment id}/vindication/{guid}/status; unlike the POST method,
        /// it does not parse field errors from a failed reply.
        /// </summary>
        public async Task<eBiuroResponse<TDTOout>> ExecuteGetVindicationStatusAsync<TDTOout>(Guid documentGuid)
        {
            var content = new StringContent("", Encoding.UTF8, _serializer.Content);

            // ### NAGLOWKI #### // 
            var token = await _sessionManager.GetTokenAsync(false);
            // Null is passed because the environment id is read from configuration regardless of
            // the argument.
            var withEnvId = GetEnvironmentId(null);
            var headers = GetHeaders(token);

            // ### URL Z INFORMACJINI O DOMENIE różnej w zależności od instacji eBiura
            var requestUrl = string.Format("{0}/v2/company/{1}/vindication/{2}/status", _clientConfig.EBiuroDomain, withEnvId, documentGuid);

            var response =
                await _httpRequestManager.SendPutRequestAsync(null,
                    requestUrl, content,
                    _serializer, headers);

            eBiuroResponse<TDTOout> response_class = null;
            if (response != null)
            {
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    // A 401 logs the session out before the error is returned.
                    await _sessionManager.LogoutAsync(true);

                    response_class = new eBiuroResponse<TDTOout>();
                    response_class.AddError(ErrorCode.UNAUTHORIZED, ResourceMessages.ERROR_AUTH_EARCHIVE);
                }
                else if (response.IsSuccessStatusCode)
                {
                    response_class = new eBiuroResponse<TDTOout>();

                    // parujemy odpowieiź serwera do typu responsu (TDTOout)
                    var result = await response.Content.ReadAsStringAsync();
                    response_class.Data = _serializer.Deserialize<TDTOout>(result);
                    response_class.RawResponse = await response.Content.ReadAsStringAsync();
                }
                else
                {
                    response_class = new eBiuroResponse<TDTOout>();
                    response_class.AddError(ErrorCode.EMPTY_RESPONSE,
                        $"{ResourceMessages.ERROR_EMPTY_RESPONSE} (Kod odpowiedzi: {(int)response.StatusCode} - {response.ReasonPhrase})");
                }
            }

            return response_class;
        }

        /// <summary>
        /// Pobranie headerów z tokenem
        /// </summary>
        private Dictionary<string, string> GetHeaders(string token)
        {
            // A null or empty token throws a plain Exception with the missing-token message; both
            // public methods call this after GetTokenAsync, so the failure escapes to their
            // callers.
            if (string.IsNullOrEmpty(token))
            {
                throw new Exception(ResourceMessages.ERROR_AUTH_MISSING_TOKEN);
            }

            // A new dictionary is built on each call and holds only the bearer header, e.g. token
            // abc becomes Bearer abc.
            return new Dictionary<string, string>
            {
                { "Authorization", "Bearer " + token }
            };
        }

        /// <summary>
        /// The argument is not read; every call returns the configured CompanyEnvironmentId, which
        /// depends on the currently selected company.
        /// </summary>
        private string GetEnvironmentId(object request)
        {
            // identyfikator uwarunkowany wyborem bieżącej firmy
            return _clientConfig.CompanyEnvironmentId;
        }
    }
}
