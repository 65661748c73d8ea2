using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Obiekt błędu aktualizacji tagów faktur
    /// 
    /// </summary>
    [Description("Obiekt błędu aktualizacji tagów faktur")]
    public class InvoiceTagsErrorItem {
        /// <summary>
        /// Id faktury
        /// 
        /// </summary>
        [Description("Id faktury")]
        public Guid? InvoiceId { get; set; }
            
        /// <summary>
        /// Komunikat błędu
        /// 
        /// </summary>
        [Description("Komunikat błędu")]
        public string ErrorMessage { get; set; }
    }
}
