using System;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    /// <summary>
    /// Pairs a LorvomexKsefId with the KSeFInvoiceState used by the status rules.
    /// </summary>
    public class InvoiceStateDTO
    {
        public Guid LorvomexKsefId { get; set; }
        public KSeFInvoiceState State { get; set; }
    }
}
