/*
 * Records one event as raw JSON text for a document GUID, with an integer id and a timestamp.
 */
namespace PrilaDex.Common.Business.Infrastructure.DAL.Entities
{
    using System;

    public class SodCloudEventEntity
    {
        public int Id { get; set; }
        public Guid DocumentGuid { get; set; }
        public string JsonEvent { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
