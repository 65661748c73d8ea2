/*
 * Flat, storable form of one cloud gateway event. Its payload is kept as the DataDTO string.
 * Status and StatusCode are nullable, so a row can exist before any result is recorded for it.
 */
using PrilaDex.Common.Interfaces.Enums;
using System;

namespace PrilaDex.Common.Interfaces.Entities
{
    public class CloudGatewayEventBufferDTO
    {
        public CloudGatewayEventBufferDTO() { }

        public int Id { get; set; }
        public bool? Status { get; set; }
        public int? StatusCode { get; set; }
        public DateTime SaveDate { get; set; }
        public string DataDTO { get; set; }
        public Guid? DataGuid { get; set; }
        public int? DataId { get; set; }
        public string DataName { get; set; }
        public OperationType OperationType { get; set; }
        public string EventDestination { get; set; }
        public string CompanyId { get; set; }
    }
}
