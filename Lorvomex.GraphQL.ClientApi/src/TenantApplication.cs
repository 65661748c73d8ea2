using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Związek między tenantem i aplikacją w systemie PDP
    /// </summary>
    [Description("Związek między tenantem i aplikacją w systemie PDP")]
    public class TenantApplication
    {
        /// <summary>
        /// ID aplikacji
        /// </summary>
        [Description("ID aplikacji")]
        public System.Guid? ApplicationId{ get; set; }

        /// <summary>
        /// Aplikacja
        /// </summary>
        [Description("Aplikacja")]
        public global::Lorvomex.GraphQL.ClientApi.Application Application{ get; set; }

        /// <summary>
        /// ID konta
        /// </summary>
        [Description("ID konta")]
        public System.Guid? TenantId{ get; set; }

        /// <summary>
        /// Konto
        /// </summary>
        [Description("Konto")]
        public global::Lorvomex.GraphQL.ClientApi.TenantResponse Tenant{ get; set; }

        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [Description("Unikalny Id rekordu")]
        public System.Guid? Id{ get; set; }

        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [Description("Data utworzenia rekordu")]
        public System.DateTime? CreatedAt{ get; set; }

        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [Description("E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy{ get; set; }

        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [Description("Data modyfikacji rekordu")]
        public System.DateTime? ModifiedAt{ get; set; }

        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy{ get; set; }
    }
}
