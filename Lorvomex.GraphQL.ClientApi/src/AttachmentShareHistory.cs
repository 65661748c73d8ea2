using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Reprezentuje historię udostępnienia
    /// 
    /// </summary>
    [Description("Reprezentuje historię udostępnienia")]
    public class AttachmentShareHistory {
        /// <summary>
        /// Id historii udostępnienia
        /// 
        /// </summary>
        [Description("Id historii udostępnienia")]
        public Guid? Id { get; set; }
            
        /// <summary>
        /// Id udostępnienia
        /// 
        /// </summary>
        [Description("Id udostępnienia")]
        public Guid? DocumentShareId { get; set; }
            
        /// <summary>
        /// Typ operacji
        /// 
        /// </summary>
        [Description("Typ operacji")]
        public AttachmentShareOperationType? OperationType { get; set; }
            
        /// <summary>
        /// Wiadomość operacji
        /// 
        /// </summary>
        [Description("Wiadomość operacji")]
        public string Message { get; set; }
            
        /// <summary>
        /// Email użytkownika
        /// 
        /// </summary>
        [Description("Email użytkownika")]
        public string UserEmail { get; set; }
            
        /// <summary>
        /// Data operacji
        /// 
        /// </summary>
        [Description("Data operacji")]
        public DateTime? OperationDate { get; set; }
            
        /// <summary>
        /// Id dokumentu
        /// 
        /// </summary>
        [Description("Id dokumentu")]
        public Guid? DocumentId { get; set; }
            
        /// <summary>
        /// Nazwa pliku
        /// 
        /// </summary>
        [Description("Nazwa pliku")]
        public string FileName { get; set; }
    }
    
}
