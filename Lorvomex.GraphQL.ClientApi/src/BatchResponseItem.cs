using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Pojedynczy rekord faktury z pakietu
    /// 
    /// </summary>
    [Description("Pojedynczy rekord faktury z pakietu")]
    public class BatchResponseItem {
        /// <summary>
        /// ID faktury nadany przez Lorvomex KSeF
        /// 
        /// </summary>
        [Description("ID faktury nadany przez Lorvomex KSeF")]
        public Guid? InvoiceId { get; set; }
            
        /// <summary>
        /// Numer faktury
        /// 
        /// </summary>
        [Description("Numer faktury")]
        public string InvoiceNumber { get; set; }
            
        /// <summary>
        /// Nip nabywcy
        /// 
        /// </summary>
        [Description("Nip nabywcy")]
        public string RecipientNip { get; set; }
            
        /// <summary>
        /// Data wystawienia
        /// 
        /// </summary>
        [Description("Data wystawienia")]
        public DateTime? InvoicingDate { get; set; }
            
        /// <summary>
        /// True - jeżeli faktura została od razu wysłana do KSeF
        /// 
        /// </summary>
        [Description("True - jeżeli faktura została od razu wysłana do KSeF")]
        public bool? SentToKSeF { get; set; }
            
        /// <summary>
        /// Lista błędów
        /// 
        /// </summary>
        [Description("Lista błędów")]
        public ICollection<string> Errors { get; set; }
    }
}
