using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Przypisanie roli
    /// </summary>
    [Description("Przypisanie roli")]
    public class RoleAssignment
    {
        /// <summary>
        /// Użytkownik
        /// </summary>
        [Description("Użytkownik")]
        public global::Lorvomex.GraphQL.ClientApi.User User{ get; set; }

        /// <summary>
        /// Id Użytkownika
        /// </summary>
        [Description("Id Użytkownika")]
        public System.Guid? UserId{ get; set; }

        /// <summary>
        /// Organizacja
        /// </summary>
        [Description("Organizacja")]
        public global::Lorvomex.GraphQL.ClientApi.TenantResponse Tenant{ get; set; }

        /// <summary>
        /// Id organizacji
        /// </summary>
        [Description("Id organizacji")]
        public System.Guid? TenantId{ get; set; }

        /// <summary>
        /// Id Roli
        /// </summary>
        [Description("Id Roli")]
        public System.Guid? RoleId{ get; set; }

        /// <summary>
        /// Rola
        /// </summary>
        [Description("Rola")]
        public global::Lorvomex.GraphQL.ClientApi.Role Role{ get; set; }

        /// <summary>
        /// Obiekt Company
        /// </summary>
        [Description("Obiekt Company")]
        public global::Lorvomex.GraphQL.ClientApi.Company Company{ get; set; }

        /// <summary>
        /// Id firmy
        /// </summary>
        [Description("Id firmy")]
        public System.Guid? CompanyId{ get; set; }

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
