using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Reprezentuje historię akcji odbiorców udostępnienia
    /// 
    /// </summary>
    [Description("Reprezentuje historię akcji odbiorców udostępnienia")]
    public class AttachmentShareRecipientActionHistory {
        /// <summary>
        /// Typ akcji odbiorcy udostępnienia
        /// 
        /// </summary>
        [Description("Typ akcji odbiorcy udostępnienia")]
        public string AttachmentShareRecipientActionType { get; set; }
            
        /// <summary>
        /// Typ potwierdzenia załącznika
        /// 
        /// </summary>
        [Description("Typ potwierdzenia załącznika")]
        public string AttachmentConfirmationType { get; set; }
            
        /// <summary>
        /// Nazwa użytkownika
        /// 
        /// </summary>
        [Description("Nazwa użytkownika")]
        public string UserName { get; set; }
            
        /// <summary>
        /// Data wykonania akcji
        /// 
        /// </summary>
        [Description("Data wykonania akcji")]
        public DateTime? Date { get; set; }
            
        /// <summary>
        /// Nazwa pliku
        /// 
        /// </summary>
        [Description("Nazwa pliku")]
        public string Filename { get; set; }
            
        /// <summary>
        /// Powód odrzucenia
        /// 
        /// </summary>
        [Description("Powód odrzucenia")]
        public string RejectedReason { get; set; }
    }
    
}
