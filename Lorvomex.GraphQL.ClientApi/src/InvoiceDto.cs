using System.ComponentModel;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Invoice as returned to the client. Every value property is nullable, so a field absent from
    /// the response stays null rather than taking a default such as 0 or false.
    /// </summary>
    public  partial class InvoiceDto
    {
		/// <summary>
		/// Id firmy
		/// </summary>
		[DescriptionAttribute("Id firmy")]
		public System.Nullable<System.Guid> CompanyId
		{ get; set; }
		/// <summary>
		/// Numer faktury
		/// </summary>
		[DescriptionAttribute("Numer faktury")]
		public System.String Number
		{ get; set; }
		/// <summary>
		/// Type of the invoice; null when the response leaves it out.
		/// </summary>
		[DescriptionAttribute("Rodzaj faktury")]
		public System.Nullable<RodzajFaktury> DocumentType
		{ get; set; }
		/// <summary>
		/// Data wystawienia
		/// </summary>
		[DescriptionAttribute("Data wystawienia")]
		public System.Nullable<System.DateTime> DateOfIssue
		{ get; set; }
		/// <summary>
		/// System docelowy
		/// </summary>
		[DescriptionAttribute("System docelowy")]
		public System.String DestinationSystem
		{ get; set; }
		/// <summary>
		/// Nazwa pliku XML zawierająca fakturę w schemacie obsługiwanym przez KSeF
		/// </summary>
		[DescriptionAttribute("Nazwa pliku XML zawierająca fakturę w schemacie obsługiwanym przez KSeF")]
		public System.String FileName
		{ get; set; }
		/// <summary>
		/// Kind of linked invoice, using the same InvoiceBound enum as Issuer and Recipient.
		/// </summary>
		[DescriptionAttribute("Rodzaj faktury powiązanej")]
		public System.Nullable<InvoiceBound> InvoiceBound
		{ get; set; }
		/// <summary>
		/// Nazwa sprzedawcy
		/// </summary>
		[DescriptionAttribute("Nazwa sprzedawcy")]
		public System.String IssuerName
		{ get; set; }
		/// <summary>
		/// Numer NIP sprzedawcy
		/// </summary>
		[DescriptionAttribute("Numer NIP sprzedawcy")]
		public System.String IssuerNip
		{ get; set; }
		/// <summary>
		/// Nazwa nabywcy
		/// </summary>
		[DescriptionAttribute("Nazwa nabywcy")]
		public System.String RecipientName
		{ get; set; }
		/// <summary>
		/// Numer NIP nabywcy
		/// </summary>
		[DescriptionAttribute("Numer NIP nabywcy")]
		public System.String RecipientNip
		{ get; set; }
		/// <summary>
		/// Wartość faktury brutto
		/// </summary>
		[DescriptionAttribute("Wartość faktury brutto")]
		public System.Nullable<System.Decimal> GrossValue
		{ get; set; }
		/// <summary>
		/// Wartość faktury netto
		/// </summary>
		[DescriptionAttribute("Wartość faktury netto")]
		public System.Nullable<System.Decimal> NetValue
		{ get; set; }
		/// <summary>
		/// Wartość podatku vat
		/// </summary>
		[DescriptionAttribute("Wartość podatku vat")]
		public System.Nullable<System.Decimal> VatValue
		{ get; set; }
		/// <summary>
		/// Data wysłania do KSeF
		/// </summary>
		[DescriptionAttribute("Data wysłania do KSeF")]
		public System.Nullable<System.DateTime> KsefDate
		{ get; set; }
		/// <summary>
		/// Numer nadany fakturze przez KSeF
		/// </summary>
		[DescriptionAttribute("Numer nadany fakturze przez KSeF")]
		public System.String KsefNumber
		{ get; set; }
		/// <summary>
		/// Kod systemu Symfonii, który pobrał fakturę z Lorvomex KSeF
		/// </summary>
		[DescriptionAttribute("Kod systemu Symfonii, który pobrał fakturę z Lorvomex KSeF")]
		[System.ObsoleteAttribute("Zastąpione przez pole DownloadedBit")]
		public System.Nullable<LorvomexSystem> Downloaded
		{ get; set; }
		/// <summary>
		/// Suma bitowa kodu systemów Symfonii, które pobrały fakturę z Lorvomex KSeF
		/// </summary>
		[DescriptionAttribute("Suma bitowa kodu systemów Symfonii, które pobrały fakturę z Lorvomex KSeF")]
		public System.Nullable<System.Int64> DownloadedBit
		{ get; set; }
		/// <summary>
		/// Status dokumentu w systemie KSeF
		/// </summary>
		[DescriptionAttribute("Status dokumentu w systemie KSeF")]
		public System.Nullable<KSeFStatus> KSeFStatus
		{ get; set; }
		/// <summary>
		/// Opis błędu nadany przez system KSeF, o ile wystąpił
		/// </summary>
		[DescriptionAttribute("Opis błędu nadany przez system KSeF, o ile wystąpił")]
		public System.String KSeFStatusErrorDescription
		{ get; set; }
		/// <summary>
		/// Posting status of the invoice; null means the status was not returned, which is not the
		/// same as any enum value.
		/// </summary>
		[DescriptionAttribute("Status dekretacji faktury")]
		public System.Nullable<InvoicePostingStatus> InvoicePostingStatus
		{ get; set; }
		/// <summary>
		/// Null means acceptance was not reported; treat it separately from false.
		/// </summary>
		[DescriptionAttribute("Informacja na temat akceptacji dekretacji faktury")]
		public System.Nullable<System.Boolean> IsDecreeAccepted
		{ get; set; }
		/// <summary>
		/// Liczba załączników dla faktury
		/// </summary>
		[DescriptionAttribute("Liczba załączników dla faktury")]
		public System.Nullable<System.Int32> AttachmentsCount
		{ get; set; }
		/// <summary>
		/// Numer ewidencyjny faktury. Otrzymywany po wysłaniu faktury do Systemu Lorvomex FK
		/// </summary>
		[DescriptionAttribute("Numer ewidencyjny faktury. Otrzymywany po wysłaniu faktury do Systemu Lorvomex FK")]
		public System.String RegistrationNumber
		{ get; set; }
		/// <summary>
		/// Określa czy dla tej faktury można pobrać UPO
		/// </summary>
		[DescriptionAttribute("Określa czy dla tej faktury można pobrać UPO")]
		public System.Nullable<System.Boolean> CanDownloadUpo
		{ get; set; }
		/// <summary>
		/// KSeF schema version the invoice XML follows; null when not returned.
		/// </summary>
		[DescriptionAttribute("Wersja schematu faktury KSeF")]
		public System.Nullable<KsefXsdVersion> SchemaVersion
		{ get; set; }
		/// <summary>
		/// Result of checking the contractor's bank accounts against the white list. It is a nested
		/// object, so it is null when the response omits it.
		/// </summary>
		[DescriptionAttribute("Wynik sprawdzenia rachunków bankowych kontrahenta na białej liście")]
		public WhiteListStatusDtoModel WhiteListStatus
		{ get; set; }
		/// <summary>
		/// Kod Waluty
		/// </summary>
		[DescriptionAttribute("Kod Waluty")]
		public System.String Currency
		{ get; set; }
		/// <summary>
		/// Samofakturowanie
		/// </summary>
		[DescriptionAttribute("Samofakturowanie")]
		public System.Nullable<System.Boolean> SelfInvoicing
		{ get; set; }
		/// <summary>
		/// Contractor details as a nested object; null when not included in the response.
		/// </summary>
		[DescriptionAttribute("Dane kontrahenta")]
		public ContractorDtoModel Contractor
		{ get; set; }
		/// <summary>
		/// Liczba udostępnień załączników
		/// </summary>
		[DescriptionAttribute("Liczba udostępnień załączników")]
		public global::Lorvomex.GraphQL.ClientApi.AttachmentShareDto AttachmentShares
		{ get; set; }
		/// <summary>
		/// Holds tag ids only, unlike Invoice, which carries full InvoiceTags records. There is no
		/// initializer, so the collection itself is null when absent, and each element may also be
		/// null.
		/// </summary>
		public System.Collections.Generic.ICollection<System.Nullable<System.Guid>> Tags
		{ get; set; }
		/// <summary>
		/// Invoicing mode, the same InvoiceMode enum used by Invoice.
		/// </summary>
		[DescriptionAttribute("Tryb faktury")]
		public System.Nullable<InvoiceMode> Mode
		{ get; set; }
		/// <summary>
		/// Role of a third party on the invoice; null when not set.
		/// </summary>
		public System.Nullable<ThirdSubjectRolesEnum> ThirdSubjectRole
		{ get; set; }
		/// <summary>
		/// Kept as a plain string next to ThirdSubjectRole, with no link between the two enforced
		/// here.
		/// </summary>
		public System.String ThirdSubjectOtherRoleDescription
		{ get; set; }
		/// <summary>
		/// W przypadku, kiedy Owner w momencie wysyłania faktury nie jest autoryzowany w KSeF,
		/// zostanie podjęta próba wysłania faktury za pomocą autoryzacji innego użytkownika, który posiada odpowiednie uprawnienia w KSeF do obsługi danej firmy,
		/// o ile taki użytkownik istnieje
		/// </summary>
		[DescriptionAttribute("W przypadku, kiedy Owner w momencie wysyłania faktury nie jest autoryzowany w KSeF,\r\nzostanie podjęta próba wysłania faktury za pomocą autoryzacji innego użytkownika, który posiada odpowiednie uprawnienia w KSeF do obsługi danej firmy,\r\no ile taki użytkownik istnieje")]
		public System.String KSeFAuthUser
		{ get; set; }
		/// <summary>
		/// Adres e-mail użytkownika, który zlecił wysyłkę faktury do KSeF
		/// </summary>
		[DescriptionAttribute("Adres e-mail użytkownika, który zlecił wysyłkę faktury do KSeF")]
		public System.String Owner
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
		/// Email użytkownika, który utworzył rekord
		/// </summary>
		[DescriptionAttribute("Email użytkownika, który utworzył rekord")]
		public System.String CreatedBy
		{ get; set; }
		/// <summary>
		/// Data modyfikacji rekordu
		/// </summary>
		[DescriptionAttribute("Data modyfikacji rekordu")]
		public System.Nullable<System.DateTime> ModifiedAt
		{ get; set; }
		/// <summary>
		/// Email użytkownika, który zmodyfikował rekord
		/// </summary>
		[DescriptionAttribute("Email użytkownika, który zmodyfikował rekord")]
		public System.String ModifiedBy
		{ get; set; }
	}
}
