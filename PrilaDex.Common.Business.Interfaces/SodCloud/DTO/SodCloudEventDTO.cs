using System;

namespace PrilaDex.Common.Business.Interfaces.SodCloud.DTO
{
    /// <summary>
    /// An event of a document of the SOD cloud, as JSON, with its time.
    /// </summary>
    public class SodCloudEventDTO
    {
        public Guid DocumentGuid { get; set; }

        public string JsonEvent { get; set; }

        public DateTime TimeStamp { get; set; }
    }
}
