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
        /// <summary>
        /// Fetches one e-invoice in the requested schema version and maps it to a DTO. An empty
        /// token gives an unauthenticated result without calling the server; GraphQL errors are
        /// copied into the result and no invoice is set.
        /// </summary>
        public async Task<DTO.ILorvomexCloudResult<DTO.IFakturaDTO>> GetInvoiceDTOAsync(Guid invoiceId, DTO.KSeFInvoiceSchemaVersion schemaVersion, DTO.KSeFInvoiceVisualisationOptionsDTO options = null)
        {
            var result = new DTO.LorvomexCloudResult<DTO.IFakturaDTO>();
            var jwtToken = await _sessionManager.GetTokenAsync(false);
            var uri = _clientConfig.Uri.ToString();

            // If CompanyEnvironmentId is missing or not a GUID, TryParse leaves Guid.Empty, and
            // the client is still built with it.
            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out Guid companyEnvironmentGuid);

            if (!string.IsNullOrEmpty(jwtToken))
            {
                var originClient = new GraphqlClientApi(new Uri(uri), jwtToken, companyEnvironmentGuid);

                QueryQueryBuilder queryBuilder = null;
                switch (schemaVersion)
                {
                    case DTO.KSeFInvoiceSchemaVersion.V2:
                        // For V2, the payment part is excluded from the all-fields set and added
                        // back with its own nested builder, so that FormaPlatnosci is left out of
                        // each partial payment (ZaplataCzesciowa).
                        queryBuilder = new QueryQueryBuilder()
                            .WithGetKSeFInvoiceDtov2(new FakturaV2QueryBuilder()
                                .WithAllFields()
                                .ExceptPlatnosc()
                                .WithPlatnosc(
                                    new PlatnoscV2QueryBuilder()
                                        .WithAllFields()
                                        .ExceptZaplataCzesciowa()
                                        .WithZaplataCzesciowa(
                                            new TZaplataCzesciowaQueryBuilder()
                                                .WithAllFields()
                                                .ExceptFormaPlatnosci()
                                        )
                                ),
                                invoiceId
                            );
                        break;

                    case DTO.KSeFInvoiceSchemaVersion.V3:
                        queryBuilder = new QueryQueryBuilder()
                            .WithGetKSeFInvoiceDtov3(new FakturaV3QueryBuilder().WithAllFields(), invoiceId);
                        break;

                    default:
                        // An unsupported version throws before any request is sent, instead of
                        // being returned as an error in the result.
                        throw new InvalidOperationException("Nieobsługiwana wersja faktury.");
                }
                LogQuery("GetInvoiceDTOAsync", queryBuilder);
                var response = await originClient.Query(queryBuilder);

                if (response.Errors?.Count > 0)
                {
                    LogErrors("GetInvoiceDTOAsync", response);
                    foreach (var error in response.Errors)
                    {
                        // Errors that carry an "InvoiceId" extension entry are checked for the
                        // server's not-found text, which becomes the localized not-found message.
                        // Any other error keeps the server's own message.
                        if (error.Extensions?.Data?.Any(k => k.Key == "InvoiceId") == true)
                        {
                            var messageId = error.Extensions.Data.First().Value.ToString();
                            result.AddError(messageId.Contains("InvoiceId nie istnieje.") ? ResourceMessages.ERROR_NOT_FOUND_DOC_IN_KSEF : error.Message);
                        }
                        else
                        {
                            result.AddError(error.Message);
                        }
                    }
                }
                else
                {
                    // This switch needs no default branch, because any other version has already
                    // thrown above.
                    switch (schemaVersion)
                    {
                        case DTO.KSeFInvoiceSchemaVersion.V2:
                        // A response without errors can still come back with no invoice, and that
                        // case is reported as an empty response.
                        if (response.Data?.GetKSeFInvoiceDtov2 == null)
                        {
                            result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                            return result;
                        }
                        var invoiceV2 = response.Data?.GetKSeFInvoiceDtov2;

                        result.SetResult(Tools.ModelMapper.Map(invoiceV2));
                        break;

                    case DTO.KSeFInvoiceSchemaVersion.V3:
                        if (response.Data?.GetKSeFInvoiceDtov3 == null)
                        {
                            result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                            return result;
                        }
                        var invoiceV3 = response.Data?.GetKSeFInvoiceDtov3;

                        result.SetResult(Tools.ModelMapper.Map(invoiceV3));
                        break;
                    }
                }
            }
            else
            {
                result.SetUnauthenticated();
            }

            return result;
        }
        /// <summary>
        /// Reads the status of one invoice. Unauthenticated, error and empty-response handling
        /// works the same way as in GetInvoiceDTOAsync.
        /// </summary>
        public async Task<DTO.ILorvomexCloudResult<DTO.InvoiceStatusTypeBaseDTO>> GetInvoiceStatusAsync(Guid invoiceId)
        {
            var result = new DTO.LorvomexCloudResult<DTO.InvoiceStatusTypeBaseDTO>();
            var jwtToken = await _sessionManager.GetTokenAsync(false);
            var uri = _clientConfig.Uri.ToString();

            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out Guid companyEnvironmentGuid);

            if (string.IsNullOrEmpty(jwtToken))
            {
                result.SetUnauthenticated();
                return result;
            }

            var originClient = new GraphqlClientApi(new Uri(uri), jwtToken, companyEnvironmentGuid);

            var queryBuilder = new QueryQueryBuilder()
                .WithGetInvoiceStatus(new KSeFInvoiceStatusTypeQueryBuilder()
                    .WithAllFields(),
                    invoiceId
                );

            LogQuery("GetInvoiceStatusAsync", queryBuilder);
            var response = await originClient.Query(queryBuilder);

            // Obsługa błędów
            if (response.Errors?.Count > 0)
            {
                LogErrors("GetInvoiceStatusAsync", response);
                foreach (var error in response.Errors)
                {
                    if (error.Extensions?.Data?.Any(k => k.Key == "InvoiceId") == true)
                    {
                        var messageId = error.Extensions.Data.First().Value.ToString();
                        result.AddError(messageId.Contains("InvoiceId nie istnieje.")
                            ? ResourceMessages.ERROR_NOT_FOUND_DOC_IN_KSEF
                            : error.Message);
                    }
                    else
                    {
                        result.AddError(error.Message);
                    }
                }
            }
            else
            {
                if (response.Data?.GetInvoiceStatus == null)
                {
                    result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                    return result;
                }

                result.SetResult(Tools.ModelMapper.Map(response.Data.GetInvoiceStatus));
            }

            return result;
        }
        /// <summary>
        /// Deletes one invoice through the batch delete mutation. Only a non-empty token leads to a
        /// request.
        /// </summary>
        public async Task<DTO.ILorvomexCloudResult<DTO.DeleteInvoicesResponseTypeDto>> DeleteInvoiceAsync(Guid invoiceId)
        {
            var result = new DTO.LorvomexCloudResult<DTO.DeleteInvoicesResponseTypeDto>();
            var jwtToken = await _sessionManager.GetTokenAsync(false);
            var uri = _clientConfig.Uri.ToString();

            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out Guid companyEnvironmentGuid);
            var originClient = new GraphqlClientApi(new Uri(uri), jwtToken, companyEnvironmentGuid);

            if (!string.IsNullOrEmpty(jwtToken))
            {
                // The mutation takes a list of nullable ids, so the single id is wrapped in a
                // one-item list.
                var listInvoiceId = new List<Guid?>()
                {
                    invoiceId
                };

                var queryBuilder = new MutationQueryBuilder()
                    .WithDeleteInvoices( new DeleteInvoicesResponseQueryBuilder().WithAllFields(), listInvoiceId);

                // Queries are logged only when LogRequest is exactly "1"; any other value,
                // including "true", turns logging off.
                if (_clientConfig.LogRequest == "1")
                    LogQuery(nameof(DeleteInvoiceAsync), queryBuilder.Build(Formatting.None, 2));

                var response = await originClient.Mutation(queryBuilder);

                if (_clientConfig.LogRequest == "1")
                {
                    if (response.Errors?.Count > 0)
                        LogError(nameof(DeleteInvoiceAsync), GetErrorMessage(response.Errors));
                }

                // The error text is added first. An unauthorized error code then also marks the
                // result unauthenticated. When the errors give no text, the exception message is
                // added so the result is never left with an empty error.
                if (response.IsError())
                {
                    var strMessage = GetErrorMessage(response.Errors);
                    result.AddError(strMessage);

                    if (response.IsValid() && response.IsErrorCode(ErrorCode.UNAUTHORIZED))
                        result.SetUnauthenticated();
                    else if (string.IsNullOrEmpty(strMessage))
                        result.AddError(response.GetExceptionMessage());
                }
                else
                {
                    // A successful response without DeleteInvoices data is reported as an empty
                    // response, not as a success.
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
        /// <summary>
        /// Looks up one company by filtering the companies collection on Id equal to companyId. The
        /// result holds only the first match.
        /// </summary>
        public async Task<DTO.ILorvomexCloudResult<DTO.CompanyTypeBaseDTO>> GetCompanyByIdAsync(Guid tenantId, Guid companyId)
        {
            var result = new DTO.LorvomexCloudResult<DTO.CompanyTypeBaseDTO>();
            var jwtToken = await _sessionManager.GetTokenAsync(false);
            var uri = _clientConfig.Uri.ToString();

            if (!string.IsNullOrEmpty(jwtToken))
            {
                // The client is scoped to the given tenantId, not to CompanyEnvironmentId from the
                // configuration.
                var originClient = new GraphqlClientApi(new Uri(uri), jwtToken, tenantId);

                // Only Id, Name, Identifier and IdentifierType are requested, so any other field
                // of the mapped company stays unset.
                var queryBuilder = new QueryQueryBuilder()
                    .WithCompanies( new CompaniesCollectionSegmentQueryBuilder()
                        .WithItems(new CompanyQueryBuilder()
                            .WithId()
                            .WithName()
                            .WithIdentifier()
                            .WithIdentifierType()
                      ),
                      null,
                      null,
                      new CompanyFilterInput()
                      {
                          Id = new UuidOperationFilterInput()
                          {
                              Eq = companyId
                          }
                      }
                    );

                if (_clientConfig.LogRequest == "1")
                    LogQuery(nameof(GetCompanyByIdAsync), queryBuilder.Build(Formatting.None, 2));

                var response = await originClient.Query(queryBuilder);

                if (_clientConfig.LogRequest == "1")
                {
                    if (response.Errors?.Count > 0)
                        LogError(nameof(GetCompanyByIdAsync), GetErrorMessage(response.Errors));
                }


                // Company errors are copied as they are, with no not-found translation.
                if (response.Errors?.Count > 0)
                {
                    foreach (var error in response.Errors)
                    {
                        result.AddError(error.Message);
                    }

                }
                else
                {
                    // A missing collection and an empty one both count as an empty response. No
                    // match for the id is reported the same way.
                    if (response.Data?.Companies?.Items?.Any() != true)
                    {
                        result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                        return result;
                    };
                    result.SetResult(Tools.ModelMapper.Map(response.Data?.Companies.Items.FirstOrDefault()));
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
