using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Obiekt uprawnień w KSeF
    /// </summary>
    [DescriptionAttribute("Obiekt uprawnień w KSeF")]
    public  class Credential
    {
		/// <summary>
		/// Numer identyfikacji ewidencyjnej/podatkowej firmy, do której użytkownik ma uprawnienia w KSeF
		/// </summary>
		[DescriptionAttribute("Numer identyfikacji ewidencyjnej/podatkowej firmy, do której użytkownik ma uprawnienia w KSeF")]
		public System.String Identifier
		{ get; set; }
		/// <summary>
		/// Tells how Identifier is to be read; null when not returned.
		/// </summary>
		[DescriptionAttribute("Typ numeru identyfikacyjnego")]
		public System.Nullable<IdentifierType> IdentifierType
		{ get; set; }
		/// <summary>
		/// Uprawnienie do odbierania faktur
		/// </summary>
		[DescriptionAttribute("Uprawnienie do odbierania faktur")]
		public System.Nullable<System.Boolean> CredentialsInvoiceRead
		{ get; set; }
		/// <summary>
		/// Uprawnienie do wysyłki faktur
		/// </summary>
		[DescriptionAttribute("Uprawnienie do wysyłki faktur")]
		public System.Nullable<System.Boolean> CredentialsInvoiceWrite
		{ get; set; }
		/// <summary>
		/// Uprawnienie do odczytu uprawnień
		/// </summary>
		[DescriptionAttribute("Uprawnienie do odczytu uprawnień")]
		public System.Nullable<System.Boolean> CredentialsRead
		{ get; set; }
		/// <summary>
		/// Uprawnienie do nadawania uprawnień
		/// </summary>
		[DescriptionAttribute("Uprawnienie do nadawania uprawnień")]
		public System.Nullable<System.Boolean> CredentialsManage
		{ get; set; }
		/// <summary>
		/// Uprawnienie do samofakturowania
		/// </summary>
		[DescriptionAttribute("Uprawnienie do samofakturowania")]
		public System.Nullable<System.Boolean> CredentialsSelfInvoicing
		{ get; set; }
		/// <summary>
		/// Nazwa użytkownika lub firmy powiązana z uprawnieniami
		/// </summary>
		[DescriptionAttribute("Nazwa użytkownika lub firmy powiązana z uprawnieniami")]
		public System.String Name
		{ get; set; }
		/// <summary>
		/// Nazwa firmy powiązana z uprawnieniami
		/// </summary>
		[DescriptionAttribute("Nazwa firmy powiązana z uprawnieniami")]
		public System.String CompanyName
		{ get; set; }
		/// <summary>
		/// Imię użytkownika powiązanego z uprawnieniami
		/// </summary>
		[DescriptionAttribute("Imię użytkownika powiązanego z uprawnieniami")]
		public System.String FirstName
		{ get; set; }
		/// <summary>
		/// Nazwisko użytkownika powiązanego z uprawnieniami
		/// </summary>
		[DescriptionAttribute("Nazwisko użytkownika powiązanego z uprawnieniami")]
		public System.String LastName
		{ get; set; }
		/// <summary>
		/// Self-invoicing details, separate from the CredentialsSelfInvoicing flag; a nested object
		/// that may be null.
		/// </summary>
		[DescriptionAttribute("Dane dotyczące samofakturowania")]
		public global::Lorvomex.GraphQL.ClientApi.SelfInvoicing SelfInvoicing
		{ get; set; }
	}
}
