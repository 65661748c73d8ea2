using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Log zmian baneru - każda zmiana właściwości jest zapisywana jako osobny wpis
    /// 
    /// </summary>
    [Description("Log zmian baneru - każda zmiana właściwości jest zapisywana jako osobny wpis")]
    public class BannerChangeLog {
        /// <summary>
        /// Identyfikator baneru, którego dotyczy zmiana
        /// 
        /// </summary>
        [Description("Identyfikator baneru, którego dotyczy zmiana")]
        public Guid? BannerId { get; set; }
            
        /// <summary>
        /// Nazwa zmienionej właściwości (np. "Title", "Status", "IsDraft")
        /// 
        /// </summary>
        [Description("Nazwa zmienionej właściwości (np. \"Title\", \"Status\", \"IsDraft\")")]
        public string PropertyName { get; set; }
            
        /// <summary>
        /// Poprzednia wartość (null dla nowo utworzonych właściwości)
        /// 
        /// </summary>
        [Description("Poprzednia wartość (null dla nowo utworzonych właściwości)")]
        public string OldValue { get; set; }
            
        /// <summary>
        /// Nowa wartość
        /// 
        /// </summary>
        [Description("Nowa wartość")]
        public string NewValue { get; set; }
            
        /// <summary>
        /// Nawigacja do baneru
        /// 
        /// </summary>
        [Description("Nawigacja do baneru")]
        public BannerResponse Banner { get; set; }
            
        /// <summary>
        /// Unikalny Id rekordu
        /// 
        /// </summary>
        [Description("Unikalny Id rekordu")]
        public Guid? Id { get; set; }
            
        /// <summary>
        /// Data utworzenia rekordu
        /// 
        /// </summary>
        [Description("Data utworzenia rekordu")]
        public DateTime? CreatedAt { get; set; }
            
        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// 
        /// </summary>
        [Description("E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }
            
        /// <summary>
        /// Data modyfikacji rekordu
        /// 
        /// </summary>
        [Description("Data modyfikacji rekordu")]
        public DateTime? ModifiedAt { get; set; }
            
        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// 
        /// </summary>
        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }
}
