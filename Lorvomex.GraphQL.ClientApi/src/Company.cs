using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Firma zarządzana przez organizację
    /// </summary>
    [Description("Firma zarządzana przez organizację")]
    public class Company
    {
        /// <summary>
        /// Nazwa firmy
        /// </summary>
        [Description("Nazwa firmy")]
        public string Name{ get; set; }

        /// <summary>
        /// Numer identyfikacji ewidencyjnej/podatkowej
        /// </summary>
        [Description("Numer identyfikacji ewidencyjnej/podatkowej")]
        public string Identifier{ get; set; }

        /// <summary>
        /// Typ numeru identyfikacyjnego
        /// </summary>
        [Description("Typ numeru identyfikacyjnego")]
        public global::Lorvomex.GraphQL.ClientApi.IdentifierType? IdentifierType{ get; set; }

        /// <summary>
        /// Numer VAT UE
        /// </summary>
        [Description("Numer VAT UE")]
        public string VatNumberUe{ get; set; }

        /// <summary>
        /// Organizacja, do której należy firma
        /// </summary>
        [Description("Organizacja, do której należy firma")]
        public global::Lorvomex.GraphQL.ClientApi.TenantResponse Tenant{ get; set; }

        /// <summary>
        /// Id organizacji, do której należy firma
        /// </summary>
        [Description("Id organizacji, do której należy firma")]
        public System.Guid? TenantId{ get; set; }

        /// <summary>
        /// Lista ról przypisanych do firmy
        /// </summary>
        [Description("Lista ról przypisanych do firmy")]
        public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.RoleAssignment> RoleAssignments{ get; set; }

        /// <summary>
        /// Określa czy firma działa w trybie Demo (połączenie z https://ksef-demo.mf.gov.pl/)
        /// </summary>
        [Description("Określa czy firma działa w trybie Demo (połączenie z https://ksef-demo.mf.gov.pl/)")]
        public bool? IsDemo{ get; set; }

        /// <summary>
        /// Dane adresowe firmy
        /// </summary>
        [Description("Dane adresowe firmy")]
        public global::Lorvomex.GraphQL.ClientApi.Address Address{ get; set; }

        /// <summary>
        /// Czy firma główna w organizacji
        /// </summary>
        [Description("Czy firma główna w organizacji")]
        public bool? IsMainCompany{ get; set; }

        /// <summary>
        /// To pole niedługo zostanie usunięte
        /// </summary>
        [Description("To pole niedługo zostanie usunięte")]
        public string Nip{ get; set; }

        /// <summary>
        /// Lista aktywnych modułów firmy
        /// </summary>
        [Description("Lista aktywnych modułów firmy")]
        public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.CloudServiceAvailabilityCompany> CloudServiceAvailibilities{ get; set; }

        /// <summary>
        /// AppStream firmy
        /// </summary>
        [Description("AppStream firmy")]
        public global::Lorvomex.GraphQL.ClientApi.AppStream AppStream{ get; set; }

        /// <summary>
        /// Lista użytkowników firmie
        /// </summary>
        [Description("Lista użytkowników firmie")]
        public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.User> Users{ get; set; }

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
        /// <summary>
        /// Services available to the company. Unlike the other members, this one has no Description
        /// attribute or XML summary, so any tooling that reads those attributes gets nothing for
        /// it. The collection is nullable like every other member, so check it for null before
        /// enumerating.
        /// </summary>
        public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AvailableServiceType> AvailableServices{ get; set; }
    }
}
