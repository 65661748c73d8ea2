using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Organizacja
    /// </summary>
    [Description("Organizacja")]
    public class TenantResponse
    {
        /// <summary>
        /// Nazwa organizacji
        /// </summary>
        [Description("Nazwa organizacji")]
		public string Name { get; set; }
        /// <summary>
        /// Numer subskrypcji
        /// </summary>
        [Description("Numer subskrypcji")]
		public string SubscriptionNumber { get; set; }
        /// <summary>
        /// Status organizacji
        /// </summary>
        [Description("Status organizacji")]
		public TenantStatus? Status { get; set; }
        /// <summary>
        /// Numer identyfikacji ewidencyjnej/podatkowej
        /// </summary>
        [Description("Numer identyfikacji ewidencyjnej/podatkowej")]
		public string Identifier { get; set; }
        /// <summary>
        /// Typ numeru identyfikacyjnego
        /// </summary>
        [Description("Typ numeru identyfikacyjnego")]
		public IdentifierType? IdentifierType { get; set; }
        /// <summary>
        /// Numer VAT UE
        /// </summary>
        [Description("Numer VAT UE")]
		public string VatNumberUe { get; set; }
        /// <summary>
        /// Lista firm organizacji
        /// </summary>
        [Description("Lista firm organizacji")]
		public ICollection<Company> Companys { get; set; }
        /// <summary>
        /// Lista użytkowników organizacji
        /// </summary>
        [Description("Lista użytkowników organizacji")]
		public ICollection<User> Users { get; set; }
        /// <summary>
        /// Powód odrzucenia akceptacji organizacji
        /// </summary>
        [Description("Powód odrzucenia akceptacji organizacji")]
		public string DecisionReason { get; set; }
        /// <summary>
        /// Data odrzucenia akceptacji organizacji
        /// </summary>
        [Description("Data odrzucenia akceptacji organizacji")]
		public DateTime? DecisionDate { get; set; }
        /// <summary>
        /// Serwis tworzący organizację
        /// </summary>
        [Description("Serwis tworzący organizację")]
		public SourceServiceEnum? SourceService { get; set; }
        /// <summary>
        /// Status połączenia między aplikacjami
        /// </summary>
        [Description("Status połączenia między aplikacjami")]
		public DesktopStatus? DesktopStatus { get; set; }
        /// <summary>
        /// Dane adresowe organizacji
        /// </summary>
        [Description("Dane adresowe organizacji")]
		public Address Address { get; set; }
        /// <summary>
        /// Organizacja jest biurem rachunkowym
        /// </summary>
        [Description("Organizacja jest biurem rachunkowym")]
		public bool? AccountOffice { get; set; }
        /// <summary>
        /// Lista aktywnych modułów organizacji
        /// </summary>
        [Description("Lista aktywnych modułów organizacji")]
		public ICollection<CloudServiceAvailabilityTenant> CloudServiceAvailibilities { get; set; }
        /// <summary>
        /// Lista ról przypisanych do firmy
        /// </summary>
        [Description("Lista ról przypisanych do firmy")]
		public ICollection<RoleAssignment> RoleAssignments { get; set; }
        /// <summary>
        /// Aplikacje przypisane do konta
        /// </summary>
        [Description("Aplikacje przypisane do konta")]
		public ICollection<TenantApplication> TenantApplications { get; set; }
        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [Description("Unikalny Id rekordu")]
		public Guid? Id { get; set; }
        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [Description("Data utworzenia rekordu")]
		public DateTime? CreatedAt { get; set; }
        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [Description("E-mail użytkownika, który utworzył rekord")]
		public string CreatedBy { get; set; }
        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [Description("Data modyfikacji rekordu")]
		public DateTime? ModifiedAt { get; set; }
        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [Description("E-mail użytkownika, który zmodyfikował rekord")]
		public string ModifiedBy { get; set; }
        /// <summary>
        /// This is the only property in the class without a Description attribute. Like the other
        /// collections it stays null unless the query selects it, so check for null before
        /// enumerating.
        /// </summary>
        public ICollection<AvailableServiceType> AvailableServices { get; set; }
    }
}
