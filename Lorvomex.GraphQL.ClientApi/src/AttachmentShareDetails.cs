/*
 * Describes one attachment share: its name, protection and active flags, expiry date, document
 * count and total size, plus the recipients and attachments it covers. Every field is nullable, so
 * an unset field reads as null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AttachmentShareDetails {
        public Guid? Id { get; set; }
            
        public string Name { get; set; }
            
        public bool? IsProtected { get; set; }
            
        public DateTime? ExpirationDate { get; set; }
            
        public bool? IsActive { get; set; }
            
        public int? NumberOfDocs { get; set; }
            
        /// <summary>
        /// Int64 holds totals beyond the Int32 range.
        /// </summary>
        public Int64? OverallSize { get; set; }
            
        /// <summary>
        /// The elements are Guid?, so the list itself may contain null entries.
        /// </summary>
        public ICollection<Guid?> RelatedSourceIds { get; set; }
            
        public string ShareLink { get; set; }
            
        public ICollection<RecipientDetails> Recipients { get; set; }
            
        public ICollection<AttachmentDetails> Attachments { get; set; }
    }
}
