/*
 * Turns cloud gateway event args into buffer DTOs, then either stores them through the buffer
 * repository or posts them as JSON to the gateway's events endpoint. Both public paths run the
 * same validation first: the args must be non-null and carry a DataId or a DataGuid, and a company
 * id must be set. The save path throws those errors on the caller's thread, while the send path
 * returns them as a faulted task. The endpoint is read from the agent config on every request and
 * falls back to localhost port 9000 when that read throws. One HttpClient with a JSON Accept
 * header serves every request of an instance.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Events;

namespace PrilaDex.Common.Application.Services
{
    public class CloudGatewayEventBufferService : ICloudGatewayEventBufferService
    {
        private readonly ICloudGatewayEventBufferRepository cloudGatewayEventBufferRepository;
        private readonly IArchCompanyIdProvider archCompanyIdProvider;
        private readonly ICloudAgentConfigService cloudAgentConfigService;
        /// <summary>
        /// Evaluated on every access rather than stored, so the next request after a config change
        /// uses the new endpoint.
        /// </summary>
        private Uri ApiEndpoint => GetApiEndpoint();
        private readonly HttpClient client = new HttpClient();

        public CloudGatewayEventBufferService(ICloudGatewayEventBufferRepository cloudGatewayEventBufferRepository, IArchCompanyIdProvider archCompanyIdProvider, ICloudAgentConfigService cloudAgentConfigService)
        {
            this.cloudGatewayEventBufferRepository = cloudGatewayEventBufferRepository;
            this.archCompanyIdProvider = archCompanyIdProvider;
            this.cloudAgentConfigService = cloudAgentConfigService;
            GetApiEndpoint();

            // Set once on the shared client, so every request sent through it asks for JSON.
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
        }

        private Uri GetApiEndpoint()
        {
            Uri cloudGatewayApiEndpoint;
            try
            {
                // The Uri constructor throws on a null or malformed string, and either failure
                // lands in the localhost fallback below.
                cloudGatewayApiEndpoint = new Uri(cloudAgentConfigService.GetApiEndpoint());
            }
            catch(Exception)
            {
                cloudGatewayApiEndpoint = new Uri("http://localhost:9000");
            }
            return cloudGatewayApiEndpoint ?? new Uri("http://localhost:9000");
        }

        /// <summary>
        /// Validation runs before Task.Run, so bad args or a missing company id throw synchronously
        /// here and are not folded into the returned task; only the repository call runs on the
        /// thread pool.
        /// </summary>
        public Task<CloudGatewayEventBufferDTO> SaveEventInBufferAsync(CloudGatewayEventArgs eventArgs)
        {
            ValidateCloudGatewayEventArgs(eventArgs);
            ValidateLorvomexCloudConnection();
            var eventDTO = ConvertEventArgToDTO(eventArgs);
            return Task.Run(() =>
            {
                return cloudGatewayEventBufferRepository.SaveEventToBuffer(eventDTO);
            });
        }

        /// <summary>
        /// SaveDate is the local time of conversion, not of the original event. CompanyId uses
        /// null-conditional access, but both callers have already rejected a null company id.
        /// </summary>
        private CloudGatewayEventBufferDTO ConvertEventArgToDTO(CloudGatewayEventArgs eventArgs)
        {
            return new CloudGatewayEventBufferDTO
            {
                Id = eventArgs.Id,
                DataName = eventArgs.DataName,
                EventDestination = eventArgs.EventDestination,
                OperationType = eventArgs.OperationType,
                SaveDate = DateTime.Now,
                DataGuid = eventArgs.DataGuid,
                DataId = eventArgs.DataId,
                CompanyId = archCompanyIdProvider?.ArchCompanyId?.CompanyId,
            };
        }

        /// <summary>
        /// Task.Run with an async delegate unwraps to the inner task, so the returned task
        /// completes when the HTTP response arrives and faults on transport errors. The response
        /// status is not checked, so a non-success code still completes normally.
        /// </summary>
        public Task SendEventToCloudGatewayAsync(CloudGatewayEventArgs eventArgs)
        {
            try
            {
                ValidateCloudGatewayEventArgs(eventArgs);
                ValidateLorvomexCloudConnection();
                var eventDTO = ConvertEventArgToDTO(eventArgs);
                var request = PrepareRequest(eventDTO);
                return Task.Run(() =>
                {
                    return SendRequest(request);
                });
            }
            catch (Exception e)
            {
                // Validation and request-building failures are not rethrown; the caller gets a
                // task that has already faulted with the exception.
                return Task.FromException(e);
            }
        }

        /// <summary>
        /// Returns false for null, empty or whitespace names, and when no company id is set, which
        /// is the same condition under which ValidateLorvomexCloudConnection throws.
        /// </summary>
        public bool CanSendEvent(string dataName)
        {
            if (string.IsNullOrWhiteSpace(dataName))
            {
                return false;
            }
            if (archCompanyIdProvider.ArchCompanyId?.CompanyId == null)
            {
                return false;
            }
            return true;
        }

        private HttpRequestMessage PrepareRequest(CloudGatewayEventBufferDTO eventDTO)
        {
            var endpoint = new UriBuilder(ApiEndpoint);
            endpoint.Path = @"\api\events";
            return new HttpRequestMessage
            {
                RequestUri = endpoint.Uri,
                Method = HttpMethod.Post,
                Content = new StringContent(JsonConvert.SerializeObject(eventDTO), Encoding.UTF8, "application/json")
            };
        }

        private async Task<HttpResponseMessage> SendRequest(HttpRequestMessage request)
        {
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context. The response is handed back undisposed inside the caller's task.
            return await client.SendAsync(request).ConfigureAwait(false);
        }

        private void ValidateCloudGatewayEventArgs(CloudGatewayEventArgs eventArgs)
        {
            // At least one identifier is required; having both DataId and DataGuid set is also
            // accepted.
            if ((eventArgs == null) ||
                (!eventArgs.DataId.HasValue && !eventArgs.DataGuid.HasValue))
            {
                throw new CloudGatewayEventArgsException();
            }
        }

        private void ValidateLorvomexCloudConnection()
        {
            if (archCompanyIdProvider.ArchCompanyId?.CompanyId == null)
            {
                throw new LorvomexKSeFConfigurationMissingException();
            }
        }
    }
}
