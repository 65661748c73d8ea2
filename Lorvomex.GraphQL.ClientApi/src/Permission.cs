using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Uprawnienie w systemie PDP
    /// </summary>
    [Description("Uprawnienie w systemie PDP")]
    public class Permission
    {
        /// <summary>
        /// Klucz uprawnienia
        /// </summary>
        [Description("Klucz uprawnienia")]
        public string Key{ get; set; }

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
        /// Role przypisane do uprawnienia
        /// </summary>
        [Description("Role przypisane do uprawnienia")]
        public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.PdpRole> Roles{ get; set; }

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
