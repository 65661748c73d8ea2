/*
 * Describes one change passed through the cloud gateway. The payload is held as a live object in
 * ChangedDataDTO, whereas the buffer row type keeps its payload as a string.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Enums;
using System;

namespace PrilaDex.Common.Interfaces.Events
{
    public class CloudGatewayEventArgs
    {
        /// <summary>
        /// Id zdarzenia. Wartość identyczna z Id wiersza CloudGatewayEventBufferDTO
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Typed as object so any DTO can travel here; receivers must cast it to the type they
        /// expect.
        /// </summary>
        public object ChangedDataDTO { get; set; }
        public Guid? DataGuid { get; set; }
        public int? DataId { get; set; }
        public string DataName { get; set; }
        public OperationType OperationType { get; set; }
        public string EventDestination { get; set; }
    }
}
