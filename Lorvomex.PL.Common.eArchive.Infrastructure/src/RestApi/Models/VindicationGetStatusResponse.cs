/*
 * Status response: status and rejectionReason strings plus a non-nullable sentAt timestamp.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models
{
    public class VindicationGetStatusResponse
    {
        public string status { get; set; }
        public string rejectionReason { get; set; }
        public DateTime sentAt { get; set; }
    }
}
