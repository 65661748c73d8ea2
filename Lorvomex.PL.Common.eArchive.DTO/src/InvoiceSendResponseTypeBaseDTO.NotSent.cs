using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    /// <summary>
    /// The not sent entry DrasaBex (DrasaBex.SendToEArchive) records for an invoice the cloud gave no
    /// data for: its number, the status text, the time of the answer and the errors of the answer.
    /// </summary>
    public partial class InvoiceSendResponseTypeBaseDTO
    {
        public InvoiceSendResponseTypeBaseDTO()
        {
        }

        /// <summary>
        /// A response that is no success; the errors, one per line, are its message.
        /// </summary>
        public InvoiceSendResponseTypeBaseDTO(string number = null, string status = null, DateTime? responseTimestamp = null, List<string> errors = null)
        {
            InvoiceNumber = number;
            Status = status;
            ResponseTimestamp = responseTimestamp;
            Errors = errors ?? new List<string>();
            Success = false;
            Message = string.Join(Environment.NewLine, Errors);
        }

        /// <summary>
        /// Status wysyłki faktury
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Czas otrzymania odpowiedzi
        /// </summary>
        public DateTime? ResponseTimestamp { get; set; }

        /// <summary>
        /// Błędy odpowiedzi
        /// </summary>
        public List<string> Errors { get; set; }
    }

    /// <summary>
    /// The number the invoice is shown (and its PDF named) under while DrasaBex.SendToEArchive sends it. Not
    /// part of the invoice document.
    /// </summary>
    public partial class FakturaV2
    {
        [XmlIgnore]
        [JsonIgnore]
        public string DisplayNumber { get; set; }
    }
}
