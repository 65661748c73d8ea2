using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Pakiet subskrypcji
    /// </summary>
    [DescriptionAttribute("Pakiet subskrypcji")]
    public  class Package
    {
		/// <summary>
		/// Package type. PackageValue is a string, so its meaning (GB, invoice count and so on)
		/// depends on this type.
		/// </summary>
		[DescriptionAttribute("Typ pakietu")]
		public System.Nullable<PackageType> PackageTypeEnum
		{ get; set; }
		/// <summary>
		/// Wartość pakietu np.: liczba GB bądź liczba faktur lub inna usługa
		/// </summary>
		[DescriptionAttribute("Wartość pakietu np.: liczba GB bądź liczba faktur lub inna usługa")]
		public System.String PackageValue
		{ get; set; }
		/// <summary>
		/// Opis pakietu
		/// </summary>
		[DescriptionAttribute("Opis pakietu")]
		public System.String PackageDescription
		{ get; set; }
		/// <summary>
		/// Owning subscription as a nested object. It may be null while SubscriptionId is still
		/// set, so read the id when only the link is needed.
		/// </summary>
		[DescriptionAttribute("Obiekt subskrypcji")]
		public global::Lorvomex.GraphQL.ClientApi.Subscription Subscription
		{ get; set; }
		/// <summary>
		/// Identyfikator subskrypcji
		/// </summary>
		[DescriptionAttribute("Identyfikator subskrypcji")]
		public System.Nullable<System.Guid> SubscriptionId
		{ get; set; }
		/// <summary>
		/// Unikalny Id rekordu
		/// </summary>
		[DescriptionAttribute("Unikalny Id rekordu")]
		public System.Nullable<System.Guid> Id
		{ get; set; }
		/// <summary>
		/// Data utworzenia rekordu
		/// </summary>
		[DescriptionAttribute("Data utworzenia rekordu")]
		public System.Nullable<System.DateTime> CreatedAt
		{ get; set; }
		/// <summary>
		/// E-mail użytkownika, który utworzył rekord
		/// </summary>
		[DescriptionAttribute("E-mail użytkownika, który utworzył rekord")]
		public System.String CreatedBy
		{ get; set; }
		/// <summary>
		/// Data modyfikacji rekordu
		/// </summary>
		[DescriptionAttribute("Data modyfikacji rekordu")]
		public System.Nullable<System.DateTime> ModifiedAt
		{ get; set; }
		/// <summary>
		/// E-mail użytkownika, który zmodyfikował rekord
		/// </summary>
		[DescriptionAttribute("E-mail użytkownika, który zmodyfikował rekord")]
		public System.String ModifiedBy
		{ get; set; }
	}
}
