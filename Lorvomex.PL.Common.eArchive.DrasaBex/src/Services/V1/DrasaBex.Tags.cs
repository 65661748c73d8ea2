/*
 * Reads tag data and checks service reachability through a GraphQL cloud API, using the injected
 * _sessionManager for the token and _clientConfig for the endpoint. Each method first fetches a
 * token and returns an unauthenticated result, without any request, when it is null or empty.
 * Otherwise it builds a GraphqlClientApi, runs a query composed with query builders, and fills the
 * result object. GraphQL errors are copied message by message into the result. Otherwise the reply
 * data is projected, and a missing payload becomes an empty collection or, for the availability
 * check, an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DrasaBex.Resources;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    public partial class DrasaBex : IDrasaBex
    {
        /// <summary>
        /// Pobranie tagow powiazanych z fakturami w sesji.
        /// </summary>
        public async Task<ILorvomexCloudResult<IEnumerable<(Guid? InvoiceId, ICollection<Guid> TagIds)>>> GetTagsAssociatedWithInvoicesInSessionAsync(KSeFInvoicesQueryFilter filter, long take, long skip)
        {
            var result = new LorvomexCloudResult<IEnumerable<(Guid? InvoiceId, ICollection<Guid> TagIds)>>();

            string token = await _sessionManager.GetTokenAsync(false);
            // Stopping here means no client is built and nothing is sent without credentials.
            if (string.IsNullOrEmpty(token))
            {
                result.SetUnauthenticated();
                return result;
            }

            var url = _clientConfig.Uri.ToString();
            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out var companyEnvironmentId);
            var client = new GraphqlClientApi(new Uri(url), token, companyEnvironmentId);

            // Only each invoice's id and tags are selected; filter, take and skip go to
            // PrepareQueryForGetInvoices to shape and page the invoice query.
            var q = PrepareQueryForGetInvoices(new InvoiceDtoQueryBuilder().WithId().WithTags(),
                                               filter, take, skip);

            GraphqlResponse<Query> response = await client.Query(q);

            // Errors win over data: if any error is reported, only the messages are returned and
            // no result is set, even when data also arrived.
            if (response.Errors?.Count > 0)
            {
                LogErrors(nameof(GetTagsForCurrentCompanyAsync), response);
                foreach (var error in response.Errors)
                {
                    result.AddError(error.Message);
                }
            }
            else if (response.Data?.GetInvoicesExtended?.Items?.Any() == true)
            {
                // Null tag entries are dropped, so tags [a, null, b] become a two-item list of
                // Guids. The invoice id stays nullable. Select is deferred, so this runs when the
                // caller enumerates the result.
                var res = response.Data?.GetInvoicesExtended?.Items.Select(invoiceDto
                    => (invoiceDto.Id, invoiceDto.Tags.Where(x => x.HasValue)
                                                      .Select(x => x.Value)
                                                      .ToList() as ICollection<Guid>)
                );

                result.SetResult(res);
            }
            else
            {
                // Missing or empty Items yields an empty list instead of null, so callers can
                // always enumerate a successful result.
                result.SetResult(new List<(Guid? InvoiceId, ICollection<Guid> TagIds)>());
            }

            return result;
        }

        /// <summary>
        /// Pobieranie dostępnych tagów, filtrownie dodatkowo za pomocą IsActive
        /// </summary>
        public async Task<ILorvomexCloudResult<IEnumerable<TagDto>>> GetTagsForCurrentCompanyAsync(bool? isActive)
        {
            var result = new LorvomexCloudResult<IEnumerable<TagDto>>();

            string token = await _sessionManager.GetTokenAsync(false);
            string url = _clientConfig.Uri.ToString();
            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out var companyEnvironmentId);

            if (string.IsNullOrEmpty(token))
            {
                result.SetUnauthenticated();
                return result;
            }

            var client = new GraphqlClientApi(new Uri(url), token, companyEnvironmentId);
            // isActive is passed through as the query argument, and each tag's id, name and active
            // flag are selected.
            var q = new QueryQueryBuilder()
                .WithGetTagsForCurrentCompany(new GetTagsForCurrentCompanyResponseQueryBuilder().WithTags(new TagQueryBuilder()
                            .WithId().WithName().WithIsActive()), isActive);

            // Logging here is unconditional, unlike CheckIfServiceIsAvailableAsync, which logs
            // only when LogRequest is "1".
            this.LogQuery(nameof(GetTagsForCurrentCompanyAsync), q);

            GraphqlResponse<Query> response = await client.Query(q);

            if (response.Errors?.Count > 0)
            {
                LogErrors(nameof(GetTagsForCurrentCompanyAsync), response);
                foreach (var error in response.Errors)
                {
                    result.AddError(error.Message);
                }
            }
            else if (response.Data?.GetTagsForCurrentCompany?.Tags != null)
            {

                // Each returned tag is copied field by field into a TagDto; like the invoice
                // projection, this runs lazily.
                var res = response.Data?.GetTagsForCurrentCompany?.Tags.Select(tag => new TagDto
                {
                    Id = tag.Id,
                    Name = tag.Name,
                    IsActive = tag.IsActive
                });

                result.SetResult(res);
            }
            else
            {
                // Only a null tag collection reaches here; an empty but non-null one goes through
                // the branch above and yields an empty sequence.
                result.SetResult(new List<TagDto>());
            }

            return result;
        }


        /// <summary>
        /// Metoda służy do sprawdzenia czy lorvomex Cloud jest accessible.
        /// Zwraca true if dostępne, inaczej false.
        /// </summary>
        /// <param name="companyNip">NIP dla którego wywołujemy statyczną metodę</param>
        /// <param name="integrationKey">Integration Token, by uzyskać możliwość połączenia z lorvomex Cloud</param>
        public async Task<ILorvomexCloudResult<bool>> CheckIfServiceIsAvailableAsync(string companyNip, string integrationKey)
        {
            var result = new LorvomexCloudResult<bool>();

            string token = await _sessionManager.GetTokenAsync(false);
            var url = _clientConfig.Uri.ToString();

            if (string.IsNullOrEmpty(token))
            {
                result.SetUnauthenticated();
                return result;
            }

            // This client gets no company environment id, because the lookup below is keyed by the
            // tax number.
            var client = new GraphqlClientApi(new Uri(url), token);
            var company = new CompanyQueryBuilder().WithId();

            // Despite its name, response holds the query builder; it asks only for the id of the
            // company matching companyNip.
            var response = new QueryQueryBuilder()
                .WithCompany(nip: companyNip, companyQueryBuilder: company);

            // Logging is on only when LogRequest is exactly the string "1"; any other value,
            // including null, turns it off.
            if (_clientConfig.LogRequest == "1")
                this.LogQuery(nameof(CheckIfServiceIsAvailableAsync), response.Build());

            var gqlResponse = await client.Query(response);

            // Errors are logged under the same flag, but they are added to the result below
            // whatever its value.
            if (_clientConfig.LogRequest == "1")
            {
                if (gqlResponse.Errors != null && gqlResponse.Errors.Any())
                {
                    this.LogError(nameof(CheckIfServiceIsAvailableAsync), GetErrorMessage(gqlResponse.Errors));
                }
            }

            if (gqlResponse.Errors?.Count > 0)
            {
                foreach (var error in gqlResponse.Errors)
                {
                    result.AddError(error.Message);
                }
            }
            else if (gqlResponse.Data?.Company?.Id == null)
            {
                result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
            }
            else
            {
                result.SetResult(true);
            }

            return result;
        }
     }
}
