using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Pojedynczy element wyniku operacji batch upload
    /// 
    /// </summary>
    [Description("Pojedynczy element wyniku operacji batch upload")]
    public class InvoiceBatchUploadItem {
        /// <summary>
        /// ID faktury nadany przez system (tylko dla sukcesu)
        /// 
        /// </summary>
        [Description("ID faktury nadany przez system (tylko dla sukcesu)")]
        public Guid? InvoiceId { get; set; }
            
        /// <summary>
        /// Nazwa pliku
        /// 
        /// </summary>
        [Description("Nazwa pliku")]
        public string FileName { get; set; }
            
        /// <summary>
        /// Czy faktura została wysłana do KSeF
        /// 
        /// </summary>
        [Description("Czy faktura została wysłana do KSeF")]
        public bool? SentToKSeF { get; set; }
            
        /// <summary>
        /// ID istniejącej faktury-duplikatu w systemie (tylko gdy błąd dotyczy duplikatu)
        /// 
        /// </summary>
        [Description("ID istniejącej faktury-duplikatu w systemie (tylko gdy błąd dotyczy duplikatu)")]
        public Guid? DuplicateInvoiceId { get; set; }
            
        /// <summary>
        /// Lista błędów (tylko dla errorów)
        /// 
        /// </summary>
        [Description("Lista błędów (tylko dla errorów)")]
        public ICollection<string> Errors { get; set; }
    }
}
