/*
 * Deletes one invoice through a GraphQL mutation and reports the outcome in a result object. It
 * gets a session token, builds a client from the configured endpoint and company environment, and
 * sends a delete mutation for a one-element id list. When logging is enabled, it logs the query
 * and any returned errors. Error text is added to the result, an unauthorized error code marks it
 * unauthenticated, and a missing payload is reported as an empty response.
 */
using PrilaDex.Common.Metadata.API;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.API;
using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models.GraphQLModels;
using Lorvomex.PL.Common.eArchive.DrasaBex.Resources;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    public partial class DrasaBex : DTO.IDrasaBex
    {
        public async Task<DTO.ILorvomexCloudResult<DTO.DeleteInvoicesResponseTypeDto>> DeleteInvoiceAsync(Guid invoiceId)
        {
            var result = new DTO.LorvomexCloudResult<DTO.DeleteInvoicesResponseTypeDto>();
            var jwtToken = await _sessionManager.GetTokenAsync(false);
            var uri = _clientConfig.Uri.ToString();

            // The parse result is not checked. If the setting is not a valid guid, the out value
            // stays at the type's default and the client is still built with it.
            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out Guid companyEnvironmentGuid);
            var originClient = new GraphqlClientApi(new Uri(uri), jwtToken, companyEnvironmentGuid);

            // A null or empty token skips the request entirely, and the result is only marked
            // unauthenticated.
            if (!string.IsNullOrEmpty(jwtToken))
            {
                // The mutation takes a list of nullable ids, so the single id is wrapped in a
                // one-element list.
                var listInvoiceId = new List<Guid?>()
                {
                    invoiceId
                };

                var queryBuilder = new MutationQueryBuilder()
                    .WithDeleteInvoices( new DeleteInvoicesResponseQueryBuilder().WithAllFields(), listInvoiceId);

                // Logging runs only when the setting is exactly "1". Any other value, including
                // null, turns it off.
                if (_clientConfig.LogRequest == "1")
                    LogQuery(nameof(DeleteInvoiceAsync), queryBuilder.Build(Formatting.None, 2));

                var response = await originClient.Mutation(queryBuilder);

                if (_clientConfig.LogRequest == "1")
                {
                    if (response.Errors?.Count > 0)
                        LogError(nameof(DeleteInvoiceAsync), GetErrorMessage(response.Errors));
                }

                if (response.IsError())
                {
                    var strMessage = GetErrorMessage(response.Errors);
                    result.AddError(strMessage);

                    // Unauthorized is checked only on a valid response. Otherwise, when the joined
                    // error text is empty, the exception message is added as a second, more useful
                    // error.
                    if (response.IsValid() && response.IsErrorCode(ErrorCode.UNAUTHORIZED))
                        result.SetUnauthenticated();
                    else if (string.IsNullOrEmpty(strMessage))
                        result.AddError(response.GetExceptionMessage());
                }
                else
                {
                    // Without errors, a null payload still counts as a failure rather than an
                    // empty success.
                    if (response?.Data?.DeleteInvoices != null)
                        result.SetResult(Tools.ModelMapper.Map(response.Data.DeleteInvoices));
                    else
                    {
                        result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                        return result;
                    }
                }

            }
            else
            {
                result.SetUnauthenticated();
            }

            return result;
        }
    }
}
