using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Obiekt procesowanych uprawnień w KSeF
    /// </summary>
    [DescriptionAttribute("Obiekt procesowanych uprawnień w KSeF")]
    public  class RequestedCredential
    {
		/// <summary>
		/// Numer identyfikacji ewidencyjnej/podatkowej firmy dla której użytkownik wysłał procesowanie uprawnień do KSeF
		/// </summary>
		[DescriptionAttribute("Numer identyfikacji ewidencyjnej/podatkowej firmy dla której użytkownik wysłał procesowanie uprawnień do KSeF")]
		public System.String Identifier
		{ get; set; }
		/// <summary>
		/// Tells how Identifier is to be read.
		/// </summary>
		[DescriptionAttribute("Typ identyfikatora (NIP/PESEL)")]
		public System.Nullable<IdentifierType> IdentifierType
		{ get; set; }
		/// <summary>
		/// Nazwa
		/// </summary>
		[DescriptionAttribute("Nazwa")]
		public System.String Name
		{ get; set; }
		/// <summary>
		/// Requested permission; null means it is not part of the request.
		/// </summary>
		[DescriptionAttribute("Uprawnienie do odbierania faktur")]
		public System.Nullable<System.Boolean> CredentialsInvoiceRead
		{ get; set; }
		/// <summary>
		/// Requested permission to send invoices.
		/// </summary>
		[DescriptionAttribute("Uprawnienie do wysyłki faktur")]
		public System.Nullable<System.Boolean> CredentialsInvoiceWrite
		{ get; set; }
		/// <summary>
		/// Requested permission to read permissions.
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
		/// Opis przetwarzania
		/// </summary>
		[DescriptionAttribute("Opis przetwarzania")]
		public System.String ProcessingDescription
		{ get; set; }
		/// <summary>
		/// Data utworzenia
		/// </summary>
		[DescriptionAttribute("Data utworzenia")]
		public System.Nullable<System.DateTime> CreatedAt
		{ get; set; }
		/// <summary>
		/// Kind of request, such as a grant or a revocation of permissions.
		/// </summary>
		[DescriptionAttribute("Typ operacji")]
		public System.Nullable<KSeFRequestForCredentialType> RequestType
		{ get; set; }
		/// <summary>
		/// Processing state of the request; ProcessingDescription gives the details in text.
		/// </summary>
		[DescriptionAttribute("Status operacji")]
		public System.Nullable<KSeFRequestForCredentialsProcessingStatus> ProcessingStatus
		{ get; set; }
	}
}
