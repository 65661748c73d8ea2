/*
 * Offers vindication operations to the host application on top of the REST client: it sends a
 * document batch for vindication and reads a document's status. Each operation first checks
 * synchronously that the session has a token, then delegates to IRestApiClient and translates its
 * eBiuroResponse into an ILorvomexCloudResult. GetErrorMessage flattens the errors into one text,
 * an UNAUTHORIZED code marks the result unauthenticated, and a reply missing its key field counts
 * as an empty response. Validation details found under an error's data extension are expanded
 * through a lazily created converter that shares the client's Newtonsoft serializer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.PL.Common.eArchive.API.Vindication.Models;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.Infrastructure.GraphQL.Models;
using Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces;
using Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models;
using Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models.RestApiRequests;
using Lorvomex.PL.Common.eArchive.Infrastructure.Resources;
using Lorvomex.PL.Common.eArchive.Infrastructure.Tools;
using Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Requests.Queries;
using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;
using Lorvomex.PL.Common.eArchive.DrasaBex.Interfaces;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Services
{
    public class eBiuroCloudClient : IeBiuroCloudClient
    {
        private readonly IAuthSessionManager _sessionManager;
        private readonly IRestApiClient _restApiClient;
        private readonly ISerializer _serializer;
        /// <summary>
        /// Created on first use by GetDtoValidationErrorConverter and reused after that.
        /// </summary>
        private DtoDetailsValidationErrorConverter dtoValidationErrorConverter ;
        /// <summary>
        /// Key of the error extension that holds DTO validation details as a map from field path to
        /// messages.
        /// </summary>
        private const string DataKeyName = "data";

        public eBiuroCloudClient(IAuthSessionManager sessionManager, IRestApiClient restApiClient)
        {
            _sessionManager = sessionManager;
            _restApiClient = restApiClient;
            
            _serializer = SerializerFactory.GetSerializer(SerializerType.NewtonsoftJson);
        }

        // ### Wyszukiwania ### // 
        public async Task<ILorvomexCloudResult<VindicationGetStatusResponse>> GetVindicationStatus(Guid documentGuid)
        {
            var result = new LorvomexCloudResult<VindicationGetStatusResponse>();
            // Blocks on the token task; without a token, the new result is returned with neither
            // an error nor a value, and no request is sent.
            if (!string.IsNullOrEmpty(_sessionManager.GetTokenAsync(false).Result))
            {
                eBiuroResponse<VindicationGetStatusResponse> response =
                    await _restApiClient.ExecuteGetVindicationStatusAsync<VindicationGetStatusResponse>(documentGuid);

                // With SimpleRestApiClient, a 401 arrives here as an UNAUTHORIZED error after the
                // session has already been logged out.
                if (response.IsError())
                {
                    // wywal błędyń by doszły do aplikacji macierzystej
                    var errorMessage = GetErrorMessage(response.Errors);
                    result.AddError(errorMessage);
                    // The unauthenticated flag is set on top of the combined message; the
                    // exception message is used only when no error text could be built.
                    if (response.IsValid() && response.IsErrorCode(ErrorCode.UNAUTHORIZED))
                    {
                        result.SetUnauthenticated();
                    }
                    else if (string.IsNullOrEmpty(errorMessage))
                    {
                        result.AddError(response.GetExceptionMessage());
                    }

                    return result;
                }

                // A reply without a status value is treated as empty even though the call itself
                // succeeded.
                if (string.IsNullOrEmpty(response?.Data?.status))
                {
                    result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                    return result;
                }

                result.SetResult(response?.Data);
            }

            return result;
        }

        // ### Operacje na wysyłkach ### //
        /// <summary>
        /// Wysyłka dokumentów do windykacji
        /// </summary>
        public async Task<ILorvomexCloudResult<VindicationDocumentResponse>> SendInvoicesToVindication(List<VindicationDocument> vindicationDocuments,
            VindicationContractor vindicationContractor)
        {
            var result = new LorvomexCloudResult<VindicationDocumentResponse>();
            if (!string.IsNullOrEmpty(_sessionManager.GetTokenAsync(false).Result))
            {
                //request
                var sendRequest = new SendVindicationQuery(new VindicationSendRequestDTO()
                {
                    source = "LORVOMEX_HM",
                    documents = vindicationDocuments,
                    contractor = vindicationContractor
                });
                // The query object supplies the Query body text and the RequestQuery URL template
                // that the REST client reads.
                eBiuroResponse<VindicationDocumentResponse> response = await _restApiClient.ExecutePostPreVindicationAsync<VindicationSendRequestDTO, VindicationDocumentResponse>(sendRequest);

                if (response.IsError())
                {
                    // wywal błędyń by doszły do aplikacji macierzystej
                    var errorMessage = GetErrorMessage(response.Errors);
                    result.AddError(errorMessage);
                    if (response.IsValid() && response.IsErrorCode(ErrorCode.UNAUTHORIZED))
                    {
                        result.SetUnauthenticated();
                    }
                    else if (string.IsNullOrEmpty(errorMessage))
                    {
                        result.AddError(response.GetExceptionMessage());
                    }

                    return result;
                }

                // Success requires a groupUuid; without one, the reply counts as empty.
                if (string.IsNullOrEmpty(response?.Data?.groupUuid))
                {
                    result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                    return result;
                }

                result.SetResult(response?.Data);
            }
            return result;
        }

        #region Serialize messages

        /// <summary>
        /// Metoda składa wiadomości błędów w jeden tekst
        /// </summary>
        private string GetErrorMessage(IEnumerable<Errors> errors)
        {
            // Entries are joined with "; ". Example: an error whose data extension holds
            // {"nip":["required","too short"]}, followed by a plain error X, gives required; too
            // short; X.
            var errorMessage = new StringBuilder();

            foreach (var error in errors)
            {
                if (errorMessage.Length > 0)
                {
                    errorMessage.Append("; ");
                }

                // Obsługa błędów typu DtoValidationException
                if (error.extensions != null && error.extensions.ContainsKey(DataKeyName))
                {
                    // The extension value is turned back into text and parsed as a
                    // field-to-messages map; only the messages, not the field paths, reach the
                    // final text.
                    var messages = GetDtoValidationErrorConverter().DeserializeToValidationErrors(error.extensions[DataKeyName].ToString());
                    foreach (var message in messages)
                    {
                        if (errorMessage.Length > 0)
                        {
                            errorMessage.Append("; ");
                        }

                        errorMessage.Append(message.ToString());
                    }

                    // An error expanded from its data extension does not add its own message
                    // field.
                    continue;
                }

                errorMessage.Append(error.message);
            }

            return errorMessage.ToString();
        }
        #endregion

        private DtoDetailsValidationErrorConverter GetDtoValidationErrorConverter()
        {
            if (dtoValidationErrorConverter == null)
            {
                dtoValidationErrorConverter = new DtoDetailsValidationErrorConverter(_serializer);
            }

            return dtoValidationErrorConverter;
        }

        /// <summary>
        /// Holds one field's validation messages; Path is kept, but ToString uses only Description.
        /// </summary>
        protected class DtoValidationError
        {
            public string Path;
            public List<string> Description;

            public DtoValidationError(string path, List<string> description)
            {
                Path = path;
                Description = description;
            }

            /// <summary>
            /// Konwersja wybranego błędu na wiadomość tekstową
            /// </summary>
            public override string ToString()
            {
                var message = new StringBuilder();
                // An empty Description gives an empty string.
                foreach (var desc in Description)
                {
                    if (message.Length > 0)
                    {
                        message.Append("; ");
                    }

                    message.Append(desc.ToString());
                }
                return message.ToString();
            }
        }

        protected class DtoDetailsValidationErrorConverter
        {
            private readonly ISerializer serializer;
            public DtoDetailsValidationErrorConverter(ISerializer serializer)
            {
                this.serializer = serializer;
            }

            public List<DtoValidationError> DeserializeToValidationErrors(string data)
            {
                var dtoValidationErrors = new List<DtoValidationError>();
                // Each map entry becomes one DtoValidationError; a null parse result gives an
                // empty list.
                var errors = serializer.Deserialize<Dictionary<string, List<string>>>(data);
                if (errors != null)
                {
                    foreach (var error in errors)
                    {
                        dtoValidationErrors.Add(new DtoValidationError(error.Key, error.Value));
                    }
                }

                return dtoValidationErrors;
            }
        }
    }
}
