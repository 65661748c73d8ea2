/*
 * Queries a GraphQL back end for e-archive data: the current user, an invoice's HTML or PDF
 * content, attachment share links, websocket notifications, enum value maps and package
 * statistics. It also sends mutations and turns invoice list responses into DTOs. Most public
 * queries follow one pattern: fetch a token from the session manager, return an unauthenticated
 * result when it is empty, build a GraphqlClientApi for the configured URI (usually with the
 * tenant id parsed from the company environment id), build and send the query, then fold the
 * response into a LorvomexCloudResult. GraphQL errors become one result error per message. A
 * missing payload mostly becomes ERROR_EMPTY_RESPONSE. Shared state is the configuration in
 * _clientConfig plus the session manager, logger and enum repository held elsewhere in the partial
 * class.
 */
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.Enums;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lorvomex.GraphQL.ClientApi;
using Newtonsoft.Json;
using Lorvomex.Authorization.Application.Interfaces;
using Microsoft.Practices.Prism.Logging;
using PrilaDex.Common.Application.Extensions;
using Lorvomex.PL.Common.eArchive.DrasaBex.Resources;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    public partial class DrasaBex : IDrasaBex
    {
        /// <summary>
        /// Builds the field selection for an invoice query, where each With call adds one field to
        /// the set requested from the server. A field left out here is not requested. Each call
        /// returns a new builder, so a caller can extend it without changing what other callers
        /// get.
        /// </summary>
        private static InvoiceDtoQueryBuilder GetInvoiceQueryFields() =>
        new InvoiceDtoQueryBuilder()
            .WithId()
            .WithSchemaVersion()
            .WithDownloadedBit()
            .WithNumber()
            .WithDocumentType()
            .WithInvoiceBound()
            .WithIssuerName()
            .WithIssuerNip()
            .WithRecipientName()
            .WithRecipientNip()
            .WithGrossValue()
            .WithDateOfIssue()
            .WithKsefDate()
            .WithKsefNumber()
            .WithKSeFStatus()
            .WithKSeFStatusErrorDescription()
            .WithInvoicePostingStatus()
            .WithRegistrationNumber()
            .WithCurrency()
            .WithVatValue()
            .WithNetValue()
            .WithSelfInvoicing();
        
        #region GetInvoices and related
        /// <summary>
        /// Turns a raw invoice list response into a result. On server errors, each message is
        /// copied across and no items are set. Otherwise the items are mapped together with the
        /// system enum values, and the total count is attached when the server sent one.
        /// </summary>
        private async Task<ILorvomexCloudResult<IEnumerable<CardIndexInvoiceDTO>>> ProcessResponseForGetInvoicesAsync(GraphqlResponse<Query> response)
        {
            LorvomexCloudResult<IEnumerable<CardIndexInvoiceDTO>> result = new LorvomexCloudResult<IEnumerable<CardIndexInvoiceDTO>>();

            if (response?.Errors?.Count > 0)
            {
                // Logging here runs only when LogRequest is the string "1"; any other value skips
                // the log, but the errors below are still added to the result.
                if (_clientConfig.LogRequest == "1")
                {
                    LogError("GetInvoicesAsync", GetErrorMessage(response.Errors));
                }

                // Each GraphQL error becomes its own result error, so one failed request can yield
                // several errors.
                foreach (var error in response.Errors)
                {
                    result.AddError($"{error.Message}");
                }
            }
            else
            {
                // Data that arrives without an Items list is reported as an error, not as a
                // successful empty list.
                if (response.Data?.GetInvoicesExtended?.Items == null)
                {
                    result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                    return result;
                }

                // The system enum values name the modules that downloaded each invoice.
                var bitEnumValues = await _bitEnumValuesRepository.Value.GetBitEnumValues("LorvomexSystem");
                // The mapping takes the enum values fetched just above, so that repository call
                // has to finish first.
                result.SetResult(ModelMapper.Map(response.Data.GetInvoicesExtended.Items, bitEnumValues));
                if (response.Data.GetInvoicesExtended.TotalCount != null)
                {
                    // The total is only set when the segment gives it.
                    result.SetTotalCount(response.Data.GetInvoicesExtended.TotalCount.Value);
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Keeps the part of a NIP before the first hyphen, so "1234567890-01" becomes
        /// "1234567890", and a value with no hyphen is returned as is. Null, empty and whitespace
        /// input is returned unchanged, so callers may still get null back.
        /// </summary>
        private string SanitizeNipFromInternalId(string nip)
        {
            if (string.IsNullOrWhiteSpace(nip)) return nip;
            
            if (nip.Contains('-'))
            {
                // A leading hyphen yields an empty string, because the first part of the split is
                // empty: "-01" gives "".
                nip = nip.Split('-')[0];
            }
            
            return nip;
        }
        
        /// <summary>
        /// Asks the server for the signed-in user's email. Unlike most queries here, the client is
        /// built without a tenant id, and query and error logging are both gated on LogRequest.
        /// </summary>
        public async Task<ILorvomexCloudResult<CurrentUserResponseTypeDTO>> GetCurrentUserAsync()
        {
            LorvomexCloudResult<CurrentUserResponseTypeDTO> result = new LorvomexCloudResult<CurrentUserResponseTypeDTO>();

            var token = await _sessionManager.GetTokenAsync(false);
            // A whitespace-only token also counts as missing here, while the other methods in this
            // file test with IsNullOrEmpty.
            if (string.IsNullOrWhiteSpace(token))
            {
                result.SetUnauthenticated();
                return result;
            }

            var url = this._clientConfig.Uri.ToString();
            if (!string.IsNullOrEmpty(token))
            {
                var graphqlClient = new GraphqlClientApi(new Uri(url), token);
                           
                // Only the email field of the current user is requested.
                var query =  new QueryQueryBuilder()
                               .WithCurrentUser(new CurrentUserViewModelQueryBuilder().WithEmail());

                if (_clientConfig.LogRequest == "1")
                {
                    LogQuery("GetCurrentUserAsync", query.Build());
                }

                GraphqlResponse<Query> response = await graphqlClient.Query(query);

                if (_clientConfig.LogRequest == "1" && response.Errors != null && response.Errors.Count > 0)
                {
                    LogError("GetCurrentUserAsync", GetErrorMessage(response.Errors));
                }

                if (response.Errors?.Count > 0)
                {
                    foreach (var error in response.Errors)
                    {
                        result.AddError(error.Message);
                    }
                }
                else
                {
                    // With no errors but no user in the data, the result gets ERROR_EMPTY_RESPONSE
                    // and no value.
                    if (response.Data?.CurrentUser == null)
                    {
                        result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                        return result;
                    }

                    result.SetResult(ModelMapper.Map(response.Data.CurrentUser));
                }
            }
            else
            {
                result.SetUnauthenticated();
            }

            return result;
        }

        /// <summary>
        /// Requests the share link for the attachments identified by shareId and returns the
        /// response object without mapping. LogQuery and LogErrors are called directly here, with
        /// no LogRequest check at this level.
        /// </summary>
        public async Task<ILorvomexCloudResult<GetAttachmentShareLinkResponse>> GetNotificationFilesShareUrlAsync(Guid shareId)
        {
            LorvomexCloudResult<GetAttachmentShareLinkResponse> result = new LorvomexCloudResult<GetAttachmentShareLinkResponse>();
            var token = await _sessionManager.GetTokenAsync(false);
            var url = this._clientConfig.Uri.ToString();
            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out var tenantId);

            if (String.IsNullOrEmpty(token))
            {
                result.SetUnauthenticated();
                return result;
            }

            // The tenant id parsed from configuration is passed to the client along with the
            // token.
            var graphqlClient = new GraphqlClientApi(new Uri(url), token, tenantId);
            var query = new QueryQueryBuilder()
                            .WithGetAttachmentShareLink(
                                 new GetAttachmentShareLinkResponseQueryBuilder()
                                  .WithAllFields(), shareId);
                               
            LogQuery("GetNotificationFilesShareUrlAsync", query);
            GraphqlResponse<Query> response = await graphqlClient.Query(query);
            
            if (response.Errors?.Count > 0)
            {
                LogErrors("GetNotificationFilesShareUrlAsync", response);

                foreach (var error in response.Errors)
                {
                    result.AddError(error.Message);
                }
            }
            else
            {
                // An error response has already returned through the branch above, so reaching
                // this point with no share link means empty data.
                if (response?.Data?.GetAttachmentShareLink == null)
                {
                    result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                    return result;
                }

                result.SetResult(response?.Data?.GetAttachmentShareLink);
            }

            return result;
        }

        /// <summary>
        /// Fetches one invoice's file content and returns its HTML or its PDF field as a string,
        /// chosen by fileContentType. WithAllFields requests all fields in one query, whichever one
        /// is wanted.
        /// </summary>
        public async Task<ILorvomexCloudResult<string>> GetInvoiceFileContentAsync(Guid invoiceId,
                                                     KsefInfoiceFileContentType fileContentType)
        {
            LorvomexCloudResult<string> result = new LorvomexCloudResult<string>();
            var token = await _sessionManager.GetTokenAsync(false);
            var url = this._clientConfig.Uri.ToString();
            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out var tenantId);

            if (String.IsNullOrEmpty(token))
            {
                result.SetUnauthenticated();
                return result;
            }

            GetInvoiceFileContentSingleTypeQueryBuilder getInvoiceSingleQueryBuilder = new GetInvoiceFileContentSingleTypeQueryBuilder().WithAllFields();

            var graphqlClient = new GraphqlClientApi(new Uri(url), token, tenantId);
            var query = new QueryQueryBuilder()
                            .WithGetInvoiceFileContentSingle(getInvoiceSingleQueryBuilder, invoiceId);

            LogQuery("GetInvoiceFileContentAsync", query);
            GraphqlResponse<Query> response = await graphqlClient.Query(query);

            if (response.Errors?.Count > 0)
            {
                LogErrors("GetInvoiceFileContentAsync", response);

                foreach (var error in response.Errors)
                {
                    result.AddError(error.Message);
                }
            }
            else
            {
                if (response?.Data?.GetInvoiceFileContentSingle == null)
                {
                    result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                    return result;
                }

                    // The enum is matched by name: HtmlContent picks the HTML field and PdfContent
                    // the PDF field. Any other value sets neither a result nor an error, so the
                    // result comes back with no value.
                    if (fileContentType.ToString() == "HtmlContent")
                    {
                        result.SetResult(response?.Data?.GetInvoiceFileContentSingle.HtmlContent);
                    }
                    else if (fileContentType.ToString() == "PdfContent")
                    {
                        result.SetResult(response?.Data?.GetInvoiceFileContentSingle.PdfContent);
                    }
                
            }

            return result;
        }

        /// <summary>
        /// Loads one websocket notification by id and maps it to its DTO, with logging gated on
        /// LogRequest as in GetCurrentUserAsync.
        /// </summary>
        public async Task<ILorvomexCloudResult<WebsocketNotificationTypeDto>> GetWebsocketNotification(Guid notificationId)
        {
            LorvomexCloudResult<WebsocketNotificationTypeDto> result = new LorvomexCloudResult<WebsocketNotificationTypeDto>();
            var token = await _sessionManager.GetTokenAsync(false);
            var url = this._clientConfig.Uri.ToString();

            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out var tenantId);

            if (String.IsNullOrEmpty(token))
            {
                result.SetUnauthenticated();
                return result;
            }

            var graphqlClient = new GraphqlClientApi(new Uri(url), token, tenantId);
            var query = new QueryQueryBuilder()
                            .WithGetWebsocketNotificationModel(
                                new GetWebsocketNotificationModelResponseQueryBuilder()
                                 .WithAllFields(), notificationId);

            if (_clientConfig.LogRequest == "1")
            {
                LogQuery("GetWebsocketNotification", query.Build());
            }

            GraphqlResponse<Query> response = await graphqlClient.Query(query);

            // Logging and reporting are separate: errors are logged only when LogRequest is "1",
            // but they are copied to the result below either way.
            if (_clientConfig.LogRequest == "1" && response.Errors != null && response.Errors.Count > 0)
            {
                LogError("GetWebsocketNotification", GetErrorMessage(response.Errors));
            }

            if (response.Errors?.Count > 0)
            {
                foreach (var error in response.Errors)
                {
                    result.AddError(error.Message);
                }
            }
            else
            {
                if (response.Data?.GetWebsocketNotificationModel == null)
                {
                    result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                    return result;
                }

                var websocketNotification = response.Data?.GetWebsocketNotificationModel;
                result.SetResult(ModelMapper.Map(websocketNotification));
            }

            return result;
        }
        /// <summary>
        /// Returns the key/value map for the named enum. When the server sends no errors and no
        /// payload, the result is an empty list rather than ERROR_EMPTY_RESPONSE.
        /// </summary>
        public async Task<ILorvomexCloudResult<IEnumerable<KeyValuePairOfStringAndString>>> GetBitEnumValuesAsync(string enumName)
        {
            LorvomexCloudResult<IEnumerable<KeyValuePairOfStringAndString>> result = new LorvomexCloudResult<IEnumerable<KeyValuePairOfStringAndString>>();
            var token = await _sessionManager.GetTokenAsync(false);
            var url = this._clientConfig.Uri.ToString();
            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out var tenantId);

            if (String.IsNullOrEmpty(token))
            {
                result.SetUnauthenticated();
                return result;
            }
            var graphqlClient = new GraphqlClientApi(new Uri(url), token, tenantId);
            var query = new QueryQueryBuilder()
                            .WithGetBitEnumValues(new GetBitEnumValuesResponseQueryBuilder()
                                .WithAllFields(), enumName);

            LogQuery("GetBitEnumValuesAsync", query);
            var response = await graphqlClient.Query(query);

            if (response.Errors?.Count > 0)
            {
                LogErrors("GetBitEnumValuesAsync", response);
                foreach (var error in response.Errors)
                {
                    result.AddError(error.Message);
                }
            }
            else if (response.Data?.GetBitEnumValues != null)
            {
                result.SetResult(response.Data.GetBitEnumValues.EnumMap);
            }
            else
            {
                result.SetResult(new List<KeyValuePairOfStringAndString>());
            }

            return result;
        }
        /// <summary>
        /// Builds package statistics: the current invoice count plus one entry per package holding
        /// its type and value. A missing payload sets a null result with no error, unlike the
        /// empty-response error used by the other queries.
        /// </summary>
        public async Task<ILorvomexCloudResult<PackageStatisticDTO>> GetPackageStatisticAsync()
        {
            var result = new LorvomexCloudResult<PackageStatisticDTO>();
            var token = await _sessionManager.GetTokenAsync(false);
            var url = this._clientConfig.Uri.ToString();
            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out var tenantId);

            if (String.IsNullOrEmpty(token))
            {
                result.SetUnauthenticated();
                return result;
            }
            var graphqlClient = new GraphqlClientApi(new Uri(url), token, tenantId);
            // The query asks for the package type and value of each item and for the current
            // invoice count, which are the only fields the DTO below is filled from.
            var query = new QueryQueryBuilder()
                            .WithGetPackageStatistic(
                                new GetPackageStatisticSegmentQueryBuilder()
                                    .WithItems(new PackageQueryBuilder()
                                        .WithPackageTypeEnum()
                                        .WithPackageValue()
                                    )
                                    .WithCurrentInvoicesCount());

            LogQuery("GetPackageStatisticAsync", query);
            var response = await graphqlClient.Query(query);

            if (response.Errors?.Count > 0)
            {
                LogErrors("GetPackageStatisticAsync", response);
                foreach (var error in response.Errors)
                {
                    result.AddError(error.Message);
                }
            }
            else if (response.Data?.GetPackageStatistic != null)
            {
                var responseData = response.Data.GetPackageStatistic;
                // Items stays null when the server sends no items list, because Select runs behind
                // the null-conditional operator, so callers must allow for a null Items.
                var packageList = new PackageStatisticDTO
                {
                    CurrentInvoicesCount = responseData.CurrentInvoicesCount,
                    Items = responseData.Items?.Select(item => new PackageStatisticDTO.Package
                    {
                        PackageType = item.PackageTypeEnum,
                        PackageValue = item.PackageValue
                    }).ToList()
                };
                result.SetResult(packageList);
            }
            else
            {
                result.SetResult(null);
            }

            return result;
        }
        
        #region GetTagsForCurrentCompanyAsync and related
        
        #endregion
        
        #region SendMutation and related functions
        
        /// <summary>
        /// Sends a mutation built by the caller and returns both the checked result and the raw
        /// response, so callers can read mutation data that the typed result does not carry. The
        /// client comes from GetConfiguredGraphQlClient instead of being built inline.
        /// </summary>
        public async Task<(LorvomexCloudResult<T> Result,GraphqlResponse<Mutation> Response)> SendMutation<T>(MutationQueryBuilder mutationBuilder)
        {
            LorvomexCloudResult<T> result = new LorvomexCloudResult<T>();
            var token = await _sessionManager.GetTokenAsync(false);

            if (string.IsNullOrEmpty(token))
            {
                // With no token, the returned result is marked unauthenticated, and the response
                // is null. Callers must test the response for null.
                result.SetUnauthenticated();
                return (result, null);
            }

            var graphqlClient = GetConfiguredGraphQlClient(token);

            if (_clientConfig.LogRequest == "1")
            {
                // The mutation text is built for the log only when logging is on, and before the
                // request is sent.
                LogQuery("SendMutation", mutationBuilder.Build());
            }

            try
            {
                var response = await graphqlClient.Mutation(mutationBuilder);
                // The result returned by CheckSendResponse replaces the local one and is what the
                // caller receives.
                result = CheckSendResponse(response, result);
                return (result, response);
            }
            catch (Exception ex)
            {
                // A thrown exception is logged and turned into a pair of nulls, so callers must
                // check Result for null as well as Response.
                _logger.LogError(ex, $"Exception during SendMutation execution: {ex.Message}");
                return (null, null);
            }
        }
        #endregion
    }
}
