/*
 * Vindication send request whose JSON comes from VindicationSendRequestDTO; its v2 URL template
 * has two placeholders, one before /v2 and one after company.
 */
using Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models.RestApiRequests;
using Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Requests.Base;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Requests.Queries
{
    internal class SendVindicationQuery : RestApiRequestQueryBase<VindicationSendRequestDTO>
    {
        public override string RequestQuery => "{0}/v2/company/{1}/vindication/documents";

        public SendVindicationQuery(VindicationSendRequestDTO DTO) : base(DTO) { }
    }
}
