using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Użytkownik organizacji
    /// </summary>
    [Description("Użytkownik organizacji")]
    public class User
    {
        /// <summary>
        /// Adres email użytkownika
        /// </summary>
        [Description("Adres email użytkownika")]
        public string Email{ get; set; }

        /// <summary>
        /// Imię użytkownika
        /// </summary>
        [Description("Imię użytkownika")]
        public string FirstName{ get; set; }

        /// <summary>
        /// Nazwisko użytkownika
        /// </summary>
        [Description("Nazwisko użytkownika")]
        public string LastName{ get; set; }

        /// <summary>
        /// Numer telefonu użytkownika
        /// </summary>
        [Description("Numer telefonu użytkownika")]
        public string PhoneNumber{ get; set; }

        /// <summary>
        /// No description is given; the value is a nullable timestamp.
        /// </summary>
        public System.DateTime? CheckedUserDataDate{ get; set; }

        /// <summary>
        /// Organisations linked to the user. The collection is nullable and may be absent from a
        /// response.
        /// </summary>
        public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.TenantResponse> Tenants{ get; set; }

        /// <summary>
        /// Companies linked to the user. This list is separate from RoleAssignments, which also
        /// reference companies, so the two may differ.
        /// </summary>
        public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.Company> Companies{ get; set; }

        /// <summary>
        /// Przypisane role
        /// </summary>
        [Description("Przypisane role")]
        public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.RoleAssignment> RoleAssignments{ get; set; }

        /// <summary>
        /// Metoda MFA
        /// </summary>
        [Description("Metoda MFA")]
        public global::Lorvomex.GraphQL.ClientApi.MfaMethod? MfaMethod{ get; set; }

        /// <summary>
        /// Numer telefonu dla typu Sms MFA
        /// </summary>
        [Description("Numer telefonu dla typu Sms MFA")]
        public string MfaPhoneNumber{ get; set; }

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
