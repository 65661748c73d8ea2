/*
 * Fetches invoice status data and KSeF invoice links from a GraphQL invoice service and wraps each
 * outcome in a result object. Each method first gets a token from the session manager, then builds
 * a GraphQL client for the configured URI and company environment. It composes a
 * GetInvoicesExtended query filtered by invoice ids and turns the returned items into the result.
 * A null or empty token skips querying and marks the result unauthenticated. GraphQL errors are
 * copied into the result, and when the LogRequest setting is "1", queries and errors are also
 * logged.
 */
namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    using Newtonsoft.Json;
    using Lorvomex.GraphQL.ClientApi;
    using Lorvomex.PL.Common.eArchive.DTO;
    using Lorvomex.PL.Common.eArchive.DrasaBex.Resources;
    using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public partial class DrasaBex : IDrasaBex
    {
        /// <summary>
        /// Requests the KSeF status, id, date and number of one invoice by filtering on its id with
        /// take 1 and skip 0, then maps the first returned item into the result.
        /// </summary>
        public async Task<ILorvomexCloudResult<InvoiceStatusTypeBaseDTO>> GetInvoiceStatusAsync(Guid invoiceId)
        {
            var result = new LorvomexCloudResult<InvoiceStatusTypeBaseDTO>();
            var token = await _sessionManager.GetTokenAsync();
            var baseUrl = _clientConfig.Uri.ToString();

            // If CompanyEnvironmentId is null or not a valid GUID, TryParse leaves
            // companyEnvironmentId as Guid.Empty, and the client is still built with that value.
            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out Guid companyEnvironmentId);

            if (!string.IsNullOrEmpty(token))
            {
                var graphqlClient = new GraphqlClientApi(new Uri(baseUrl), token, companyEnvironmentId);

                var invoicesSegmentQueryBuilder = new GetInvoicesExtendedSegmentQueryBuilder()
                .WithItems(new InvoiceDtoQueryBuilder()
                .WithKSeFStatus()
                .WithId()
                .WithKsefDate()
                .WithKsefNumber());

                var queryQueryBuilder = new QueryQueryBuilder()
                .WithGetInvoicesExtended(invoicesSegmentQueryBuilder, new ExtendedFiltersFieldsInput()
                {
                    InvoiceIds = new Guid?[] { invoiceId }
                },
                    take: 1, skip: 0);

                // Logging is switched on only by the exact string "1"; any other value, including
                // null, disables it.
                if (_clientConfig.LogRequest == "1")
                {
                    LogQuery("GetInvoiceStatusAsync", queryQueryBuilder?.Build());
                }

                var invoicesResponse = await graphqlClient.Query(queryQueryBuilder);

                if (_clientConfig.LogRequest == "1" && invoicesResponse?.Errors?.Count > 0)
                {
                    LogError("GetInvoiceStatusAsync", GetErrorMessage(invoicesResponse.Errors));
                }

                // Errors and data are handled as exclusive outcomes: when any error is present,
                // the returned items are ignored and no result value is set.
                if (invoicesResponse.Errors?.Count > 0)
                {
                    foreach (var error in invoicesResponse.Errors)
                    {
                        result.AddError(error.Message);
                    }
                }
                else
                {
                    // A response with null data, null items or zero items is reported as an
                    // empty-response error rather than being set as a null result.
                    if (invoicesResponse?.Data?.GetInvoicesExtended?.Items?.Any() != true)
                    {
                        result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);

                        return result;
                    }

                    InvoiceDto invoiceDto = invoicesResponse?.Data?.GetInvoicesExtended?.Items?.FirstOrDefault();
                    result.SetResult(ModelMapper.Map(invoiceDto));
                }
            }
            else
                result.SetUnauthenticated();

            return result;           
        }

        /// <summary>
        /// Runs two queries for the same ids, one with ThirdSubject set and one without. It
        /// concatenates their items, putting the third-subject items first. Nothing is
        /// de-duplicated, so an invoice returned by both queries appears twice in the merged list.
        /// </summary>
        public async Task<ILorvomexCloudResult<List<InvoiceStatusTypeBaseDTO>>> GetInvoicesStatusAsync(List<Guid?> invoicesId)
        {
            var result = new LorvomexCloudResult<List<InvoiceStatusTypeBaseDTO>>();
            var token = await _sessionManager.GetTokenAsync();
            var baseUrl = _clientConfig.Uri.ToString();

            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out Guid companyEnvironmentId);

            if (!string.IsNullOrEmpty(token))
            {
                var graphqlClient = new GraphqlClientApi(new Uri(baseUrl), token, companyEnvironmentId);

                var invoicesSegmentQueryBuilder = new GetInvoicesExtendedSegmentQueryBuilder()
                .WithItems(new InvoiceDtoQueryBuilder()
                .WithKSeFStatus()
                .WithId()
                .WithKsefDate()
                .WithKsefNumber());

                // take equals the number of requested ids with skip 0, so a single page can hold
                // one item per id. For example, three ids give take 3, skip 0.
                var queryQueryBuilder = new QueryQueryBuilder()
                    .WithGetInvoicesExtended(invoicesSegmentQueryBuilder, new ExtendedFiltersFieldsInput()
                    {
                        InvoiceIds = invoicesId,
                        ThirdSubject = true,
                    }, take: invoicesId.Count(), skip: 0);

                var queryQueryBuilder2 = new QueryQueryBuilder()
                    .WithGetInvoicesExtended(invoicesSegmentQueryBuilder, new ExtendedFiltersFieldsInput()
                    {
                        InvoiceIds = invoicesId,
                    }, take: invoicesId.Count(), skip: 0);

                // Both log entries use the single-invoice method name, so the two queries can only
                // be told apart by their built text.
                if (_clientConfig.LogRequest == "1")
                {
                    LogQuery("GetInvoiceStatusAsync", queryQueryBuilder?.Build());
                    LogQuery("GetInvoiceStatusAsync", queryQueryBuilder2?.Build());
                }

                // The queries are awaited one after the other; the second is sent only after the
                // first has completed.
                var invoicesResponse = await graphqlClient.Query(queryQueryBuilder);
                var invoicesResponse2 = await graphqlClient.Query(queryQueryBuilder2);

                if (_clientConfig.LogRequest == "1")
                {
                    if (invoicesResponse?.Errors?.Count > 0)
                    {
                        LogError("GetInvoiceStatusAsync", GetErrorMessage(invoicesResponse.Errors));
                    }

                    if (invoicesResponse2?.Errors?.Count > 0)
                    {
                        LogError("GetInvoiceStatusAsync", GetErrorMessage(invoicesResponse2.Errors));
                    }
                }

                // Errors from both responses are added to the same result. Unlike the
                // single-invoice method, the items are still collected afterwards, and the IsError
                // check below discards them.
                if (invoicesResponse?.Errors?.Count > 0)
                {
                    foreach (var error in invoicesResponse.Errors)
                    {
                        result.AddError(error.Message);
                    }
                }

                if (invoicesResponse2.Errors?.Count > 0)
                {
                    foreach (var error in invoicesResponse2.Errors)
                    {
                        result.AddError(error.Message);
                    }
                }

                // listDto comes from the plain query and listDtoThird from the ThirdSubject query;
                // a null or empty list simply adds nothing to merged.
                List<InvoiceDto> listDto = invoicesResponse2?.Data?.GetInvoicesExtended?.Items?.ToList();
                List<InvoiceDto> listDtoThird = invoicesResponse?.Data?.GetInvoicesExtended?.Items?.ToList();

                List<InvoiceDto> merged = new List<InvoiceDto>();

                if (listDtoThird != null && listDtoThird.Any()) merged.AddRange(listDtoThird);
                if (listDto != null && listDto.Any()) merged.AddRange(listDto);

                // Any error from either query returns the result with only its errors, even if the
                // other query returned items.
                if (result.IsError()) return result;

                result.SetResult(ModelMapper.Map(merged));
            }
            else
                result.SetUnauthenticated();

            return result;
        }

        /// <summary>
        /// Returns, for each matched invoice, its id paired with the ids of its linked KSeF
        /// invoices. Paging is passed straight through as take and skip, and the total count is
        /// also requested in the query.
        /// </summary>
        public async Task<ILorvomexCloudResult<IEnumerable<(Guid? invoiceId, ICollection<Guid> kSeFInvoiceIds)>>> GetInvoicesKSeFAsync(KSeFInvoicesQueryFilter filter, long take, long skip)
        {
            var result = new LorvomexCloudResult<IEnumerable<(Guid? invoiceId, ICollection<Guid> kSeFInvoiceIds)>>();
            var token = await _sessionManager.GetTokenAsync();
            var baseUrl = _clientConfig.Uri.ToString();

            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out Guid companyEnvironmentId);

            if (!string.IsNullOrEmpty(token))
            {
                var graphqlClient = new GraphqlClientApi(new Uri(baseUrl), token, companyEnvironmentId);

                var invoicesSegmentQueryBuilder = new GetInvoicesExtendedSegmentQueryBuilder()
                     .WithTotalCount()
                     .WithItems(new InvoiceDtoQueryBuilder()
                     .WithId()
                     .WithKSeFInvoices(new KSeFInvoiceDtoQueryBuilder()
                     .WithId()));

                // filter.InvoiceIds is converted to a list of nullable GUIDs; if it is null, the
                // filter's InvoiceIds stays null.
                var invoicesResponse = await graphqlClient.Query(new QueryQueryBuilder()
                .WithGetInvoicesExtended(invoicesSegmentQueryBuilder, new ExtendedFiltersFieldsInput()
                {
                    InvoiceIds = filter.InvoiceIds?.Select(x => (Guid?)x).ToList()
                }, take, skip));

                if (invoicesResponse.Errors?.Count > 0)
                {
                    foreach (var error in invoicesResponse.Errors)
                    {
                        result.AddError(error.Message);
                    }
                }
                else
                {
                    // Each item becomes a tuple of its id and a list of the ids of its
                    // KSeFInvoices. If Data, GetInvoicesExtended or Items is null, the whole chain
                    // yields null and the result is set to null.
                    var invoices = invoicesResponse?.Data?.GetInvoicesExtended?.Items?.Select(x => ((Guid?)x.Id, (ICollection<Guid>)x.KSeFInvoices.Select(k => k.Id).ToList())).ToList();

                    result.SetResult(invoices);
                }
            }
            else
                result.SetUnauthenticated();

            return result;
        }

    }
}
