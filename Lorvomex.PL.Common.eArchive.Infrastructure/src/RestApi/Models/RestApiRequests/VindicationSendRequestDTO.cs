/*
 * Request body for sending vindication documents: one source string, a document list and a single
 * contractor, with lowercase property names.
 */
using Lorvomex.PL.Common.eArchive.API.Vindication.Models;
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models.RestApiRequests
{
    public class VindicationSendRequestDTO
    {
        public string source { get; set; }

        public List<VindicationDocument> documents { get; set; }

        public VindicationContractor contractor { get; set; }
    }
}
