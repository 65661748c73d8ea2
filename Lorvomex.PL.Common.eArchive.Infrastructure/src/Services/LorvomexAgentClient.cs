/*
 * Talks to the agent over plain HttpClient calls: CheckAgentStatus probes its status endpoint, and
 * ConfigureAgent posts a tenant connection request with a scoped bearer token. Both build the
 * address from the configured endpoint through GetRequestURL and create a fresh HttpClient per
 * call. Neither throws: every exception is caught, attached to the returned AgentResponse, marked
 * Failed and logged. ConfigureAgent also keeps the reply body in AdditionalMessage and turns any
 * JSON error body into a typed exception through HandleErrorType, so its catch block logs the
 * exception together with that captured text.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Logging;
using Newtonsoft.Json;
using PrilaDex.Common.Interfaces;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Exceptions;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces;
using Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Services
{
    /// <summary>
    /// Klasa odpowiedzialna za logikę polączeń z agentem
    /// </summary>
    public class LorvomexAgentClient : ILorvomexAgentClient
    {
        private readonly ICloudAgentConfigService _cloudAgentConfigService;
        private readonly ILoggerFacade _logger;
        private readonly IClientConfig _config;
        private readonly IAuthSessionManager _sessionManager;

        /// <summary>
        /// Both paths are appended directly to the configured base URL, so a base that ends in a
        /// slash produces a double slash.
        /// </summary>
        private const string ConnectEndpoint = "/api/ConnectToCloud";
        private const string StatusEndpoint = "/api/GetStatus";

        public LorvomexAgentClient(IClientConfig config, ICloudAgentConfigService cloudAgentConfigService, IAuthSessionManager sessionManager, ILoggerFacade logger)
        {
            _cloudAgentConfigService = cloudAgentConfigService;
            _logger = logger;
            _config = config;
            _sessionManager = sessionManager;
            
        }

        /// <summary>
        /// Metoda testująca połączenie z Agentem
        /// </summary>
        public async Task<AgentResponse> CheckAgentStatus()
        {
            AgentResponse response = new AgentResponse();
            try
            {
                // GetRequestURL runs inside the try, so a missing endpoint also ends as a Failed
                // response rather than an exception.
                using (HttpClient webClient = new HttpClient())
                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, GetRequestURL() + StatusEndpoint))
                {
                    HttpResponseMessage webResponse = await webClient.SendAsync(request);
                    // Stored before the status check so that a caller can inspect the reply even
                    // when EnsureSuccessStatusCode throws.
                    response.HttpResponse = webResponse;
                    webResponse.EnsureSuccessStatusCode();
                }
                response.ResponseStatus = Infrastructure.Interfaces.AgentResponseStatus.Success;
            }
            catch (Exception ex)
            {
                response.AttachException(ex);
                response.ResponseStatus = Infrastructure.Interfaces.AgentResponseStatus.Failed;
                // Only the exception type and message are logged, e.g. HttpRequestException :
                // followed by its text, with no additional block.
                LogMessage(ex.GetType().Name + " : " + ex.Message, Category.Exception, Priority.Medium);
            }
            return response;
        }

        /// <summary>
        /// Metoda konfigurująca połączenie
        /// </summary>
        public async Task<AgentResponse> ConfigureAgent(string tenantId)
        {
            AgentResponse response = new AgentResponse();
            try
            {
                // Validation failures throw inside the try, so they come back as a Failed response
                // just like a network error.
                if (string.IsNullOrWhiteSpace(tenantId))
                {
                    throw new ArgumentNullException("Tenant id is null");
                }

                // Autoryzacja
                string authScope = _config.AuthApiScope;

                if (string.IsNullOrWhiteSpace(authScope))
                {
                    throw new BadConfigurationException("Scope is not configured in app.config: LorvomexKSeF:Auth:Agent:TokenScope");
                }

                // The token is requested for the agent scope read from configuration.
                string authToken = await _sessionManager.GetTokenAsync(authScope, true);

                if (string.IsNullOrWhiteSpace(authToken))
                {
                    throw new ArgumentException("Bearer Token is null");
                }

                using (HttpClient webClient = new HttpClient())
                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetRequestURL() + ConnectEndpoint))
                {
                    request.Headers.Add("Authorization", "Bearer " + authToken);
                    // The tenant id is sent as a custom TenantId header; the request carries no
                    // body.
                    request.Headers.Add("TenantId", tenantId);
                    HttpResponseMessage httpResponse = await webClient.SendAsync(request);

                    response.HttpResponse = httpResponse;
                    // The request is reachable through the response's RequestMessage, so removing
                    // the header here keeps the bearer token out of the JSON serialization of the
                    // response below.
                    request.Headers.Remove("Authorization");

                    // zapisz do Additional message dodatkowe info o serializacji obietu HttpResponse - tylko gdyby w kolejnych linijkach na obiekcie HttpResponse -> Content doszło do wyjątku i żeby mieś pojęcie co w tj-sie
                    try
                    {
                        string serializedresult = JsonConvert.SerializeObject(httpResponse, Formatting.Indented);
                        response.AdditionalMessage = serializedresult;
                    }
                    catch (Exception)
                    {
                    }

                    // Przeczytaj content
                    string responseContent = await httpResponse.Content.ReadAsStringAsync();
                    
                    // Zapisz do Additiona Message do użycia np. w Logach.
                    if (string.IsNullOrWhiteSpace(responseContent))
                    {
                        // Either branch replaces the serialized response text, so that text
                        // survives only when reading the content throws.
                        response.AdditionalMessage = "<No HTTP content>";
                    }
                    else
                    {
                        response.AdditionalMessage = $"<HTTP content: [{responseContent}]>";

                        ErrorResponse errorResponse = null;

                        try
                        {
                            // A body that is not valid JSON for ErrorResponse leaves errorResponse
                            // null, and the body is then ignored.
                            errorResponse = JsonConvert.DeserializeObject<ErrorResponse>(responseContent);
                        }
                        catch
                        {
                            errorResponse = null;
                        }

                        // Any body that deserializes to a non-null ErrorResponse throws here
                        // whatever the HTTP status, so the status check below is reached only with
                        // an empty or unparsable body.
                        HandleErrorType(errorResponse);
                    }

                    // A non-success status throws HttpRequestException, which the catch turns into
                    // a Failed response.
                    httpResponse.EnsureSuccessStatusCode();
                }
                response.ResponseStatus = Infrastructure.Interfaces.AgentResponseStatus.Success;
            }
            catch (Exception ex)
            {
                response.AttachException(ex);
                response.ResponseStatus = Infrastructure.Interfaces.AgentResponseStatus.Failed;
                // The captured body or serialized response is logged together with the error, so
                // the agent's own reply shows in the log.
                LogMessage(ex.GetType().Name + " : " + ex.Message, response.AdditionalMessage, Category.Exception, Priority.Medium);
            }
            return response;
        }

        /// <summary>
        /// Obsługa wyników HttpResponse
        /// </summary>
        /// <param name="response"></param>
        protected void HandleErrorType(ErrorResponse response)
        {
            // Null means there was no parsable error body, so nothing is thrown; every non-null
            // response ends in an exception.
            if (response == null)
            {
                return;
            }
            // Example: Type UnauthorizedAccessException with Message Denied throws
            // UnauthorizedAccessException with text [Agent] Denied, while an unlisted Type throws
            // a plain Exception with the same text.
            string message = response.Message.Insert(0, "[Agent] ");
            switch (response.Type)
            {
                case "HttpRequestException":
                    throw new NetworkConnectionException(message);
                case "UnauthorizedAccessException":
                    throw new UnauthorizedAccessException(message);
                case "JsonReaderException":
                    throw new JsonReaderException(message);
                default:
                    throw new Exception(message);
            }
        }

        /// <summary>
        /// Właściwość zwracająca adres Agenta
        /// </summary>
        /// <returns></returns>
        protected string GetRequestURL()
        {
            // Both a failing configuration lookup and the blank check below are wrapped into one
            // BadEndpointException, which keeps the original exception as its inner exception.
            try
            {
                // Tutaj tylko dostęp do konfiga:
                string agentConfigEndpointUrl = _cloudAgentConfigService.GetApiEndpoint();
                
                if (string.IsNullOrWhiteSpace(agentConfigEndpointUrl) || agentConfigEndpointUrl.Length == 0)
                {
                    throw new ArgumentNullException("Target URL is null");
                }

                return agentConfigEndpointUrl;
            }
            catch (Exception ex)
            {
                throw new BadEndpointException("Endpoint is not configured", ex);
            }
        }

        protected void LogMessage(string message, string additionalMessage, Category category = Category.Info, Priority priority = Priority.Low)
        {
            string stringBuilder = "";
            if (!string.IsNullOrWhiteSpace(additionalMessage))
            {
                // Places the extra text between two dashed banner lines so that it stands apart
                // from the main message in the log.
                stringBuilder = "\n" + new string('-', 10) + " [Informacje dodatkowe:] " + new string('-', 10) + "\n"
                + additionalMessage.Trim() + "\n" + new string('-', 10) + " [Koniec informacji dodatkowych] " +
                new string('-', 10)
                ;

                // Braces become parentheses, so JSON such as {"a":1} is logged as ("a":1).
                stringBuilder = stringBuilder
                    .Replace('{', '(')
                    .Replace('}', ')')
                    ;
            }
            LogMessage(message + stringBuilder, category, priority);
        }

        protected void LogMessage(string message, Category category = Category.Info, Priority priority = Priority.Low)
        {
            // The runtime type name prefixes every entry; when no logger was injected, the call
            // does nothing.
            _logger?.Log($"{GetType().Name} : {message}", category, priority);
        }
    }
}
